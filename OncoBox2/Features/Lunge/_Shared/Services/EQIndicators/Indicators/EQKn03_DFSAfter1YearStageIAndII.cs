using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.EQIndicators.Indicators;

public class EQKn03_DFSAfter1YearStageIAndII : KeyIndicatorBase, IKnIsEQIndicator
{
    public override Guid? UniqueId => Guid.Parse("{230E7FF0-DC97-4B3E-8E8A-A5C1BCEDFC71}");

    public override Dictionary<string, string> Name => new()
    {
        ["DE"] = "Disease-Free Survival nach 1 Jahr - Primärfälle Stadium I und II",
        ["EN"] = "Disease-Free Survival after 1 year - Primary cases stage I and II",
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
        ["DE"] = "Primärfälle mit Stadium I-II mit Follow-Up nach 1 Jahr ",
        ["EN"] = "Primary cases stage I or II with follow-up after 1 year"
    };

    public override bool IsTargetReached => true;

    public override bool IsUnplausible => false;

    public EQKn03_DFSAfter1YearStageIAndII(IReadOnlyList<CaseOverview> cases) : base(cases)
    { }

    /// <summary>
    /// The numerator check is reached only for cases already flagged in the denominator, so the
    /// numerator stays within it.
    /// </summary>
    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // Only this single one of the six follow-up categories counts for the numerator.
        return caseOverview.CaseEQClinicalCategoryAfter1Year == LungeCaseEQClinicalCategory.PT_L_OE_1;
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // Early exit: a case whose one-year category is none of the six follow-up values is
        // rejected before its date or stage is read.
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

        // An undated case is rejected here.
        if (caseOverview.CaseDate == null) { return false; }
        // Whole years only. With indicator year N, a case from N-1 or earlier passes and one from
        // N fails.
        var caseDateLessThanOneYearAgo = caseOverview.CaseDate.Value.Year <= indicatorYear - 1;


        // Stays false for any case category not handled below, such as R or CategoryONV, which
        // removes such cases from the denominator.
        bool stageIAndIIinPreTherapy = false;
        if (caseOverview.CaseCategory == LungeCaseCategory.NO
         || caseOverview.CaseCategory == LungeCaseCategory.CategoryONPatientKeinGewebe
         || caseOverview.CaseCategory == LungeCaseCategory.F)
        {
            // List.Contains compares exact, case-sensitive strings, so a stage written in lower
            // case or with extra spaces does not match.
            var stageIAndIIForPreTherapy = new List<string>() { "IA", "IA1", "IA2", "IA3", "IB", "IIA", "IIB" };
            // The pattern binds a non-null stage text to pTherapy. A null stage leaves the flag
            // false.
            stageIAndIIinPreTherapy = caseOverview.OriginalXmlData.Diagnose.Praeth_Stadium is not null and var pTherapy
                                   && stageIAndIIForPreTherapy.Contains(pTherapy);
        }
        else if (caseOverview.CaseCategory == LungeCaseCategory.CategoryONN)
        {
            var stageIAndIIForPostTherapy = new List<string>() { "IA", "IA1", "IA2", "IA3", "IB", "IIA", "IIB" };
            // For this category the postoperative stage is read instead, against the same stage
            // codes, and the result goes into the same flag.
            stageIAndIIinPreTherapy = caseOverview.OriginalXmlData.Diagnose.Postop_Stadium is not null and var pTherapy
                                      && stageIAndIIForPostTherapy.Contains(pTherapy);
        }

        // Both the year and the stage must hold. The follow-up category was already checked above.
        return caseDateLessThanOneYearAgo
               && stageIAndIIinPreTherapy;
    }
}
