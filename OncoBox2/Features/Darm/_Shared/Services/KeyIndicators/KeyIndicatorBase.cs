using OncoBox2.Features._Shared.Indicators;
using OncoBox2.Features.Darm._Shared.Models;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

/// <summary>
/// Binds the shared indicator base to CaseOverview, so all Darm indicators work on one case type.
/// </summary>
public abstract class KeyIndicatorBase : AbstractKeyIndicatorBase<CaseOverview>
{
    public KeyIndicatorBase(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }
}

/// <summary>
/// Language keys of the indicator texts (Name, descriptions).
/// </summary>
public static class L
{
    public const string DE = "DE";
    public const string EN = "EN";
}
