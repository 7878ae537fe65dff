/*
 * Fixes the one-year non-primary survival indicator to the Kolon scope with its own constant
 * identifier, inheriting all case counting from EQKn07_OASAfter1Year.
 */
using OncoBox2.Features.Darm._Shared.Models;

namespace OncoBox2.Features.Darm._Shared.Services.EQIndicators.Indicators;

public sealed class EQKn07_OASAfter1Year_Kolon : EQKn07_OASAfter1Year
{
    public override Guid? UniqueId => Guid.Parse("{25F91C1E-DA07-43C1-AF4F-1B5C7B1F4DFD}");
    public override EQIndicatorScope Scope => EQIndicatorScope.Kolon;

    public EQKn07_OASAfter1Year_Kolon(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }
}
