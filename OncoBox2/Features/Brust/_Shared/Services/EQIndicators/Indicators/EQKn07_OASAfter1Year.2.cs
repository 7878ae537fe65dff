/*
 * Counts recurrence cases for a one-year overall survival indicator. A case enters the denominator
 * when three conditions hold. Its one-year survival category must be one of six listed values. Its
 * case category must be Recurrence or CounterRecurrence. Its case date must fall at least one
 * calendar year before the indicator year. A case enters the numerator only when it is also in the
 * denominator and its category is NumeratorTwo, NumeratorThree or NumeratorFour.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.KeyIndicators;
using OncoBox2.Xml.Brust;
using System;
using System.Collections.Generic;

namespace OncoBox2.Features.Brust._Shared.Services.EQIndicators.Indicators;

public class EQKn07_OASAfter1Year : KeyIndicatorBase, IKnIsEQIndicator
{
    public override Guid? UniqueId => Guid.Parse("{2BDB6A4F-3D46-4804-B125-D63F1C58F739}");

    public override Dictionary<string, string> Name => new Dictionary<string, string>()
    {
        { "DE", "Overall Survival nach 1 Jahr - Nicht-Primärfälle" },
        { "EN", "Overall survival after 1 year - Non-primary cases" }
    };

    public override Dictionary<string, string> TargetValueDescription => new Dictionary<string, string>()
    {
        { "DE", "---" },
        { "EN", "---" }
    };

    public override Dictionary<string, string> PlausabilityDescription => new Dictionary<string, string>()
    {
        { "DE", "---" },
        { "EN", "---" }
    };

    public override bool DoesCalculations { get => true; }

    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription => new Dictionary<string, string>()
    {
        { "DE", "Nicht-Primärfälle des Nenners, die nach 1 Jahr leben" },
        { "EN", "Non-primary cases of the denominator that are alive after 1 year" }
    };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new Dictionary<string, string>()
    {
        { "DE", "Nicht-Primärfälle mit Follow-Up nach 1 Jahr" },
        { "EN", "Non-primary cases with follow-up after 1 year" }
    };

    public override bool IsTargetReached => true;
    public override bool IsUnplausible => false;

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        // This depends on the denominator flag set just above, so the numerator is always a subset
        // of the denominator.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // These three values are among the six accepted by IsValidForDenominator, so the category
        // check there never rejects a case that would count here.
        return caseOverview.CaseEQClinicalCategoryAfter1Year == BrustCaseEQClinicalCategory.CRCPrimary_OAS_AfterOneYear_NumeratorTwo ||
            caseOverview.CaseEQClinicalCategoryAfter1Year == BrustCaseEQClinicalCategory.CRCPrimary_OAS_AfterOneYear_NumeratorThree ||
            caseOverview.CaseEQClinicalCategoryAfter1Year == BrustCaseEQClinicalCategory.CRCPrimary_OAS_AfterOneYear_NumeratorFour;
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        bool valid = false;

        // Cases with any other one-year category are rejected here before their case category or
        // date is checked.
        if (caseOverview.CaseEQClinicalCategoryAfter1Year != BrustCaseEQClinicalCategory.CRCPrimary_OAS_AfterOneYear_Operated &&
            caseOverview.CaseEQClinicalCategoryAfter1Year != BrustCaseEQClinicalCategory.CRCPrimary_OAS_AfterOneYear_Dead &&
            caseOverview.CaseEQClinicalCategoryAfter1Year != BrustCaseEQClinicalCategory.CRCPrimary_OAS_AfterOneYear_NotAppliedToCriteria &&
            caseOverview.CaseEQClinicalCategoryAfter1Year != BrustCaseEQClinicalCategory.CRCPrimary_OAS_AfterOneYear_NumeratorTwo &&
            caseOverview.CaseEQClinicalCategoryAfter1Year != BrustCaseEQClinicalCategory.CRCPrimary_OAS_AfterOneYear_NumeratorThree &&
            caseOverview.CaseEQClinicalCategoryAfter1Year != BrustCaseEQClinicalCategory.CRCPrimary_OAS_AfterOneYear_NumeratorFour)
        {
            return valid;
        }

        // Only these two case categories can be counted; every other category leaves valid false
        // without reading the date.
        if (caseOverview.CaseCategory == BrustCaseCategory.Recurrence ||
            caseOverview.CaseCategory == BrustCaseCategory.CounterRecurrence)
        {
            int year = MainApp.Instance.DataService.IndicatorYear;
            // A recurrence case with no date is excluded.
            if (!caseOverview.CaseDate.HasValue)
                return false;

            // Only the year is compared: with indicator year Y, a case dated in Y−1 or earlier
            // counts, and one dated in Y does not.
            valid = caseOverview.CaseDate.Value.Year <= year - 1;
        }

        return valid;
    }

    public EQKn07_OASAfter1Year(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }
}
