/*
 * Assigns a case its EQ category by running six category evaluators and ORing the category of each
 * match into CaseOverview.CaseEQCategory, which starts at Default. At most two matches are
 * combined. When more than one evaluator matches, a Warning problem is added that names the
 * combined value.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators;

public class CaseCategoryEQEvaluator : ICaseEvaluator
{
    public int Priority => 20;

    private readonly ICategoryEQEvaluator[] _evaluators =
    [
        new CategoryPT_V_OE(),
        new CategoryPT_V_ME(),
        new CategoryPNT_V(),
        new CategoryPT_L_OE(),
        new CategoryPT_L_ME(),
        new CategoryPNT_L()
    ];

    public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        caseOverview.CaseEQCategory = LungeCaseEQCategory.Default;

        int numMatches = 0;
        foreach (ICategoryEQEvaluator evaluator in _evaluators)
        {
            // A third or later match is skipped because the count is already 2, so the warning
            // shows only the first two categories.
            if (evaluator.CaseMatches(caseOverview, xmlCase) == false || numMatches > 1)
            {
                continue;
            }

            caseOverview.CaseEQCategory |= evaluator.CategoryEQ;
            numMatches++;
        }

        // The combined category is kept even though it is ambiguous. Only the added warning marks
        // it.
        if (numMatches > 1)
        {
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Warning,
                FieldNames  = "",
                XmlValues   = "",
                Comments    = $"EQ-Kategorie des Falls kann nicht bestimmt werden (mehrere Übereinstimmungen: {caseOverview.CaseEQCategory})"
            });
        }
    }
}
