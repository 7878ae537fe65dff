/*
 * Computes the colon anastomotic leakage indicator over a list of cases. For each index,
 * ProcessCase decides denominator membership first and tests the numerator only for cases already
 * in the denominator, so the numerator is always a subset of the denominator. Both tests look at
 * the same operation: the first elective operative group that SurgeryGroupUtil returns. That
 * operation is kept only when an anastomosis was created ("J").
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.Util;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

public class Kn17_AnastomoticLeakageColon : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("C9C2A4B9-C838-4D74-8BC6-90D3F4E3CC45");
    public override Dictionary<string, string?> Name => new() { { "DE", "Anastomoseninsuffizienzen Kolon" }, { "EN", "Anastomotic Leakage Colon" } };
    public override Dictionary<string, string?> TargetValueDescription => new() { { "DE", "≤ 6%" }, { "EN", "≤ 6%" } };
    public override Dictionary<string, string?> PlausabilityDescription => new() { { "DE", "< 0,01%" }, { "EN", "< 0,01%" } };
    public override bool DoesCalculations => true;
    public override bool HasCustomNumerator => false;
    public override Dictionary<string, string?> NumeratorDescription => new()
    {
        { "DE", "Pat. des Nenners mit Re-Interventionsbedürftigen Anastomoseninsuffizienzen Kolon nach Eingriffen" },
        { "EN", "Patients of the denominator with colon anastomotic insufficiencies requiring reintervention after surgery" }
    };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;

    public override Dictionary<string, string?> DenominatorDescription => new()
    {
        {
            "DE",
            "Pat. mit KK, bei denen in einer elektiven Tumorresektion eine Anastomose angelegt wurde"
        },
        {
            "EN",
            "Patients with colon cancer in whom anastomosis was performed in an elective tumour resection"
        }
    };

    /// <summary>
    /// The bound is inclusive: a PercentAchieved of exactly 6 meets the target and 6.01 does not. A
    /// missing value never counts as reached.
    /// </summary>
    public override bool IsTargetReached => PercentAchieved.HasValue && PercentAchieved.Value <= 6;

    /// <summary>
    /// Any rate below 0.01 is flagged as unplausible, including a value of 0 when no denominator
    /// case had a leak.
    /// </summary>
    public override bool IsUnplausible => PercentAchieved.HasValue && PercentAchieved.Value < 0.01M;

    public Kn17_AnastomoticLeakageColon(IReadOnlyList<CaseOverview> cases) : base(cases) {}

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    #region private section

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // When no qualifying operation exists, the null-conditional makes this compare null with
        // "D", which is false. Only the value "D" on the colon field puts a case in the numerator.
        return GetDenominatorSurgeryGroup(caseOverview)?.Kolon_Anastomoseninsuffizienz == "D";
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // The case must be in category ONV or ONN, be a colon case, and also have a qualifying
        // operation. The operation lookup runs last, so it is skipped when an earlier test fails.
        return IsOperatedPrimaryCase(caseOverview)
            && IsColonCase(caseOverview)
            && GetDenominatorSurgeryGroup(caseOverview) != null;
    }

    private static OncoBoxDarmPatientFallOperation? GetDenominatorSurgeryGroup(CaseOverview caseOverview)
    {
        // Only the first elective operative group is examined. If that operation has no
        // anastomosis, the case drops out even when a later operation has one.
        var op = SurgeryGroupUtil.GetFirstElectiveOperativeGroup(caseOverview);
        return op?.Anastomose_angelegt == "J" ? op : null;
    }

    private static bool IsOperatedPrimaryCase(CaseOverview caseOverview)
    {
        return caseOverview.CaseCategory is DarmCaseCategory.ONV or DarmCaseCategory.ONN;
    }

    private static bool IsColonCase(CaseOverview caseOverview)
    {
        return caseOverview.IsKolon;
    }

    #endregion
}
