/*
 * Sets the three clinical EQ categories of a case overview, for after one, three and five years.
 * Each period has a fixed array of four evaluators. Each evaluator is tested against the same
 * overview and XML case, and a match writes its category into that period's field. Fields with no
 * matching evaluator stay None.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.EQEvaluators;

/// <summary>
/// Assigns the clinical EQ categories after one, three and five years.
/// </summary>
public class CaseCategoryEQClinicalEvaluator : ICaseEvaluator
{
    private readonly ICategoryEQClinicalEvaluator[] _evaluatorsAfter1Year = [new CategoryPT_V_OE_1(), new CategoryPT_V_ME_1(), new CategoryPT_L_OE_1(), new CategoryPT_L_ME_1()];
    private readonly ICategoryEQClinicalEvaluator[] _evaluatorsAfter3Years = [new CategoryPT_V_OE_3(), new CategoryPT_V_ME_3(), new CategoryPT_L_OE_3(), new CategoryPT_L_ME_3()];
    private readonly ICategoryEQClinicalEvaluator[] _evaluatorsAfter5Years = [new CategoryPT_V_OE_5(), new CategoryPT_V_ME_5(), new CategoryPT_L_OE_5(), new CategoryPT_L_ME_5()];

    public int Priority => 20;

    public void Evaluate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
    {
        // The reset is needed because the loops below only write on a match. Without it, an
        // overview whose case now matches nothing would keep whatever category it held before.
        caseOverview.CaseEQClinicalCategoryAfter1Year = BrustCaseEQClinicalCategory.None;
        caseOverview.CaseEQClinicalCategoryAfter3Years = BrustCaseEQClinicalCategory.None;
        caseOverview.CaseEQClinicalCategoryAfter5Years = BrustCaseEQClinicalCategory.None;

        // Matches are applied in array order, so a later match overwrites an earlier one. For
        // example, if PT_V_OE_1 and PT_L_ME_1 both match, PT_L_ME_1 is kept. Only the one-year
        // property of each evaluator is read here.
        foreach (var evaluator in _evaluatorsAfter1Year.Where(e => e.CaseMatches(caseOverview, xmlCase)))
            caseOverview.CaseEQClinicalCategoryAfter1Year = evaluator.CategoryEQClinicalAfter1Year;

        foreach (var evaluator in _evaluatorsAfter3Years.Where(e => e.CaseMatches(caseOverview, xmlCase)))
            caseOverview.CaseEQClinicalCategoryAfter3Years = evaluator.CategoryEQClinicalAfter3Years;

        foreach (var evaluator in _evaluatorsAfter5Years.Where(e => e.CaseMatches(caseOverview, xmlCase)))
            caseOverview.CaseEQClinicalCategoryAfter5Years = evaluator.CategoryEQClinicalAfter5Years;
    }
}
