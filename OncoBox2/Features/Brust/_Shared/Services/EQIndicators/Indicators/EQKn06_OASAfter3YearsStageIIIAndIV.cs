/*
 * Computes a three-year indicator for cases of stage IIIA to IV. The denominator takes cases of
 * category NO, ONV, ONN or NONE that carry one of four three-year follow-up statuses, have a case
 * year at least three years before the indicator year and reach one of the listed stages. The
 * numerator keeps those whose status is PT_L_OE_3 or PT_L_ME_3. Apart from the stage list and the
 * numerator test, the logic matches the stage I–II indicator, with results written per index into
 * arrays held by KeyIndicatorBase.
 */
using System.Collections.Generic;
using OncoBox2.Xml.Brust;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.UICCEvaluators;
using OncoBox2.Features.Brust._Shared.Services.KeyIndicators;
using CaseOverview = OncoBox2.Features.Brust._Shared.Models.CaseOverview;

namespace OncoBox2.Features.Brust._Shared.Services.EQIndicators.Indicators;

public class EQKn06_OASAfter3YearsStageIIIAndIV(IReadOnlyList<CaseOverview> cases) : KeyIndicatorBase(cases), IKnIsEQIndicator
{
    public override Guid? UniqueId => Guid.Parse("{E64B89D2-B136-49FA-A46D-FDDCED33A043}");
    
    public override Dictionary<string, string> Name => new()
    {
        ["DE"] = "Overall Survival nach 3 Jahren - Primärfälle Stadium III und IV",
        ["EN"] = "Overall survival after 3 years - Primary cases stage III and IV",
    };
    
    public override Dictionary<string, string> TargetValueDescription => new()
    {
        ["DE"] = """---""",
        ["EN"] = """---""",
    };
    
    public override Dictionary<string, string> PlausabilityDescription => new()
    {
        ["DE"] = """---""",
        ["EN"] = """---""",
    };
    
    public override bool DoesCalculations => true;
    
    public override bool HasCustomNumerator => false;
    
    public override Dictionary<string, string> NumeratorDescription => new()
    {
        ["DE"] = """Primärfälle des Nenners, die nach 3 Jahren leben""",
        ["EN"] = """Primary cases of the denominator that are alive after 3 years""",
    };
    
    public override bool HasCustomDenominator => false;
    
    public override bool HasDenominator => true;
    
    public override Dictionary<string, string> DenominatorDescription => new()
    {
        ["DE"] = """Primärfälle mit Stadium III-IV mit Follow-Up nach 3 Jahren""",
        ["EN"] = """Primary cases stage III-IV with follow-up after 3 years""",
    };
    
    public override bool IsTargetReached => true;
    
    public override bool IsUnplausible => false;
    
    /// <summary>
    /// Numerator membership depends on the denominator flag set on the line before, so the two
    /// assignments must stay in this order.
    /// </summary>
    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // Both PT_L statuses count, so among the four accepted statuses only the two PT_V ones
        // keep a denominator case out of the numerator.
        return caseOverview.CaseEQClinicalCategoryAfter3Years is BrustCaseEQClinicalCategory.PT_L_OE_3 or BrustCaseEQClinicalCategory.PT_L_ME_3;
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        var validDenominator = false;

        // Any three-year status outside these four values excludes the case, so a blank follow-up
        // (None) never enters the denominator.
        if (caseOverview.CaseEQClinicalCategoryAfter3Years != BrustCaseEQClinicalCategory.PT_V_ME_3
            && caseOverview.CaseEQClinicalCategoryAfter3Years != BrustCaseEQClinicalCategory.PT_V_OE_3
            && caseOverview.CaseEQClinicalCategoryAfter3Years != BrustCaseEQClinicalCategory.PT_L_OE_3
            && caseOverview.CaseEQClinicalCategoryAfter3Years != BrustCaseEQClinicalCategory.PT_L_ME_3)
        {
            return false;
        }

        var currentYear = MainApp.Instance.DataService.IndicatorYear;
        
        if (caseOverview.CaseDate == null)
            return false;
        
        // With indicator year Y, a case from year Y-3 qualifies and one from Y-2 does not, and
        // months are ignored. A null CaseDate has already returned false, so reading Value cannot
        // throw here.
        var after3Years = caseOverview.CaseDate.Value.Year <= currentYear - 3;

        // The stage source depends on the category: the pre-therapy UICC value for NO, ONV and
        // ONN, and the post-operative one for NONE. R and any other category leave
        // validDenominator false.
        if (caseOverview.CaseCategory is BrustCaseCategory.NO or BrustCaseCategory.ONV or BrustCaseCategory.ONN)
        {
            var validStagesForDenominator = new List<UICCStadium>
            {
                UICCStadium.IIIA, UICCStadium.IIIB, UICCStadium.IIIC, UICCStadium.IV
            }.Contains(caseOverview.UICCPraeth);

            validDenominator = after3Years && validStagesForDenominator;
        }
        else if (caseOverview.CaseCategory == BrustCaseCategory.NONE)
        {
            var validStagesForDenominator = new List<UICCStadium>
            {
                UICCStadium.IIIA, UICCStadium.IIIB, UICCStadium.IIIC, UICCStadium.IV
            }.Contains(caseOverview.UICCPostop);

            validDenominator = after3Years && validStagesForDenominator;
        }

        return validDenominator;
    }
}
