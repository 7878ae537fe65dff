/*
 * Marks Darm cases as not usable when a colon diagnosis was handled by watch and wait, or was
 * operated on as a regrowth after watch and wait. Evaluate runs two independent checks, and each
 * is a chain of early returns over Zertifizierung, manifestation Item0, the colon ICD lists and
 * the operation or systemic therapy entries. Only a case that passes every gate reaches
 * AddNotUsable. Both checks build the same kind of CaseProblem and differ only in the message.
 */
using System.Linq;
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.ToDoEvaluators.NotUsable;

public class WatchAndWaitColonUnusable : ICaseEvaluator
{
    public int Priority => 0;
    private const int FirstAuditYearIncludingColonCases = 2028;

    /// <summary>
    /// Matched by exact string comparison in IsColonDiagnosis, so codes with extra spaces or a
    /// different precision are not treated as colon.
    /// </summary>
    private static readonly string[] ColonIcd10Codes =
    [
        "C18.0", "C18.1", "C18.2", "C18.3", "C18.4",
        "C18.5", "C18.6", "C18.7", "C18.8", "C18.9"
    ];

    private static readonly string[] ColonIcd11Codes =
    [
        "XA6J68", "2B81", "XA3AL5", "XA95L3", "2B90.2", "XA1PY9", "XA2G13", "2B90.3", "2B90.Z"
    ];

    public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        CheckWatchAndWaitColonCase(caseOverview, xmlCase);
        CheckRegrowthAfterWatchAndWaitColonCase(caseOverview, xmlCase);
    }

    /// <summary>
    /// Non-surgical path: needs Zertifizierung Item0, an Item0 manifestation, a colon code, no
    /// operation with any OPS from the endoscopic-inclusive list, and at least one systemic therapy
    /// of type "WA" with a start date.
    /// </summary>
    private static void CheckWatchAndWaitColonCase(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        OncoBoxDarmPatientFallDiagnose diag = xmlCase.Diagnose;
        if (diag.Zertifizierung != OncoBoxDarmPatientFallDiagnoseZertifizierung.Item0)
        {
            return;
        }

        if (!diag.Tumormanifestation.Any(v => v == tumormanifestation_mehrfachtypWert.Item0))
        {
            return;
        }

        if (!IsColonDiagnosis(diag))
        {
            return;
        }

        // All is true when there are no operations, so an unoperated case passes. Operation dates
        // are not checked here, so any entry with a listed OPS code blocks the report.
        if (!xmlCase.Operation.All(group => OpsValueChecker.NoOPSCodeIsValid(group.OPS, Constants.OPSCodes.Operativ_TVE_EndoskopischList)))
        {
            return;
        }

        if (!xmlCase.Systemtherapie.Any(group => ValidSystemtherapieGroup(group)))
        {
            return;
        }

        AddNotUsable(caseOverview, diag, "Watch and Wait-Fälle bei Kolon-Diagnosen werden im Auditjahr 2027 nicht verwertet. Eine Aufnahme dieser Fälle in den Basisdaten ist ab Auditjahr 2028 geplant. Eine Korrektur ist nur bei einem Dokumentationsfehler notwendig.");
    }

    /// <summary>
    /// Regrowth path: needs Zertifizierung Item1 instead of Item0, a colon code, a dated operation
    /// that OpsValueChecker.ValidOperationGroup accepts for Operativ_TVEList, and Historie_WW
    /// exactly "J".
    /// </summary>
    private static void CheckRegrowthAfterWatchAndWaitColonCase(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        OncoBoxDarmPatientFallDiagnose diag = xmlCase.Diagnose;
        if (diag.Zertifizierung != OncoBoxDarmPatientFallDiagnoseZertifizierung.Item1)
        {
            return;
        }

        if (!diag.Tumormanifestation.Any(v => v == tumormanifestation_mehrfachtypWert.Item0))
        {
            return;
        }

        if (!IsColonDiagnosis(diag))
        {
            return;
        }

        if (!xmlCase.Operation.Any(group => ValidOperationGroup(group)))
        {
            return;
        }

        if (diag.Historie_WW != "J")
        {
            return;
        }

        AddNotUsable(caseOverview, diag, "Operierte Regrowth-Fälle nach Watch and Wait bei Kolon-Diagnosen werden im Auditjahr 2027 nicht verwertet. Eine Aufnahme dieser Fälle in den Basisdaten ist ab Auditjahr 2028 geplant. Eine Korrektur ist nur bei einem Dokumentationsfehler notwendig.");
    }

    /// <summary>
    /// Version must be exactly "10" or "11" and picks which single ICD field is checked; the other
    /// field is ignored even when filled. Codes are not trimmed before the comparison.
    /// </summary>
    private static bool IsColonDiagnosis(OncoBoxDarmPatientFallDiagnose diag)
    {
        if (diag.Version != "10" && diag.Version != "11")
        {
            return false;
        }

        if (diag.Version == "10")
        {
            return ColonIcd10Codes.Contains(diag.ICD_10);
        }

        return ColonIcd11Codes.Contains(diag.ICD_11);
    }

    private static bool ValidSystemtherapieGroup(OncoBoxDarmPatientFallSystemtherapie group)
    {
        if (group.Systemtherapie_Beginn.FromXmlDate() == null)
        {
            return false;
        }

        return group.Systemtherapie_Therapieart == "WA";
    }

    private static bool ValidOperationGroup(OncoBoxDarmPatientFallOperation group)
    {
        if (group.OP_Datum.FromXmlDate() == null)
        {
            return false;
        }

        return OpsValueChecker.ValidOperationGroup(group, Constants.OPSCodes.Operativ_TVEList, x => x.OPS);
    }

    /// <summary>
    /// XmlValues uses the enum's ToString text for Zertifizierung, followed by the trimmed ICD
    /// code.
    /// </summary>
    private static void AddNotUsable(CaseOverview caseOverview, OncoBoxDarmPatientFallDiagnose diag, string comment)
    {
        caseOverview.IsNotUsable = true;
        caseOverview.Problems.Add(new CaseProblem
        {
            ProblemType = ProblemType.NotUsable,
            FieldNames = "Zentrumsfall/Primärfall; Diagnoseschlüssel - Primärtumor/Lokalrezidiv",
            Comments = comment,
            XmlValues = $"{diag.Zertifizierung}; {DocumentedIcdCode(diag)}"
        });
    }

    /// <summary>
    /// Both callers reach this only after IsColonDiagnosis passed, so Version is "10" or "11" and
    /// the chosen code matched a list entry.
    /// </summary>
    private static string DocumentedIcdCode(OncoBoxDarmPatientFallDiagnose diag)
    {
        string code = diag.Version == "10" ? diag.ICD_10 : diag.ICD_11;
        return string.IsNullOrWhiteSpace(code) ? "leer" : code.Trim();
    }
}
