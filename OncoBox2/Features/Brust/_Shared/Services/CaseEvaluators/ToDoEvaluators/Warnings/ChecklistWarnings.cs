/*
 * Adds a warning to the case overview when the hereditary-risk checklist is recorded as done ("J")
 * but its score field is null, empty or whitespace; otherwise it adds nothing.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.ToDoEvaluators.Warnings
{
    public class ChecklistWarnings : ICaseEvaluator
    {
        public int Priority => 0;

        public void Evaluate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
        {
            var xmlDiagnose = xmlCase.Diagnose;

            // Only the exact, untrimmed value "J" triggers the check; any other value, including
            // null, skips it.
            if (xmlDiagnose.Checkliste == "J")
            {
                if (string.IsNullOrWhiteSpace(xmlDiagnose.Checkliste_Score))
                {
                    caseOverview.Problems.Add(new CaseProblem
                    {
                        ProblemType = ProblemType.Warning,
                        Comments = $"Es wurde die Durchführung der Checkliste zur erblichen Belastung dokumentiert, jedoch kein Ergebnis.",
                        FieldNames = $"Checkliste erbliche Belastung; Score Checkliste",
                        XmlValues = $"J; leer"
                    });
                }
            }
        }
    }
}
