/*
 * Assigns the case category by running each category rule on the XML case and combining every
 * match as flags. More than one match records a warning and marks the case unusable.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.CategoryEvaluators;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators
{
    public class CaseCategoryEvaluator : ICaseEvaluator
    {
        /// <summary>
        /// All five rules run on each case, and because matches are OR-combined, their order does
        /// not change the result.
        /// </summary>
        private readonly ICategoryEvaluator[] _evaluators = new ICategoryEvaluator[]
        {
            new CategoryNO(),
            new CategoryONV(),
            new CategoryONN(),
            new CategoryR(),
            new CategoryF()
        };

        public int Priority => 10;

        public void Evaluate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
        {
            // Reset first so a re-evaluated overview keeps no flags from an earlier run; with no
            // match the category stays NONE.
            caseOverview.CaseCategory = BrustCaseCategory.NONE;
            int caseCategoryMatchCount = 0;

            foreach (var evaluator in _evaluators)
            {
                if (evaluator.CaseMatches(xmlCase))
                {
                    caseOverview.CaseCategory |= evaluator.Category;
                    caseCategoryMatchCount++;
                }
            }

            // Zero matches leave NONE without a problem entry; the warning text shows the combined
            // flag value.
            if (caseCategoryMatchCount > 1)
            {
                caseOverview.Problems.Add
                    (new CaseProblem
                        ()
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
}
