/*
 * Computes the psycho-oncological distress screening indicator. Cases in the listed categories
 * form the denominator, and those whose screening field equals "J" form the numerator. ProcessCase
 * fills both per-case flags held by the base class and evaluates the numerator only for
 * denominator cases. The target counts as reached at 65 percent or more.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

public class
Kn05_PsychooncologicalDistressScreening : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("{204E8473-B409-4C76-9BAD-31EFC1715E3C}");
    public override Dictionary<string, string> Name
        => new() {
            { "DE", "Psychoonkologisches Distress-Screening" },
            { "EN", "Psycho-oncological Distress Screening" } };

    public override Dictionary<string, string> TargetValueDescription => new() {
            { "DE", "≥ 65%" },
            { "EN", "≥ 65%" } };

    public override Dictionary<string, string> PlausabilityDescription => new() {
            { "DE", "---" },
            { "EN", "---" } };

    public override bool DoesCalculations => true;

    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription => new() {
            { "DE", "Pat. des Nenners, die psychoonkologisch gescreent wurden" },
            { "EN", "Pat. of the denominator who were screened psycho-oncologically" } };

    public override bool HasCustomDenominator => false;

    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new() {
            { "DE", "Primärfälle (= Kennzahl 1a) + Pat. mit neuaufgetretenem Rezidiv und/oder Fernmetastasen (= Kennzahl 1b)" },
            { "EN", "Primary cases (= indicator 1a) + patients with new recurrence and/or distant metastases (= indicator 1b)" } };

    /// <summary>
    /// Needs a computed percentage: 13 of 20 cases gives 65 and reaches the target, while a missing
    /// value counts as not reached.
    /// </summary>
    public override bool IsTargetReached => PercentAchieved.HasValue && PercentAchieved.Value >= 65;

    public override bool IsUnplausible => false;

    public override bool IndicatorNeedsPatients => false;

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }
    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // Exact ordinal comparison with "J", so any other value, including lowercase or empty,
        // leaves the case out of the numerator.
        return caseOverview.OriginalXmlData.Psychosozial.DistressScreening == "J";
    }

    /// <summary>
    /// Accepts the PrimaryOp group and the categories NO, CategoryONPatientKeinGewebe, R, F and
    /// Unknown; every other category is excluded.
    /// </summary>
    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        var case_category = caseOverview.CaseCategory;

        return case_category.In(LungeCaseCategory.PrimaryOp)
            || case_category == LungeCaseCategory.NO
            || case_category == LungeCaseCategory.CategoryONPatientKeinGewebe
            || case_category == LungeCaseCategory.R
            || case_category == LungeCaseCategory.F
            || case_category == LungeCaseCategory.Unknown;
    }

    public Kn05_PsychooncologicalDistressScreening(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }
}
