/*
 * Fixes the one-year non-primary survival indicator to the Gesamt scope with its own constant
 * identifier, inheriting all case counting from EQKn07_OASAfter1Year.
 */
using OncoBox2.Features.Darm._Shared.Models;

namespace OncoBox2.Features.Darm._Shared.Services.EQIndicators.Indicators;

public sealed class EQKn07_OASAfter1Year_Gesamt : EQKn07_OASAfter1Year
{
    public override Guid? UniqueId => Guid.Parse("{FAEBB610-0467-4B95-B0CC-BA7D8117FA72}");
    public override EQIndicatorScope Scope => EQIndicatorScope.Gesamt;

    public EQKn07_OASAfter1Year_Gesamt(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }
}
