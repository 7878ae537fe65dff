/*
 * Computes a follow-up rate over cases from six listed case categories that are dated at least
 * three years before the indicator year. A case is counted in the numerator when its three-year
 * clinical category is one of six follow-up values. ProcessCase fills the denominator flag for
 * each case index first and checks the numerator only for cases already in the denominator, so the
 * numerator can never exceed it. Target and plausibility are fixed to reached and plausible.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.EQIndicators.Indicators;

public class EQKn02_FollowupRateAfter3Years : KeyIndicatorBase, IKnIsEQIndicator
{
    public override Guid? UniqueId => Guid.Parse("{9ABA5B8A-A7FD-401B-AEC7-0F2865820023}");

    /// <summary>
    /// Each read of these text properties returns a freshly built dictionary, so edits to a
    /// returned one are lost.
    /// </summary>
    public override Dictionary<string, string> Name => new()
    {
        ["DE"] = "Follow-Up Quote nach 3 Jahren",
        ["EN"] = "Follow-up rate after 3 years",
    };

    public override Dictionary<string, string> TargetValueDescription => new()
    {
        ["DE"] = "---",
        ["EN"] = "---",
    };

    public override Dictionary<string, string> PlausabilityDescription => new()
    {
        ["DE"] = "---",
        ["EN"] = "---",
    };

    public override bool DoesCalculations => true;
    public override bool HasCustomNumerator => false;
    public override Dictionary<string, string> NumeratorDescription => new()
    {
        ["DE"] = "Fälle des Nenners mit einem Follow-Up nach 3 Jahren",
        ["EN"] = "Cases of the denominator with follow-up after 3 years"
    };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;
    public override Dictionary<string, string> DenominatorDescription => new()
    {
        ["DE"] = "Primärfälle und Nicht-Primärfälle",
        ["EN"] = "Primary cases and non-primary cases"
    };

    /// <summary>
    /// Fixed values: no target or plausibility rule is evaluated for this indicator.
    /// </summary>
    public override bool IsTargetReached => true;

    public override bool IsUnplausible => false;

    public EQKn02_FollowupRateAfter3Years(IReadOnlyList<CaseOverview> cases) : base(cases)
    { }

    /// <summary>
    /// Denominator first, then numerator only when the denominator flag is already true for the
    /// same index.
    /// </summary>
    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // Any of the six three-year categories counts as a follow-up.
        return caseOverview.CaseEQClinicalCategoryAfter3Years == LungeCaseEQClinicalCategory.PT_V_OE_3
            || caseOverview.CaseEQClinicalCategoryAfter3Years == LungeCaseEQClinicalCategory.PT_V_MED_3
            || caseOverview.CaseEQClinicalCategoryAfter3Years == LungeCaseEQClinicalCategory.PNT_V_3
            || caseOverview.CaseEQClinicalCategoryAfter3Years == LungeCaseEQClinicalCategory.PT_L_OE_3
            || caseOverview.CaseEQClinicalCategoryAfter3Years == LungeCaseEQClinicalCategory.PT_L_MED_3
            || caseOverview.CaseEQClinicalCategoryAfter3Years == LungeCaseEQClinicalCategory.PNT_L_3;
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        var category = caseOverview.CaseCategory;
        // Category filter: exactly these six case categories are eligible, and all others drop out
        // regardless of date.
        var isPrimaryCaseOrNonPrimaryCase = category == LungeCaseCategory.NO
                                          || category == LungeCaseCategory.CategoryONPatientKeinGewebe
                                          || category == LungeCaseCategory.CategoryONN
                                          || category == LungeCaseCategory.R
                                          || category == LungeCaseCategory.F
                                          || category == LungeCaseCategory.CategoryONV;

        // Looked up from the application instance on every call, not captured once, so the current
        // indicator year always applies.
        var indicatorYear = MainApp.Instance.DataService.IndicatorYear;

        // Undated cases are excluded before the year comparison, which would otherwise fail on the
        // missing value.
        if (caseOverview.CaseDate == null) { return false; }
        // The year offset is three here. With indicator year N, a case from N-3 or earlier
        // qualifies, while one from N-2 does not, regardless of month. The variable name is kept
        // from the one-year form.
        var caseDateLessThanOneYearAgo = caseOverview.CaseDate.Value.Year <= indicatorYear - 3;

        return isPrimaryCaseOrNonPrimaryCase
               && caseDateLessThanOneYearAgo;
    }
}
