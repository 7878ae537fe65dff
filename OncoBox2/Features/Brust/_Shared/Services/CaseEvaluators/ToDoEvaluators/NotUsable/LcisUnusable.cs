/*
 * Rejects cases whose pre-therapeutic or post-operative T classification is LCIS, but only for
 * categories where that field applies. Primary-type categories are checked on the pre-therapeutic
 * value, and the F category is checked on the post-operative one. The evaluator reads CaseCategory
 * from the overview, so its result depends on that category having been set before it runs.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.ToDoEvaluators.NotUsable
{
    public class LcisUnusable : ICaseEvaluator
    {
        public int Priority => 30;

        public void Evaluate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
        {
            var diagnose = xmlCase.Diagnose;

            // Masking with NO, ONV and ONN gives a nonzero value when any one of them is set, so a
            // category with only ONV set counts as primary.
            var isPrimaryCase = (caseOverview.CaseCategory & (BrustCaseCategory.NO | BrustCaseCategory.ONV | BrustCaseCategory.ONN)) != 0 || 
                                caseOverview.CaseCategory.HasFlag(BrustCaseCategory.R);
            var isPostopCase = caseOverview.CaseCategory.HasFlag(BrustCaseCategory.F);

            if (isPrimaryCase && diagnose.Praeth_T == "LCIS")
            {
                caseOverview.IsNotUsable = true;
                caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.NotUsable,
                    FieldNames = "Präth. T",
                    Comments = "Ein LCIS zählt nicht als Primärfall. Der Fall ist als \"Kein Zentrumsfall\" zu dokumentieren.",
                    XmlValues = "LCIS"
                });
            }

            // This check is independent of the first one, so a case that matches both adds two
            // problems.
            if (isPostopCase && diagnose.Postop_T == "LCIS")
            {
                caseOverview.IsNotUsable = true;
                caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.NotUsable,
                    FieldNames = "Postop. T",
                    Comments = "Ein LCIS zählt nicht als Primärfall. Der Fall ist als \"Kein Zentrumsfall\" zu dokumentieren.",
                    XmlValues = "LCIS"
                });
            }
        }
    }
}
