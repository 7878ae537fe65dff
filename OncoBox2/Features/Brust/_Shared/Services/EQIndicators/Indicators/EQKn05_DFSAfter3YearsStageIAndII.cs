/*
 * Computes a three-year indicator for cases of stage IA to IIB. The denominator takes cases of
 * category NO, ONV, ONN or NONE that carry one of four three-year follow-up statuses, have a case
 * year at least three years before the indicator year and reach one of the listed stages. The
 * numerator keeps only those with status PT_L_OE_3. ProcessCase handles one index and writes both
 * per-case flags into arrays held by KeyIndicatorBase, while the remaining properties return fixed
 * texts and flags.
 */
using System.Collections.Generic;
using OncoBox2.Xml.Brust;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.UICCEvaluators;
using OncoBox2.Features.Brust._Shared.Services.KeyIndicators;
using CaseOverview = OncoBox2.Features.Brust._Shared.Models.CaseOverview;

namespace OncoBox2.Features.Brust._Shared.Services.EQIndicators.Indicators;

public class EQKn05_DFSAfter3YearsStageIAndII(IReadOnlyList<CaseOverview> cases) : KeyIndicatorBase(cases), IKnIsEQIndicator
{
    public override Guid? UniqueId => Guid.Parse("{553DAEAF-BF89-4F2D-B6A8-4A53F3DCDB9D}");
    
    /// <summary>
    /// Each localized-text property builds a new dictionary keyed by "DE" and "EN" on every access.
    /// </summary>
    public override Dictionary<string, string> Name => new()
    {
        ["DE"] = "Disease-Free Survival nach 3 Jahren - Primärfälle Stadium I und II",
        ["EN"] = "Disease-Free Survival after 3 years - Primary cases stage I and II",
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
        ["DE"] = """Primärfälle des Nenners, die nach 3 Jahren tumorfrei sind""",
        ["EN"] = """Primary cases of the denominator that are tumour-free after 3 years""",
    };
    
    public override bool HasCustomDenominator => false;
    
    public override bool HasDenominator => true;
    
    public override Dictionary<string, string> DenominatorDescription => new()
    {
        ["DE"] = """Primärfälle mit Stadium I-II mit Follow-Up nach 3 Jahren""",
        ["EN"] = """Primary cases stage I-II with follow-up after 3 years""",
    };
    
    /// <summary>
    /// Both results are constants here and do not depend on the computed counts.
    /// </summary>
    public override bool IsTargetReached => true;
    
    public override bool IsUnplausible => false;
    
    /// <summary>
    /// The numerator flag is computed only for denominator cases, so the numerator can never exceed
    /// the denominator.
    /// </summary>
    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // PT_L_ME_3 is accepted in the denominator but not here, so such cases lower the rate.
        return caseOverview.CaseEQClinicalCategoryAfter3Years == BrustCaseEQClinicalCategory.PT_L_OE_3;
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        var validDenominator = false;

        // Any three-year status outside these four values, None too (no follow-up recorded),
        // excludes the case before its date or stage is looked at.
        if (caseOverview.CaseEQClinicalCategoryAfter3Years != BrustCaseEQClinicalCategory.PT_V_ME_3
            && caseOverview.CaseEQClinicalCategoryAfter3Years != BrustCaseEQClinicalCategory.PT_V_OE_3
            && caseOverview.CaseEQClinicalCategoryAfter3Years != BrustCaseEQClinicalCategory.PT_L_OE_3
            && caseOverview.CaseEQClinicalCategoryAfter3Years != BrustCaseEQClinicalCategory.PT_L_ME_3)
        {
            return false;
        }

        // The year comes from shared application state and is read per case. Only the year part of
        // CaseDate is compared, so with indicator year Y a case dated in Y-3 or earlier qualifies
        // whatever its month, and one dated Y-2 does not.
        var currentYear = MainApp.Instance.DataService.IndicatorYear;

        if (caseOverview.CaseDate == null)
            return false;
        
        var after3Years = caseOverview.CaseDate.Value.Year <= currentYear - 3;
        
        // NO, ONV and ONN cases are staged by the pre-therapy UICC value and NONE cases by the
        // post-operative one. R and any other category leave validDenominator false.
        if (caseOverview.CaseCategory is BrustCaseCategory.NO or BrustCaseCategory.ONV or BrustCaseCategory.ONN)
        {
            var validStagesForDenominator = new List<UICCStadium>
            {
                UICCStadium.IA, UICCStadium.IB, UICCStadium.IIA, UICCStadium.IIB
            }.Contains(caseOverview.UICCPraeth);

            validDenominator = after3Years && validStagesForDenominator;
        }
        else if (caseOverview.CaseCategory == BrustCaseCategory.NONE)
        {
            var validStagesForDenominator = new List<UICCStadium>
            {
                UICCStadium.IA, UICCStadium.IB, UICCStadium.IIA, UICCStadium.IIB
            }.Contains(caseOverview.UICCPostop);

            validDenominator = after3Years && validStagesForDenominator;
        }

        return validDenominator;
    }
}
