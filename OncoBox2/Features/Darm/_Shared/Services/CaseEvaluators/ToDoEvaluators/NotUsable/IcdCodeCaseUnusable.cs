/*
 * Marks a case as not usable when it has an Item0 tumor manifestation and the declared ICD version
 * names a code field that is empty. The two checks are independent, but the trimmed version can
 * equal only one of "10" and "11", so at most one problem is added. Any other version value, or no
 * version, adds nothing.
 */
using System.Linq;
using OncoBox2.Xml.Darm;
using OncoBox2.Features.Darm._Shared.Models;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.ToDoEvaluators.NotUsable;

/// <summary>
/// Part.-0388
/// </summary>
public class IcdCodeCaseUnusable : ICaseEvaluator
{
    public int Priority => 0;
    public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        // A missing version field yields null here.
        var versionXmlValue = xmlCase.Diagnose.Version?.Trim();
        // True when at least one manifestation entry equals Item0; other entries in the list are
        // ignored.
        var hasPrimaryOrRecurrence = xmlCase.Diagnose.Tumormanifestation.Any(x =>
            x == tumormanifestation_mehrfachtypWert.Item0);
        
        if (hasPrimaryOrRecurrence && versionXmlValue == "10" && string.IsNullOrWhiteSpace(xmlCase.Diagnose.ICD_10))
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

        // The same rule as the ICD-10 branch, applied to the ICD-11 field. A version of "11" with
        // a filled ICD_11 passes even if ICD_10 is empty.
        if (hasPrimaryOrRecurrence && versionXmlValue == "11" && string.IsNullOrWhiteSpace(xmlCase.Diagnose.ICD_11))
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
