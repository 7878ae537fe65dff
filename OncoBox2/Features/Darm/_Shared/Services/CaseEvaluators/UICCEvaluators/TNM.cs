/*
 * Tells whether a trimmed TNM value equals any of the listed codes.
 */
namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.UICCEvaluators;

internal static class TNM
{
	public static bool Is(string? xmlValue, params string[] requiredValues)
	{
		return requiredValues.Contains(xmlValue?.Trim());
	}
}
