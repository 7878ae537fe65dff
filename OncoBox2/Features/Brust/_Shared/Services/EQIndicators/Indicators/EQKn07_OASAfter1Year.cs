/*
 * Computes a one-year indicator over cases of category R only. The denominator takes those with
 * one of four one-year follow-up statuses and a case year at least one year before the indicator
 * year. The numerator keeps those whose status is PT_L_OE_1 or PT_L_ME_1. ProcessCase fills the
 * per-index flags held by KeyIndicatorBase.
 */
using System.Collections.Generic;
using OncoBox2.Xml.Brust;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.KeyIndicators;
using CaseOverview = OncoBox2.Features.Brust._Shared.Models.CaseOverview;

namespace OncoBox2.Features.Brust._Shared.Services.EQIndicators.Indicators;

public class EQKn07_OASAfter1Year(IReadOnlyList<CaseOverview> cases) : KeyIndicatorBase(cases), IKnIsEQIndicator
{
    public override Guid? UniqueId => Guid.Parse("{2BDB6A4F-3D46-4804-B125-D63F1C58F739}");
    
    public override Dictionary<string, string> Name => new()
    {
        ["DE"] = "Overall Survival nach 1 Jahr - Nicht-Primärfälle",
        ["EN"] = "Overall survival after 1 year - Non-primary cases",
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
        ["DE"] = """Nicht-Primärfälle des Nenners, die nach 1 Jahr leben""",
        ["EN"] = """Non-primary cases of the denominator that are alive after 1 year""",
    };
    
    public override bool HasCustomDenominator => false;
    
    public override bool HasDenominator => true;
    
    public override Dictionary<string, string> DenominatorDescription => new()
    {
        ["DE"] = """Nicht-Primärfälle mit Follow-Up nach 1 Jahr""",
        ["EN"] = """Non-primary cases with follow-up after 1 year""",
    };
    
    public override bool IsTargetReached => true;
    
    public override bool IsUnplausible => false;
    
    /// <summary>
    /// The numerator flag is ANDed with the denominator flag, so a case with a PT_L status but a
    /// category other than R counts in neither.
    /// </summary>
    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        return caseOverview.CaseEQClinicalCategoryAfter1Year is BrustCaseEQClinicalCategory.PT_L_OE_1 or BrustCaseEQClinicalCategory.PT_L_ME_1;
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        var validDenominator = false;

        // A one-year status outside these four values, None too (no follow-up recorded),
        // excludes the case whatever its category.
        if (caseOverview.CaseEQClinicalCategoryAfter1Year != BrustCaseEQClinicalCategory.PT_V_ME_1
            && caseOverview.CaseEQClinicalCategoryAfter1Year != BrustCaseEQClinicalCategory.PT_V_OE_1
            && caseOverview.CaseEQClinicalCategoryAfter1Year != BrustCaseEQClinicalCategory.PT_L_OE_1
            && caseOverview.CaseEQClinicalCategoryAfter1Year != BrustCaseEQClinicalCategory.PT_L_ME_1)
        {
            return false;
        }

        // Only category R can enter the denominator. Every other category keeps the initial false,
        // and the indicator year is read only for R cases.
        if (caseOverview.CaseCategory is BrustCaseCategory.R)
        {
            var currentYear = MainApp.Instance.DataService.IndicatorYear;
        
            if (caseOverview.CaseDate == null)
                return false;
            
            // The lookback compares years alone: with indicator year Y, cases dated in Y-1 or
            // earlier count, and a case from year Y is excluded even if its one-year status is
            // set.
            validDenominator = caseOverview.CaseDate.Value.Year <= currentYear - 1;
        }
        
        return validDenominator;
    }
}
