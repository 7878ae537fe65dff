/*
 * Computes the social-services counselling indicator over the same case categories as the distress
 * screening indicator. A case counts in the numerator when its social-services contact field holds
 * a parseable date. There is no target, so IsTargetReached is always true, but the result is
 * flagged as implausible outside 50 to 90 percent. ProcessCase writes the denominator flag first
 * and checks the numerator only for denominator cases.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

public class
Kn06_CounsellingSocialServices : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("{BC47A486-0F55-4904-9A10-5A65CD6B1B77}");
    public override Dictionary<string, string> Name
        => new() {
            { "DE", "Beratung Sozialdienst" },
            { "EN", "Counselling social services" } };

    public override Dictionary<string, string> TargetValueDescription => new() {
            { "DE", "Derzeit keine Vorgaben" },
            { "EN", "No target value" } };

    public override Dictionary<string, string> PlausabilityDescription => new() {
            { "DE", "<50%, >90%" },
            { "EN", "<50%, >90%" } };

    public override bool DoesCalculations => true;

    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription => new() {
            { "DE", "Pat. des Nenners, die stationär oder ambulant durch den Sozialdienst beraten wurden" },
            { "EN", "Patients of the denominator who received counselling from social services in an inpatient or outpatient setting" } };

    public override bool HasCustomDenominator => false;

    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new() {
            { "DE", "Primärfälle (= Kennzahl 1a) + Pat. mit neuaufgetretenem Rezidiv und/oder Fernmetastasen (= Kennzahl 1b)" },
            { "EN", "Primary cases (= indicator 1a) + patients with recent recurrence and/or distant metastases (= indicator 1b)" } };

    public override bool IsTargetReached => true;

    /// <summary>
    /// Both bounds are exclusive, so exactly 50 or 90 percent is plausible while 49.9 or 90.1 is
    /// flagged. With no computed percentage, nothing is flagged.
    /// </summary>
    public override bool IsUnplausible => PercentAchieved.HasValue &&
            (PercentAchieved.Value < 50 ||
            PercentAchieved.Value > 90);

    public override bool IndicatorNeedsPatients => false;

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }
    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // Only whether the contact date parses matters. Its value is not compared with any other
        // date, and an entry that is present but unparseable does not count.
        return caseOverview.OriginalXmlData.Psychosozial.Sozialdienstkontakt.FromXmlDate() is not null;
    }

    /// <summary>
    /// Same category set as the screening indicator: the PrimaryOp group plus NO,
    /// CategoryONPatientKeinGewebe, R, F and Unknown.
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

    public Kn06_CounsellingSocialServices(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }
}
