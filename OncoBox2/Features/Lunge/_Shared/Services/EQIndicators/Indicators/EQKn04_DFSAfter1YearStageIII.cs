/*
 * Computes one-year disease-free survival for stage III cases. The denominator takes cases with
 * one of six one-year follow-up categories, dated at least a year before the indicator year, whose
 * stage text is in a stage III list. That stage is the pre-therapy one for NO,
 * CategoryONPatientKeinGewebe and F, and the postoperative one for CategoryONN. Cases in all other
 * categories are left out. The numerator counts denominator cases whose one-year category is
 * PT_L_OE_1.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.EQIndicators.Indicators;

public class EQKn04_DFSAfter1YearStageIII : KeyIndicatorBase, IKnIsEQIndicator
{
    public override Guid? UniqueId => Guid.Parse("{FAA10B61-711B-444F-89B1-20ACF0EDE714}");

    public override Dictionary<string, string> Name => new()
    {
        ["DE"] = "Disease-Free Survival nach 1 Jahr - Primärfälle Stadium III",
        ["EN"] = "Disease-Free Survival after 1 year - Primary cases stage III",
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
        ["DE"] = "Primärfälle des Nenners, die nach 1 Jahr tumorfrei sind",
        ["EN"] = "Primary cases of the denominator that are tumour-free after 1 year",
    };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;
    public override Dictionary<string, string> DenominatorDescription => new()
    {
        ["DE"] = "Primärfälle mit Stadium III mit Follow-Up nach 1 Jahr",
        ["EN"] = "Primary cases stage III with follow-up after 1 year"
    };

    public override bool IsTargetReached => true;

    public override bool IsUnplausible => false;

    public EQKn04_DFSAfter1YearStageIII(IReadOnlyList<CaseOverview> cases) : base(cases)
    { }

    public override void ProcessCase(int idx)
    {
        // Fills the denominator flag for case idx, then the numerator flag, which can only be true
        // if the denominator flag is.
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // Among the follow-up categories, only PT_L_OE_1 counts toward the numerator.
        return caseOverview.CaseEQClinicalCategoryAfter1Year == LungeCaseEQClinicalCategory.PT_L_OE_1;
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // A case with none of the six one-year follow-up categories is excluded immediately.
        if (caseOverview.CaseEQClinicalCategoryAfter1Year != LungeCaseEQClinicalCategory.PT_V_OE_1
         && caseOverview.CaseEQClinicalCategoryAfter1Year != LungeCaseEQClinicalCategory.PT_V_MED_1
         && caseOverview.CaseEQClinicalCategoryAfter1Year != LungeCaseEQClinicalCategory.PNT_V_1
         && caseOverview.CaseEQClinicalCategoryAfter1Year != LungeCaseEQClinicalCategory.PT_L_OE_1
         && caseOverview.CaseEQClinicalCategoryAfter1Year != LungeCaseEQClinicalCategory.PT_L_MED_1
         && caseOverview.CaseEQClinicalCategoryAfter1Year != LungeCaseEQClinicalCategory.PNT_L_1)
        {
            return false;
        }

        var indicatorYear = MainApp.Instance.DataService.IndicatorYear;

        // Cases without a date are excluded.
        if (caseOverview.CaseDate == null) { return false; }
        // The year test uses only the calendar year. With indicator year N, a case from N-1
        // qualifies and one from N does not.
        var caseDateLessThanOneYearAgo = caseOverview.CaseDate.Value.Year <= indicatorYear - 1;


        // False by default, so case categories outside the two branches below never reach the
        // denominator.
        bool stageIIIinPreTherapy = false;
        if (caseOverview.CaseCategory == LungeCaseCategory.NO
         || caseOverview.CaseCategory == LungeCaseCategory.CategoryONPatientKeinGewebe
         || caseOverview.CaseCategory == LungeCaseCategory.F)
        {
            // The pre-therapy stage list has five codes, and the match is exact and
            // case-sensitive.
            var stageIIIForPreTherapy = new List<string>() { "IIIA", "IIIA3", "IIIA4", "IIIB", "IIIC" };
            stageIIIinPreTherapy = caseOverview.OriginalXmlData.Diagnose.Praeth_Stadium is not null and var pTherapy
                                   && stageIIIForPreTherapy.Contains(pTherapy);
        }
        else if (caseOverview.CaseCategory == LungeCaseCategory.CategoryONN)
        {
            // The postoperative list also accepts IIIA1 and IIIA2, on top of the five pre-therapy
            // codes.
            var stageIIIForPostTherapy = new List<string>() { "IIIA", "IIIA1", "IIIA2", "IIIA3", "IIIA4", "IIIB", "IIIC" };
            // A null postoperative stage leaves the flag false, and a non-null one must appear in
            // the list.
            stageIIIinPreTherapy = caseOverview.OriginalXmlData.Diagnose.Postop_Stadium is not null and var pTherapy
                                   && stageIIIForPostTherapy.Contains(pTherapy);
        }

        // The date and stage conditions combine here. The follow-up category was enforced by the
        // early return.
        return caseDateLessThanOneYearAgo
               && stageIIIinPreTherapy;
    }
}
