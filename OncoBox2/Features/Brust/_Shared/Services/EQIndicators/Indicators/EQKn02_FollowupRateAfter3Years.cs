/*
 * Computes, per case, whether a breast case counts towards the three-year follow-up rate. The base
 * class holds the case list and the per-index flag arrays, and ProcessCase fills one slot of each.
 * A case enters the denominator when its case category is NO, ONV, ONN, R or F and its case date
 * lies at least three calendar years before the indicator year. It enters the numerator when it is
 * also in the denominator and its after-three-years clinical category is PT_L_ME_3. The target is
 * fixed as reached and the result is never implausible.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.KeyIndicators;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.EQIndicators.Indicators;

public class EQKn02_FollowupRateAfter3Years : KeyIndicatorBase, IKnIsEQIndicator
{
    // q10058gb - EQ_KN02 -- Follow-Up Quote nach 3 Jahren

    public EQKn02_FollowupRateAfter3Years(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override Guid? UniqueId => Guid.Parse("{7A1310B2-29AC-4F85-9F89-2188BB2C6CAA}");

    public override Dictionary<string, string> Name => new Dictionary<string, string>
    {
        ["DE"] = "Follow-Up Quote nach 3 Jahren",
        ["EN"] = "Follow-up rate after 3 years"
    };

    public override Dictionary<string, string> TargetValueDescription => new Dictionary<string, string>
    {
        ["DE"] = "---",
        ["EN"] = "---"
    };

    public override Dictionary<string, string> PlausabilityDescription => new Dictionary<string, string>
    {
        ["DE"] = "---",
        ["EN"] = "---"
    };

    public override bool DoesCalculations => true;

    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription => new Dictionary<string, string>
    {
        ["DE"] = "Fälle des Nenners mit einem Follow-Up nach 3 Jahren",
        ["EN"] = "Cases of the denominator with follow-up after 3 years"
    };

    public override bool HasCustomDenominator => false;

    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new Dictionary<string, string>
    {
        ["DE"] = "Primärfälle und Nicht-Primärfälle",
        ["EN"] = "Primary cases and non-primary cases"
    };

    // Ziel immer erreicht
    public override bool IsTargetReached => true;

    public override bool IsUnplausible => false;

    /// <summary>
    /// Writes both flags for one index. The numerator test runs only for denominator cases, so the
    /// numerator is always a subset of the denominator.
    /// </summary>
    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        var validCategories = new List<BrustCaseEQClinicalCategory>
        {
            BrustCaseEQClinicalCategory.PT_L_ME_3,
        };
        // Only PT_L_ME_3 qualifies, so every other after-three-years category leaves a denominator
        // case out of the numerator.
        return validCategories.Contains(caseOverview.CaseEQClinicalCategoryAfter3Years);
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        var isCorrectCategory = new List<BrustCaseCategory>
        {
            BrustCaseCategory.NO, BrustCaseCategory.ONV, BrustCaseCategory.ONN, BrustCaseCategory.R, BrustCaseCategory.F
        }.Contains(caseOverview.CaseCategory);

        var indicatorYear = MainApp.Instance.DataService.IndicatorYear;

        // Cases without a date are excluded before the year comparison, which reads CaseDate.Value
        // and would throw on a missing value.
        if (caseOverview.CaseDate == null) return false;

        // Only the calendar year is compared. With indicator year N, a case dated in N-3 or
        // earlier qualifies, and one dated in N-2 does not.
        var isLeft3Years = caseOverview.CaseDate.Value.Year <= indicatorYear - 3;

        return isCorrectCategory && isLeft3Years;
    }
}
