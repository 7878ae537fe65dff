/*
 * Computes the rectal anastomotic leakage indicator per case index. ProcessCase sets the
 * denominator flag first and tests the numerator only for denominator cases. Compared with the
 * colon indicator, three things change: the operation examined is the first elective resection
 * group from SurgeryGroupUtil, the case categories include RWW besides ONV and ONN, and the
 * numerator accepts leakage grades "B" or "C" on the rectal field. The operation is looked up
 * again for the numerator, so both tests depend on SurgeryGroupUtil returning the same group for
 * the same case.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.Util;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

public class Kn18_AnastomoticLeakageRectum : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("B2325473-D226-4AE3-A83D-2BFCB8869816");
    public override Dictionary<string, string?> Name => new() { { "DE", "Anastomoseninsuffizienzen Rektum" }, { "EN", "Anastomotic Leakage Rectum" } };
    public override Dictionary<string, string?> TargetValueDescription => new() { { "DE", "≤ 15%" }, { "EN", "≤ 15%" } };
    public override Dictionary<string, string?> PlausabilityDescription => new() { { "DE", "< 0,01%" }, { "EN", "< 0,01%" } };
    public override bool DoesCalculations => true;
    public override bool HasCustomNumerator => false;
    public override Dictionary<string, string?> NumeratorDescription => new()
    {
        {
            "DE", "Pat. des Nenners mit Anastomoseninsuffizienz Grad B (mit Antibiotikagabe o. interventioneller " +
                  "Drainage o. transanaler Lavage/ Drainage) oder C ((Re-) Laparotomie)"
        },
        {
            "EN",
            "Patients of the denominator with grade B (requiring antibiotic administration but not interventional " +
            "drainage) or transanal lavage/drainage or grade C ((re-)laparotomy) anastomotic insufficiency"
        }
    };
    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;

    public override Dictionary<string, string?> DenominatorDescription => new()
    {
        {
            "DE",
            "Pat. mit RK, bei denen in einer elektiven Tumorresektion eine Anastomose angelegt wurde (ohne TVE)"
        },
        {
            "EN",
            "Patients with rectal carcinoma in whom anastomosis was performed in an elective tumour resection " +
            "(without transanal wall resection)"
        }
    };

    /// <summary>
    /// The bound is inclusive: exactly 15 meets the target. A missing PercentAchieved never does.
    /// </summary>
    public override bool IsTargetReached => PercentAchieved.HasValue && PercentAchieved.Value <= 15;

    /// <summary>
    /// A rate of 0 is flagged as unplausible because it is below 0.01.
    /// </summary>
    public override bool IsUnplausible => PercentAchieved.HasValue && PercentAchieved.Value < 0.01M;

    public Kn18_AnastomoticLeakageRectum(IReadOnlyList<CaseOverview> cases) : base(cases) {}

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    #region private section

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        var denominatorSurgeryGroup = GetDenominatorSurgeryGroup(caseOverview);
        // The pattern checks whether the rectal field is "B" or "C". Any other grade, or null,
        // leaves the case out of the numerator.
        return denominatorSurgeryGroup != null
               && denominatorSurgeryGroup.Rektum_Anastomoseninsuffizienz is "B" or "C";
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // All three conditions must hold. The operation lookup comes last, so it is skipped for
        // cases outside the included categories or not on the rectum.
        return IsIncludedCaseCategory(caseOverview)
            && IsRectumCase(caseOverview)
            && GetDenominatorSurgeryGroup(caseOverview) != null;
    }

    private static bool IsIncludedCaseCategory(CaseOverview caseOverview)
    {
        return caseOverview.CaseCategory is DarmCaseCategory.ONV
            or DarmCaseCategory.ONN
            or DarmCaseCategory.RWW;
    }

    private static OncoBoxDarmPatientFallOperation? GetDenominatorSurgeryGroup(CaseOverview caseOverview)
    {
        // Only the first elective resection group counts. It is returned only when an anastomosis
        // was created ("J"); otherwise the method returns null and the case is excluded.
        var op = SurgeryGroupUtil.GetFirstElectiveResectionGroup(caseOverview);
        return op?.Anastomose_angelegt == "J" ? op : null;
    }

    private static bool IsRectumCase(CaseOverview caseOverview)
    {
        return caseOverview.IsRektum;
    }

    #endregion
}
