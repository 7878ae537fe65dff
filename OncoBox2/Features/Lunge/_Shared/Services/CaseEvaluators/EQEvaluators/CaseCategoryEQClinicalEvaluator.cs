/*
 * Works out a case's clinical EQ category at 1, 3 and 5 years after diagnosis. Each point has its
 * own fixed list of category evaluators. Every evaluator in a list is asked whether the case
 * matches, and the category of each accepted match for that point is ORed into the matching
 * CaseOverview field. Each field is first reset to NONE. At most two matches per point are
 * combined, and no warning is raised when several match.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.CategoryEQClinicalEvaluators;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators;

public class CaseCategoryEQClinicalEvaluator : ICaseEvaluator
{
    public int Priority => 20;

    /// <summary>
    /// Each list feeds only its own point: a 1-year evaluator contributes only its
    /// CategoryEQClinicalAfter1Year value, even though it also exposes the 3- and 5-year values.
    /// </summary>
    private readonly ICategoryEQClinicalEvaluator[] _evaluatorsAfter1Year =
    [
        new CategoryPT_V_OE_1(),
        new CategoryPT_V_ME_1(),
        new CategoryPNT_V_1(),
        new CategoryPT_L_OE_1(),
        new CategoryPT_L_ME_1(),
        new CategoryPNT_L_1()
    ];

    private readonly ICategoryEQClinicalEvaluator[] _evaluatorsAfter3Years =
    [
        new CategoryPT_V_OE_3(),
        new CategoryPT_V_ME_3(),
        new CategoryPNT_V_3(),
        new CategoryPT_L_OE_3(),
        new CategoryPT_L_ME_3(),
        new CategoryPNT_L_3()
    ];

    private readonly ICategoryEQClinicalEvaluator[] _evaluatorsAfter5Years =
    [
        new CategoryPT_V_OE_5(),
        new CategoryPT_V_ME_5(),
        new CategoryPNT_V_5(),
        new CategoryPT_L_OE_5(),
        new CategoryPT_L_ME_5(),
        new CategoryPNT_L_5()
    ];

    public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        // The reset is needed because the loops below only OR into these fields, so a value from
        // an earlier run would otherwise stay mixed in.
        caseOverview.CaseEQClinicalCategoryAfter1Year = LungeCaseEQClinicalCategory.NONE;
        caseOverview.CaseEQClinicalCategoryAfter3Years = LungeCaseEQClinicalCategory.NONE;
        caseOverview.CaseEQClinicalCategoryAfter5Years = LungeCaseEQClinicalCategory.NONE;

        int numAfter1Year = 0;
        foreach (ICategoryEQClinicalEvaluator evaluator in _evaluatorsAfter1Year)
        {
            // CaseMatches is still called for every evaluator. The cap is checked before counting:
            // the first match sees 0 and the second sees 1, so both are added, and from the third
            // on it sees 2 and is skipped.
            if (evaluator.CaseMatches(caseOverview, xmlCase) == false || numAfter1Year > 1)
            {
                continue;
            }

            // The categories are combined as bit flags, so two matches leave both flags set.
            caseOverview.CaseEQClinicalCategoryAfter1Year |= evaluator.CategoryEQClinicalAfter1Year;
            numAfter1Year++;
        }

        int numAfter3Years = 0;
        foreach (ICategoryEQClinicalEvaluator evaluator in _evaluatorsAfter3Years)
        {
            if (evaluator.CaseMatches(caseOverview, xmlCase) == false || numAfter3Years > 1)
            {
                continue;
            }

            caseOverview.CaseEQClinicalCategoryAfter3Years |= evaluator.CategoryEQClinicalAfter3Years;
            numAfter3Years++;
        }

        int numAfter5Years = 0;
        foreach (ICategoryEQClinicalEvaluator evaluator in _evaluatorsAfter5Years)
        {
            if (evaluator.CaseMatches(caseOverview, xmlCase) == false || numAfter5Years > 1)
            {
                continue;
            }

            caseOverview.CaseEQClinicalCategoryAfter5Years |= evaluator.CategoryEQClinicalAfter5Years;
            numAfter5Years++;
        }
    }
}
