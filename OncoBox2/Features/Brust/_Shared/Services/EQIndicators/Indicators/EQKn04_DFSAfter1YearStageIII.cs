/*
 * Decides per case whether a breast case belongs to disease-free survival after one year for stage
 * III. The denominator requires an after-one-year clinical category of PT_L_ME_1 or PT_L_OE_1 and
 * a case date at least one calendar year before the indicator year. It also requires a UICC stage
 * of IIIA, IIIB or IIIC, read from the pretherapeutic stage for categories NO, ONV, ONN and R and
 * from the postoperative stage for category F. The numerator keeps the denominator cases whose
 * after-one-year category is PT_L_OE_1.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.UICCEvaluators;
using OncoBox2.Features.Brust._Shared.Services.KeyIndicators;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.EQIndicators.Indicators;

public class EQKn04_DFSAfter1YearStageIII : KeyIndicatorBase, IKnIsEQIndicator
{
    //Brust EQ_KN4 - Disease-Free Survival after 1 year - Primary cases stage III

    public EQKn04_DFSAfter1YearStageIII(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override Guid? UniqueId => Guid.Parse("{B8E83D3A-97A5-43B3-AE2D-43E4CDD78605}");

    public override Dictionary<string, string> Name => new Dictionary<string, string>
    {
        ["DE"] = "Disease-Free Survival nach 1 Jahr - Primärfälle Stadium III",
        ["EN"] = "Disease-Free Survival after 1 year - Primary cases stage III"
    };

    public override Dictionary<string, string> TargetValueDescription => new Dictionary<string, string>
    {
        ["DE"] = "---",
        ["EN"] = "---"
    };

    public override Dictionary<string, string> PlausabilityDescription => new Dictionary<string, string>
    {
        ["DE"] = "---",
        ["EN"] = "---"
    };

    public override bool DoesCalculations => true;

    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription => new Dictionary<string, string>
    {
        ["DE"] = "Primärfälle des Nenners, die nach 1 Jahr tumorfrei sind",
        ["EN"] = "Primary cases of the denominator that are tumour-free after 1 year"
    };

    public override bool HasCustomDenominator => false;

    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new Dictionary<string, string>
    {
        ["DE"] = "Primärfälle mit Stadium III mit Follow-Up nach 1 Jahr",
        ["EN"] = "Primary cases stage III with follow-up after 1 year"
    };

    // Ziel immer erreicht
    public override bool IsTargetReached => true;

    public override bool IsUnplausible => false;

    /// <summary>
    /// Writes both flags for one index. The numerator test runs only for denominator cases, so the
    /// numerator is always a subset of the denominator.
    /// </summary>
    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // PT_L_OE_1 is one of the two categories the denominator accepts, so a denominator case
        // falls out of the numerator only when its category is PT_L_ME_1.
        return caseOverview.CaseEQClinicalCategoryAfter1Year == BrustCaseEQClinicalCategory.PT_L_OE_1;
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        var cecCategoryAfter1Year = caseOverview.CaseEQClinicalCategoryAfter1Year;

        var validCategories = new List<BrustCaseEQClinicalCategory>
        {
            BrustCaseEQClinicalCategory.PT_L_ME_1,
            BrustCaseEQClinicalCategory.PT_L_OE_1,
        };

        // Checked first, so cases without one of these two follow-up categories never reach the
        // date or stage tests.
        if (!validCategories.Contains(cecCategoryAfter1Year)) return false;

        var indicatorYear = MainApp.Instance.DataService.IndicatorYear;

        // A missing case date excludes the case, since the year comparison below reads
        // CaseDate.Value.
        if (caseOverview.CaseDate == null) return false;

        // With indicator year N, a case dated in N-1 or earlier passes and one dated in N fails.
        // Only the year part is compared.
        var dateIsLeft1Year = caseOverview.CaseDate.Value.Year <= indicatorYear - 1;

        // Stays false for any case category not handled by the two branches below, so such cases
        // never enter the denominator.
        bool result = false;
        if (caseOverview.CaseCategory is BrustCaseCategory.NO or BrustCaseCategory.ONV or BrustCaseCategory.ONN
            || caseOverview.CaseCategory == BrustCaseCategory.R)
        {
            // Categories NO, ONV, ONN and R are staged by the pretherapeutic UICC value, and only
            // IIIA, IIIB and IIIC pass.
            var isCorrectStage = new List<UICCStadium>
            {
                UICCStadium.IIIA, UICCStadium.IIIB, UICCStadium.IIIC
            }.Contains(caseOverview.UICCPraeth);

            result = dateIsLeft1Year && isCorrectStage;
        }
        else if (caseOverview.CaseCategory == BrustCaseCategory.F)
        {
            // Category F is staged by the postoperative UICC value instead, with the same three
            // accepted stages.
            var isCorrectStage = new List<UICCStadium>
            {
                UICCStadium.IIIA, UICCStadium.IIIB, UICCStadium.IIIC
            }.Contains(caseOverview.UICCPostop);

            result = dateIsLeft1Year && isCorrectStage;
        }

        return result;
    }
}
