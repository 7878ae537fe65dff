/*
 * Counts breast cases for a three-year overall survival indicator restricted to UICC stages III
 * and IV. ProcessCase fills the base class's per-index denominator and numerator flags. A case
 * enters the denominator when three conditions hold. First, its three-year survival category is
 * one of six listed values. Second, its case date lies at least three calendar years before the
 * indicator year. Third, its stage is IIIA to IV, read from UICCPraeth for Primary and
 * CounterPrimary cases and from UICCPostop for CounterConference cases. A case enters the
 * numerator only if it is also in the denominator and its category is NumeratorTwo, NumeratorThree
 * or NumeratorFour.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.UICCEvaluators;
using OncoBox2.Features.Brust._Shared.Services.KeyIndicators;
using OncoBox2.Xml.Brust;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OncoBox2.Features.Brust._Shared.Services.EQIndicators.Indicators;

public class EQKn06_OASAfter3YearsStageIIIAndIV : KeyIndicatorBase, IKnIsEQIndicator
{
    public override Guid? UniqueId => Guid.Parse("{E64B89D2-B136-49FA-A46D-FDDCED33A043}");

    public override Dictionary<string, string> Name => new Dictionary<string, string>()
    {
        { "DE", "Overall Survival nach 3 Jahren - Primärfälle Stadium III und IV" },
        { "EN", "Overall survival after 3 years - Primary cases stage III and IV" }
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
        { "DE", "Primärfälle des Nenners, die nach 3 Jahren leben" },
        { "EN", "Primary cases of the denominator that are alive after 3 years" }
    };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new Dictionary<string, string>()
    {
        { "DE", "Primärfälle mit Stadium III-IV mit Follow-Up nach 3 Jahren" },
        { "EN", "Primary cases stage III-IV with follow-up after 3 years" }
    };

    public override bool IsTargetReached => true;
    public override bool IsUnplausible => false;

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        // This reads the denominator flag written just above, so the two lines must stay in this
        // order; a case is never counted in the numerator without being in the denominator.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        return caseOverview.CaseEQClinicalCategoryAfter3Years == BrustCaseEQClinicalCategory.CRCPrimary_OAS_AfterThreeYears_NumeratorTwo ||
            caseOverview.CaseEQClinicalCategoryAfter3Years == BrustCaseEQClinicalCategory.CRCPrimary_OAS_AfterThreeYears_NumeratorThree ||
            caseOverview.CaseEQClinicalCategoryAfter3Years == BrustCaseEQClinicalCategory.CRCPrimary_OAS_AfterThreeYears_NumeratorFour;
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        bool valid = false;

        // Only cases whose three-year category is one of these six values go further; all others
        // leave with false before the date or stage is looked at.
        if (caseOverview.CaseEQClinicalCategoryAfter3Years != BrustCaseEQClinicalCategory.CRCPrimary_OAS_AfterThreeYears_Operated &&
            caseOverview.CaseEQClinicalCategoryAfter3Years != BrustCaseEQClinicalCategory.CRCPrimary_OAS_AfterThreeYears_Dead &&
            caseOverview.CaseEQClinicalCategoryAfter3Years != BrustCaseEQClinicalCategory.CRCPrimary_OAS_AfterThreeYears_NotAppliedToCriteria &&
            caseOverview.CaseEQClinicalCategoryAfter3Years != BrustCaseEQClinicalCategory.CRCPrimary_OAS_AfterThreeYears_NumeratorTwo &&
            caseOverview.CaseEQClinicalCategoryAfter3Years != BrustCaseEQClinicalCategory.CRCPrimary_OAS_AfterThreeYears_NumeratorThree &&
            caseOverview.CaseEQClinicalCategoryAfter3Years != BrustCaseEQClinicalCategory.CRCPrimary_OAS_AfterThreeYears_NumeratorFour)
        {
            return valid;
        }

        int year = MainApp.Instance.DataService.IndicatorYear;
        // A case without a date is excluded even if its category and stage fit.
        if (!caseOverview.CaseDate.HasValue)
            return false;

        // Only whole calendar years are compared: with indicator year Y, a case dated in Y−3 or
        // earlier qualifies, and one dated in Y−2 does not, whatever the month.
        bool dateBetweenCondition = caseOverview.CaseDate.Value.Year <= year - 3;
        if (caseOverview.CaseCategory == BrustCaseCategory.Primary ||
            caseOverview.CaseCategory == BrustCaseCategory.CounterPrimary)
        {
            bool uiccCondition = new List<UICCStadium>()
            {
                UICCStadium.IIIA,
                UICCStadium.IIIB,
                UICCStadium.IIIC,
                UICCStadium.IV,
            }.Contains(caseOverview.UICCPraeth);

            valid = dateBetweenCondition && uiccCondition;
        }
        else if (caseOverview.CaseCategory == BrustCaseCategory.CounterConference)
        {
            bool uiccCondition = new List<UICCStadium>()
            {
                UICCStadium.IIIA,
                UICCStadium.IIIB,
                UICCStadium.IIIC,
                UICCStadium.IV,
            }.Contains(caseOverview.UICCPostop);

            valid = dateBetweenCondition && uiccCondition;
        }

        return valid;
    }


    public EQKn06_OASAfter3YearsStageIIIAndIV(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }
}
