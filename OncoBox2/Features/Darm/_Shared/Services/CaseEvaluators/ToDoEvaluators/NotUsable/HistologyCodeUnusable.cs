/*
 * Marks a case as not usable when it has an Item0 tumor manifestation and Zertifizierung Item0,
 * and none of its histology entries carries a tumor type from the fixed code list. The checks run
 * as early returns in that order. The problem's XmlValues list every documented tumor type, so the
 * user sees which codes were rejected.
 */
using System.Linq;
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Xml.Darm;
using OncoBox2.Features.Darm._Shared.Models;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.ToDoEvaluators.NotUsable;

/// <summary>
/// OBSS-299
/// </summary>
public class HistologyCodeUnusable : ICaseEvaluator
{
    public int Priority => 0;
    public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        var manifestations = xmlCase.Diagnose.Tumormanifestation;
        if (!manifestations.Any(x =>
                x == tumormanifestation_mehrfachtypWert.Item0))
        {
            return;
        }

        // Only primary cases (Zertifizierung 0) are checked.
        if (xmlCase.Diagnose.Zertifizierung != OncoBoxDarmPatientFallDiagnoseZertifizierung.Item0)
        {
            return;
        }
        // Returns as soon as any single histology entry has a listed code. If Histologie has no
        // entries, All is true, so the case is flagged and XmlValues reads "leer".
        if (!xmlCase.Histologie.All(h => !IsKnownTumorType(h.Tumortyp)))
        {
            return;
        }

        caseOverview.IsNotUsable = true;
        caseOverview.Problems.Add(new CaseProblem
        {
            ProblemType = ProblemType.NotUsable,
            FieldNames = "Tumortyp (ICD-0-3)",
            Comments = "Histologie-Code entspricht nicht dem eines gültigen Primärfalls (kein Adenokarzinom)",
            XmlValues = DocumentedTumorTypes(xmlCase)
        });
    }

    private static readonly string[] KnownTumorTypeCodes = Icd03ValueParser.ExtractValues("""
         8020/3 |
            8045/3 |
            8140/3 |
            8140/6 |
            8201/3 |
            8210/3 |
            8211/3 |
            8213/3 |
            8220/3 |
            8221/3 |
            8230/3 |
            8243/3 |
            8244/3 |
            8261/3 |
            8262/3 |
            8263/3 |
            8265/3 |
            8480/3 |
            8481/3 |
            8490/3 |
            8510/3 |
            8560/3 |
            8574/3 |                              

         """).ToArray();
    
    /// <summary>
    /// Whitespace around the value is ignored, but the comparison is exact and case-sensitive, so a
    /// code that differs in any character does not count as listed.
    /// </summary>
    private static bool IsKnownTumorType(string tumorType) =>
        !string.IsNullOrWhiteSpace(tumorType) &&
        KnownTumorTypeCodes.Contains(tumorType.Trim());

    private static string DocumentedTumorTypes(OncoBoxDarmPatientFall xmlCase)
    {
        var types = xmlCase.Histologie
            .Select(h => h.Tumortyp?.Trim())
            .Where(t => !string.IsNullOrEmpty(t))
            .ToArray();

        // Null or blank tumor types are dropped before joining. For example, entries " A ", null
        // and "B" give "A; B".
        return types.Length > 0 ? string.Join("; ", types) : "leer";
    }
}
