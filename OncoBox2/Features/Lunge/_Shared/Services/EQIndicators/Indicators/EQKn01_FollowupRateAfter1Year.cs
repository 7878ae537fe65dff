/*
 * Computes a follow-up rate over cases from six listed case categories that are dated at least one
 * year before the indicator year. A case is counted in the numerator when its one-year clinical
 * category is one of six follow-up values. ProcessCase flags each case by index. It sets the
 * denominator flag first and tests the numerator only for cases already in the denominator, so the
 * numerator is always a subset of the denominator. Target and plausibility are fixed to reached
 * and plausible.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.EQIndicators.Indicators;

public class EQKn01_FollowupRateAfter1Year : KeyIndicatorBase, IKnIsEQIndicator
{
    public override Guid? UniqueId => Guid.Parse("{FB608FC1-46B1-4C94-B3EB-B263813A69D6}");

    /// <summary>
    /// A new dictionary is built on each read of these text properties, so a change made to a
    /// returned dictionary does not persist.
    /// </summary>
    public override Dictionary<string, string> Name => new()
    {
        ["DE"] = "Follow-Up Quote nach 1 Jahr",
        ["EN"] = "Follow-up rate after 1 year",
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
		["DE"] = "Fälle des Nenners mit einem Follow-Up nach 1 Jahr",
		["EN"] = "Cases of the denominator with follow-up after 1 year"
	};

	public override bool HasCustomDenominator => false;
	public override bool HasDenominator => true;
	public override Dictionary<string, string> DenominatorDescription => new()
	{
		["DE"] = "Primärfälle und Nicht-Primärfälle",
		["EN"] = "Primary cases and non-primary cases"
	};

	/// <summary>
	/// Always reported as reached and plausible, since no target value is checked here.
	/// </summary>
	public override bool IsTargetReached => true;

    public override bool IsUnplausible => false;

    public EQKn01_FollowupRateAfter1Year(IReadOnlyList<CaseOverview> cases) : base(cases)
    { }

    /// <summary>
    /// Sets both flags for case idx. The numerator test runs only when the case is already in the
    /// denominator, so a case outside it is never counted above it.
    /// </summary>
    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // Follow-up is present when the one-year clinical category equals any of these six values.
        // Any other value fails.
        return caseOverview.CaseEQClinicalCategoryAfter1Year == LungeCaseEQClinicalCategory.PT_V_OE_1
            || caseOverview.CaseEQClinicalCategoryAfter1Year == LungeCaseEQClinicalCategory.PT_V_MED_1
            || caseOverview.CaseEQClinicalCategoryAfter1Year == LungeCaseEQClinicalCategory.PNT_V_1
            || caseOverview.CaseEQClinicalCategoryAfter1Year == LungeCaseEQClinicalCategory.PNT_L_1
            || caseOverview.CaseEQClinicalCategoryAfter1Year == LungeCaseEQClinicalCategory.PT_L_OE_1
            || caseOverview.CaseEQClinicalCategoryAfter1Year == LungeCaseEQClinicalCategory.PT_L_MED_1;
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        var category = caseOverview.CaseCategory;
        // Only these six case categories qualify. Any other category is excluded even when the
        // date fits.
        var isPrimaryCaseOrNonPrimaryCase = category == LungeCaseCategory.NO
                                          || category == LungeCaseCategory.CategoryONPatientKeinGewebe
                                          || category == LungeCaseCategory.CategoryONN
                                          || category == LungeCaseCategory.R
                                          || category == LungeCaseCategory.F
                                          || category == LungeCaseCategory.CategoryONV;

        // Read from the shared application instance on every call, so a changed indicator year
        // affects the next processing of a case.
        var indicatorYear = MainApp.Instance.DataService.IndicatorYear;

        // A case without a date never enters the denominator.
        if (caseOverview.CaseDate == null) { return false; }
        // Only the calendar year is compared. With indicator year N, a case from N-1 or earlier
        // passes and one from N fails, whatever its month.
        var caseDateLessThanOneYearAgo = caseOverview.CaseDate.Value.Year <= indicatorYear - 1;

        return isPrimaryCaseOrNonPrimaryCase
               && caseDateLessThanOneYearAgo;
    }
}
