/*
 * Computes, per case, whether a breast case counts towards the one-year follow-up rate. The base
 * class holds the case list and the per-index flag arrays, and ProcessCase fills one slot of each.
 * A case enters the denominator when its case category is NO, ONV, ONN, R or F and its case date
 * lies at least one calendar year before the indicator year. It enters the numerator when it is
 * also in the denominator and its after-one-year clinical category is PT_L_ME_1 or PT_L_OE_1.
 * Target and plausibility are fixed, so no percentage threshold applies.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.KeyIndicators;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.EQIndicators.Indicators;

public class EQKn01_FollowupRateAfter1Year : KeyIndicatorBase, IKnIsEQIndicator
{
    // q10057gb - EQ_KN01 -- Follow-Up Quote nach 1 Jahr

    public EQKn01_FollowupRateAfter1Year(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override Guid? UniqueId => Guid.Parse("{8657ED8C-BD25-49A4-BE75-849F96C59D2D}");

    public override Dictionary<string, string> Name => new Dictionary<string, string>
    {
        ["DE"] = "Follow-Up Quote nach 1 Jahr",
        ["EN"] = "Follow-up rate after 1 year"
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
        ["DE"] = "Fälle des Nenners mit einem Follow-Up nach 1 Jahr",
        ["EN"] = "Cases of the denominator with follow-up after 1 year"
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
            BrustCaseEQClinicalCategory.PT_L_ME_1,
            BrustCaseEQClinicalCategory.PT_L_OE_1,
        };
        // Any other after-one-year category leaves a denominator case out of the numerator.
        return validCategories.Contains(caseOverview.CaseEQClinicalCategoryAfter1Year);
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

        // Only the calendar year is compared. With indicator year N, a date anywhere in year N-1
        // or earlier qualifies, even late in N-1, while any date in N does not.
        var isLeft1Years = caseOverview.CaseDate.Value.Year <= indicatorYear - 1;

        return isCorrectCategory && isLeft1Years;
    }
}
