/*
 * Computes a per-case denominator and numerator for one-year overall survival among cases of
 * category R or F. ProcessCase fills, for one index into the case list given to the constructor,
 * the base class's denominator and numerator slots. A case enters the denominator when its
 * after-one-year EQ category is one of six values and its case year lies before the indicator
 * year, which is read from the application-wide data service. It enters the numerator when its
 * category is also one of the three alive values. The scope subclasses supply only an identifier
 * and a scope.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.EQIndicators.Indicators;

public abstract class EQKn07_OASAfter1Year : EQIndicatorBase
{
    /// <summary>
    /// Each text property builds a new dictionary keyed "DE" and "EN" on every access.
    /// </summary>
    public override Dictionary<string, string> Name => new Dictionary<string, string>
    {
        { "DE", "Overall Survival nach 1 Jahr - Nicht-Primärfälle" },
        { "EN", "Overall survival after 1 year - Non-primary cases" },
    };

    public override Dictionary<string, string> TargetValueDescription => new Dictionary<string, string>
    {
        { "DE", "---" },
        { "EN", "---" },
    };

    public override Dictionary<string, string> PlausabilityDescription => new Dictionary<string, string>
    {
        { "DE", "---" },
        { "EN", "---" },
    };

    public override bool DoesCalculations => true;

    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription => new Dictionary<string, string>
    {
        { "DE", "Nicht-Primärfälle des Nenners, die nach 1 Jahr leben" },
        { "EN", "Non-primary cases of the denominator that are alive after 1 year" },
    };

    public override bool HasCustomDenominator => false;

    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new Dictionary<string, string>
    {
        { "DE", "Nicht-Primärfälle mit Follow-Up nach 1 Jahr" },
        { "EN", "Non-primary cases with follow-up after 1 year" },
    };

    /// <summary>
    /// Target and plausibility states are constant here and do not depend on the computed counts.
    /// </summary>
    public override bool IsTargetReached => true;

    public override bool IsUnplausible => false;

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        // The numerator reads the denominator slot written just above, so the two lines must keep
        // this order; a case outside the denominator never counts in the numerator.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // Counts as alive after one year: the three alive (L) categories; the three deceased (V)
        // categories stay out.
        return
            caseOverview.CaseEQClinicalCategoryAfter1Year == DarmCaseEQClinicalCategory.PT_L_OE_1
            || caseOverview.CaseEQClinicalCategoryAfter1Year == DarmCaseEQClinicalCategory.PT_L_ME_1
            || caseOverview.CaseEQClinicalCategoryAfter1Year == DarmCaseEQClinicalCategory.PNT_L_1
            ;
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // First gate: only the three alive and three deceased after-one-year categories can enter,
        // and any other value returns false.
        if (caseOverview.CaseEQClinicalCategoryAfter1Year != DarmCaseEQClinicalCategory.PNT_V_1
            && caseOverview.CaseEQClinicalCategoryAfter1Year != DarmCaseEQClinicalCategory.PT_V_OE_1
            && caseOverview.CaseEQClinicalCategoryAfter1Year != DarmCaseEQClinicalCategory.PT_V_ME_1
            && caseOverview.CaseEQClinicalCategoryAfter1Year != DarmCaseEQClinicalCategory.PT_L_OE_1
            && caseOverview.CaseEQClinicalCategoryAfter1Year != DarmCaseEQClinicalCategory.PT_L_ME_1
            && caseOverview.CaseEQClinicalCategoryAfter1Year != DarmCaseEQClinicalCategory.PNT_L_1)
        {
            return false;
        }

        // also apply base condition

        var isValid = false;

        if (caseOverview.CaseCategory == DarmCaseCategory.R
            || caseOverview.CaseCategory == DarmCaseCategory.F)
        {
            var reportingYear = MainApp.Instance.DataService.IndicatorYear;
            if (caseOverview.CaseDate == null)
                return false;

            // Example: with IndicatorYear Y, a case dated in Y-1 or earlier qualifies and one
            // dated in Y does not. Categories other than R and F fall through with isValid still
            // false.
            isValid = caseOverview.CaseDate.Value.Year <= reportingYear - 1;
        }

        return isValid;
    }

    /// <summary>
    /// Protected, so only the scope subclasses create instances; the list goes to the base, and
    /// ProcessCase reads it through _cases.
    /// </summary>
    protected EQKn07_OASAfter1Year(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }
}
