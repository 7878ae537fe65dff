/*
 * Marks a case as not usable when the declared ICD code version names a catalogue whose diagnosis
 * code field is blank. The version string is trimmed first. The two version checks are
 * independent, but at most one can match a given version value.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.ToDoEvaluators.NotUsable
{
    public class IcdCodeCaseUnusable : ICaseEvaluator
    {
        public int Priority => 0;

        public void Evaluate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
        {
            // The null-conditional call leaves icdCodeVersion null when no version is given, which
            // matches neither "10" nor "11" and adds no problem.
            var icdCodeVersion = xmlCase.Diagnose.Version?.Trim();
            
            if (icdCodeVersion == "10" && xmlCase.Diagnose.ICD_10.Trim() == "")
            {
                caseOverview.IsNotUsable = true;
                caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.NotUsable,
                    Comments = "Es wurde angegeben, dass für den Diagnoseschlüssel ICD-10 verwendet wird.\nDas Feld \"Diagnoseschlüssel - Primärtumor/Lokalrezidiv (ICD-10)\" ist jedoch leer.",
                    FieldNames = "ICD-Code Version; Diagnoseschlüssel - Primärtumor/Lokalrezidiv (ICD-10)",
                    XmlValues = "10; leer"
                });
            }
            
            if (icdCodeVersion == "11")
            {
                // A code made only of spaces trims to empty and counts as blank, just like a
                // zero-length one.
                if (xmlCase.Diagnose.ICD_11.Length == 0 || xmlCase.Diagnose.ICD_11.Trim() == "")
                {
                    caseOverview.IsNotUsable = true;
                    caseOverview.Problems.Add(new CaseProblem
                    {
                        ProblemType = ProblemType.NotUsable,
                        Comments = "Es wurde angegeben, dass für den Diagnoseschlüssel ICD-11 verwendet wird.\nDas Feld \"Diagnoseschlüssel - Primärtumor/Lokalrezidiv (ICD-11)\" ist jedoch leer.",
                        FieldNames = "ICD-Code Version; Diagnoseschlüssel - Primärtumor/Lokalrezidiv (ICD-11)",
                        XmlValues = "11; leer"
                    });
                }
            }
        }
    }
}
