/*
 * Runs a fixed list of category checks against an XML case and combines the category of each match
 * into the overview; if more than one check matches, it adds a warning and marks the case
 * unusable.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.CategoryEvaluators;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators;

public class CaseCategoryEvaluator : ICaseEvaluator
{
    private readonly ICategoryEvaluator[] _evaluators =
    [
        new CategoryNO(),
        new CategoryONV(),
        new CategoryONN(),
        new CategoryE(),
        new CategoryWW(),
        new CategoryRWW(),
        new CategoryR(),
        new CategoryF()
    ];

    public int Priority => 10;

    public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        // Resets the category first so that a value from an earlier run on the same overview is
        // not OR-ed into the result.
        caseOverview.CaseCategory = DarmCaseCategory.Unknown;
        
        int count = 0;
        // The loop keeps going after a match, so it counts every matching category. For example,
        // two matches set both flags and give a count of 2.
        foreach (var evaluator in _evaluators)
        {
            if (evaluator.CaseMatches(xmlCase))
            {
                caseOverview.CaseCategory |= evaluator.Category;
                ++count;
            }
        }

        // With zero matches, the category stays Unknown and no warning is added.
        if (count > 1)
        {
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Warning,
                FieldNames = "",
                XmlValues = "",
                Comments = $"Fallkategorie des Falls kann nicht bestimmt werden (mehrere Übereinstimmungen:  {caseOverview.CaseCategory})"
            });
            caseOverview.IsNotUsable = true;
        }
    }
}
