/*
 * Fixes the one-year non-primary survival indicator to the Rektum scope with its own constant
 * identifier, inheriting all case counting from EQKn07_OASAfter1Year.
 */
using OncoBox2.Features.Darm._Shared.Models;

namespace OncoBox2.Features.Darm._Shared.Services.EQIndicators.Indicators;

public sealed class EQKn07_OASAfter1Year_Rektum : EQKn07_OASAfter1Year
{
    public override Guid? UniqueId => Guid.Parse("{D8D09300-BD3C-4D4F-ABE2-FBE5F5FAEA60}");
    public override EQIndicatorScope Scope => EQIndicatorScope.Rektum;

    public EQKn07_OASAfter1Year_Rektum(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }
}
