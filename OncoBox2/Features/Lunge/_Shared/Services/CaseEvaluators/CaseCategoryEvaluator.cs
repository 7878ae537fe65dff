/*
 * Assigns a case its category by asking a fixed set of category evaluators whether the XML case
 * matches, and combines the categories of every match. A case with no match stays Unknown and gets
 * no problem entry. A case with more than one match gets a warning and is marked not usable.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.CategoryEvaluators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators
{
    public class CaseCategoryEvaluator : ICaseEvaluator
    {
        private readonly ICategoryEvaluator[] _evaluators =
        [
            new CategoryNO(),
            new CategoryONV(),
            new CategoryONN(),
            new CategoryOPD(),
            new CategoryR(),
            new CategoryF()
        ];

        public int Priority => 10;
        public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
        {
            // The category is reset first because the loop only ORs bits in and would otherwise
            // keep a value from an earlier evaluation.
            caseOverview.CaseCategory = LungeCaseCategory.Unknown;

            var noMatchesCount = 0;
            foreach (var ev in _evaluators)
            {
                if (ev.CaseMatches(xmlCase))
                {
                    caseOverview.CaseCategory |= ev.Category;
                    noMatchesCount++;
                }
            }

            // The warning prints the combined flags so that the conflicting categories can be
            // seen.
            if (noMatchesCount > 1)
            {
                caseOverview.Problems.Add(
                    new CaseProblem
                    {
                        ProblemType = ProblemType.Warning,
                        FieldNames = "",
                        XmlValues = "",
                        Comments = $"Cannot determine case category (several matches: {caseOverview.CaseCategory})"
                    });
                caseOverview.IsNotUsable = true;
            }
            
        }
    }
}
