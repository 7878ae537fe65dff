using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.ToDoEvaluators.NotUsable
{
    public class CaseCategoryUnusable : ICaseEvaluator
    {
        /// <summary>
        /// Priority is declared here but is not part of the Evaluate logic.
        /// </summary>
        public int Priority => 30;

        public void Evaluate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
        {
            // An equality test, not a flag test, so only a case no category evaluator matched
            // (NONE) triggers the error.
            if (caseOverview.CaseCategory == BrustCaseCategory.NONE)
            {
                caseOverview.IsNotUsable = true;
                caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.NotUsable,
                    FieldNames = "Fallkategorie",
                    Comments = "Die Fallkategorie kann nicht bestimmt werden. Bitte prüfen Sie die Vollständigkeit der Angaben.",
                    XmlValues = "leer"
                });
            }
        }
    }
}
