using System.Linq;

namespace OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.UICCEvaluators;

/// <summary>
/// Utility helper used for checking TNM classification values at once.
/// </summary>
internal static class TNM
{
    public static bool Is(string? xmlValue, params string[] requiredValues)
    {
        // The value is trimmed before comparison; null matches only if null is listed, and
        // comparison is case-sensitive.
        return requiredValues.Contains(xmlValue?.Trim());
    }
}
