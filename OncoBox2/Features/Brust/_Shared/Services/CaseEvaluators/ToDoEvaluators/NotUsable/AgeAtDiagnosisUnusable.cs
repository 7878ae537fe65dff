/*
 * Marks a breast case as not usable when the age-at-diagnosis field in the XML diagnosis is null,
 * empty or whitespace only, and records one NotUsable problem for it.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.ToDoEvaluators.NotUsable
{
    public class AgeAtDiagnosisUnusable : ICaseEvaluator
    {
        public int Priority => 0;

        public void Evaluate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
        {
            // Whitespace-only text counts as empty, so an age made only of spaces also makes the
            // case unusable.
            if (string.IsNullOrWhiteSpace(xmlCase.Diagnose.Alter))
            {
                caseOverview.IsNotUsable = true;
                caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.NotUsable,
                    FieldNames = "Alter bei Diagnose",
                    Comments = "Das Alter bei Diagnose ist leer.",
                    XmlValues = "leer"
                });
            }
        }
    }
}
