/*
 * Sets a case's three clinical EQ categories, for the 1-, 3- and 5-year horizons, by running six
 * category evaluators per horizon against the case overview and its XML case. Evaluate first
 * resets all three properties to Unknown. For each horizon it then asks every evaluator in that
 * horizon's array whether the case matches, and merges each match's category into the property
 * with a bitwise OR. In debug mode the three results are also appended as Info problems.
 */
using OncoBox2.Core;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators;

public class CaseCategoryEQClinicalEvaluator : ICaseEvaluator
{
    /// <summary>
    /// Each horizon has its own array of six evaluator instances, built once per instance of this
    /// class. The 1-year loop reads CategoryEQClinicalAfter1Year from these, and the other arrays
    /// supply their own horizon's property.
    /// </summary>
    private readonly ICategoryEQClinicalEvaluator[] _evaluatorsAfter1Year =
    [
        new CategoryPT_V_OE_1(),
        new CategoryPT_V_ME_1(),
        new CategoryPNT_V_1(),
        new CategoryPNT_L_1(),
        new CategoryPT_L_OE_1(),
        new CategoryPT_L_ME_1()
    ];
    
    private readonly ICategoryEQClinicalEvaluator[] _evaluatorsAfter3Years =
    [
        new CategoryPT_V_OE_3(),
        new CategoryPT_V_ME_3(),
        new CategoryPNT_V_3(),
        new CategoryPNT_L_3(),
        new CategoryPT_L_OE_3(),
        new CategoryPT_L_ME_3()
    ];
    
    private readonly ICategoryEQClinicalEvaluator[] _evaluatorsAfter5Years =
    [
        new CategoryPT_V_OE_5(),
        new CategoryPT_V_ME_5(),
        new CategoryPNT_V_5(),
        new CategoryPNT_L_5(),
        new CategoryPT_L_OE_5(),
        new CategoryPT_L_ME_5()
    ];

    public int Priority => 20;

    public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        // The reset is needed because the loops only OR into these properties. Without it, values
        // left from an earlier evaluation of the same overview would carry into the result.
        caseOverview.CaseEQClinicalCategoryAfter1Year = DarmCaseEQClinicalCategory.Unknown;
        caseOverview.CaseEQClinicalCategoryAfter3Years = DarmCaseEQClinicalCategory.Unknown;
        caseOverview.CaseEQClinicalCategoryAfter5Years = DarmCaseEQClinicalCategory.Unknown;
        
        int found = 0;
        
        foreach (var evaluator in _evaluatorsAfter1Year)
        {
            if (evaluator.CaseMatches(caseOverview, xmlCase))
            {
                // Matches are combined, not chosen: if two evaluators match, the property holds
                // both categories. The array order therefore does not change the result, and with
                // no match the property stays Unknown.
                caseOverview.CaseEQClinicalCategoryAfter1Year |= evaluator.CategoryEQClinicalAfter1Year;
                found++;
            }
        }
        
        found = 0;
        
        foreach (var evaluator in _evaluatorsAfter3Years)
        {
            if (evaluator.CaseMatches(caseOverview, xmlCase))
            {
                caseOverview.CaseEQClinicalCategoryAfter3Years |= evaluator.CategoryEQClinicalAfter3Years;
                found++;
            }
        }
        
        found = 0;
        
        foreach (var evaluator in _evaluatorsAfter5Years)
        {
            if (evaluator.CaseMatches(caseOverview, xmlCase))
            {
                caseOverview.CaseEQClinicalCategoryAfter5Years |= evaluator.CategoryEQClinicalAfter5Years;
                found++;
            }
        }

        // These Info entries only echo the computed values and leave the categories unchanged.
        if (AppConstants.IsDebugModeON)
        {
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Info,
                FieldNames = "EQ-Kategorie Klinisch",
                XmlValues = "for testing...",
                Comments = $"Case EQ Clinical category after 1 Year: ({caseOverview.CaseEQClinicalCategoryAfter1Year})"
            });
            
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Info,
                FieldNames = "EQ-Kategorie Klinisch",
                XmlValues = "for testing...",
                Comments = $"Case EQ Clinical category after 3 Years: ({caseOverview.CaseEQClinicalCategoryAfter3Years})"
            });
            
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Info,
                FieldNames = "EQ-Kategorie Klinisch",
                XmlValues = "for testing...",
                Comments = $"Case EQ Clinical category after 5 Years: ({caseOverview.CaseEQClinicalCategoryAfter5Years})"
            });
        }
    }
}
