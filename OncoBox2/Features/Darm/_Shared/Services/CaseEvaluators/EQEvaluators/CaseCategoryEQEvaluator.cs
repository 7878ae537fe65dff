/*
 * Sets a case's single EQ category after resetting it to Unknown. It asks six category evaluators
 * whether the case matches and ORs each match's CategoryEQ into CaseEQCategory. It counts the
 * matches and adds a Warning problem when more than one evaluator matches. In debug mode it also
 * adds an Info entry showing the result.
 */
using OncoBox2.Core;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators;

public class CaseCategoryEQEvaluator : ICaseEvaluator
{
    private readonly ICategoryEQEvaluator[] _evaluators =
    [
        new CategoryPT_V_OE(),
        new CategoryPT_V_ME(),
        new CategoryPNT_V(),
        new CategoryPT_L_OE(),
        new CategoryPT_L_ME(),
        new CategoryPNT_L()
    ];

    public int Priority => 20;

    public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        caseOverview.CaseEQCategory = DarmCaseEQCategory.Unknown;

        int found = 0;
        
        foreach (var evaluator in _evaluators)
        {
            if (evaluator.CaseMatches(caseOverview, xmlCase))
            {
                caseOverview.CaseEQCategory |= evaluator.CategoryEQ;
                found++;
            }
        }

        if (AppConstants.IsDebugModeON)
        {
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Info,
                FieldNames = "EQ-Kategorie",
                XmlValues = "for testing...",
                Comments = $"Case EQ category: {caseOverview.CaseEQCategoryName} ({caseOverview.CaseEQCategory})"
            });
        }

        // Zero matches leave Unknown and add no warning. Two matches, for example, leave both
        // categories OR-ed together in CaseEQCategory, and that combined value is shown in the
        // warning text.
        if (found > 1)
        {
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Warning,
                FieldNames = "",
                XmlValues = "",
                Comments = $"EQ-Kategorie des Falls kann nicht bestimmt werden (mehrere Übereinstimmungen: {caseOverview.CaseEQCategory})"
            });
        }
    }
}
