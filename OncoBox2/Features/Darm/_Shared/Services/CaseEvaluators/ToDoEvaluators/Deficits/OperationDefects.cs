/*
 * Flags missing or inconsistent operation documentation on a colorectal case by appending Deficit
 * entries to caseOverview.Problems. Evaluate first runs two checks over every operation, whatever
 * the case category, comparing OP_Datum against the OPS codes. It then calls five private checks
 * in a fixed order, and each of them returns at once unless IsOperatedCaseCategory accepts the
 * case. Findings for a single operation go through AddGroupDeficit, which tags the message with
 * the operation's 1-based position, while case-wide findings are added directly with no position.
 * Nothing is removed or deduplicated, so one operation can produce several entries.
 */
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Darm._Shared.Constants;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

public class OperationDefects : ICaseEvaluator
{
    /// <summary>
    /// CheckAnastomoticLeakage treats the tumour as colon only when the trimmed Diagnose.ICD_10
    /// equals one of these exactly; the comparison is ordinal, so a lowercase or unpunctuated code
    /// does not match.
    /// </summary>
    private static readonly string[] ColonIcd10Codes =
    {
        "C18.0","C18.1","C18.2","C18.3","C18.4","C18.5","C18.6","C18.7","C18.8","C18.9"
    };

    /// <summary>
    /// ICD-11 counterpart of the list above; a match in either list is enough for the colon branch.
    /// </summary>
    private static readonly string[] ColonIcd11Codes =
    {
        "XA6J68","2B81","XA3AL5","XA95L3","2B90.2","XA1PY9","XA2G13","2B90.3","2B90.Z"
    };

    public int Priority => 30;

    public void Evaluate(
        CaseOverview caseOverview,
        OncoBoxDarmPatientFall xmlCase)
    {
        var operations = xmlCase.Operation;

        // Only emptiness of OP_Datum is tested here, unlike the later checks, which require
        // FromXmlDate to produce a value; the OPS side is delegated to OpsValueChecker with
        // OPSCodes.AllList.
        var operationsWithOpsCodeButNoDate = operations.Where(op =>
            string.IsNullOrEmpty(op.OP_Datum) &&
            OpsValueChecker.ValidOperationGroup(op, OPSCodes.AllList, x => x.OPS));
        foreach (var op in operationsWithOpsCodeButNoDate)
        {
            // One entry per offending operation; XmlValues lists its OPS codes joined with "; ",
            // so codes X and Y give "leer; X; Y".
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Datum Operation; OPS-Code",
                Comments = "Es wurde ein oder mehrere OPS-Codes dokumentiert aber kein Operationsdatum hinterlegt.",
                XmlValues = "leer; " + string.Join("; ", op.OPS)
            });
        }

        // A date with an OPS array that is empty or holds only null or empty strings counts as
        // having no code; whitespace-only codes are not treated as empty here.
        var operationsWithDateButNoOpsCode = operations.Where(op =>
            !string.IsNullOrEmpty(op.OP_Datum) &&
            (op.OPS.Length == 0 ||
            op.OPS.All(code => string.IsNullOrEmpty(code))));
        foreach (var op in operationsWithDateButNoOpsCode)
        {
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Datum Operation; OPS-Code",
                Comments = "Es wurde ein Operationsdatum dokumentiert aber kein OPS-Code hinterlegt.",
                XmlValues = op.OP_Datum.AsFormattedDate() + "; leer"
            });
        }

        // Each of these returns early for categories other than ONV, ONN and RWW, so for any other
        // case only the two checks above can report.
        CheckOperatedCaseDetails(caseOverview, xmlCase);
        CheckLocalResidualStatus(caseOverview, xmlCase);
        CheckAnastomoticLeakage(caseOverview, xmlCase);
        CheckMesorectumQuality(caseOverview, xmlCase);
        CheckStomaMarking(caseOverview, xmlCase);
    }

    /// <summary>
    /// Plausibility checks for operated cases. Per-operation checks run only when the operation
    /// has a parseable date; the emergency/elective check also needs an OPS code from the Operativ_TVE list.
    /// </summary>
    private static void CheckOperatedCaseDetails(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        if (!IsOperatedCaseCategory(caseOverview))
        {
            return;
        }

        for (var i = 0; i < xmlCase.Operation.Length; i++)
        {
            var op = xmlCase.Operation[i];
            // Operations whose date FromXmlDate does not accept are skipped entirely, so none of
            // the four field checks below fire for them.
            if (!op.OP_Datum.FromXmlDate().HasValue)
            {
                continue;
            }

            var xmlDate = op.OP_Datum.AsFormattedDate();

            if (string.IsNullOrWhiteSpace(op.Notfall_Elektiv) &&
                OpsValueChecker.AnyOPSCodeIsValid(op.OPS, OPSCodes.Operativ_TVEList))
            {
                AddGroupDeficit(caseOverview, i,
                    "Datum Operation; Art des Eingriffs",
                    "Angabe Notfall- oder Elektiveingriff fehlt",
                    xmlDate + "; leer");
            }

            if (string.IsNullOrWhiteSpace(op.Anastomose_angelegt))
            {
                AddGroupDeficit(caseOverview, i,
                    "Datum Operation; Anastomose angelegt",
                    "Angabe, ob Anastomose angelegt wurde fehlt",
                    xmlDate + "; leer");
            }

            if (string.IsNullOrWhiteSpace(op.OP_mit_Stoma))
            {
                AddGroupDeficit(caseOverview, i,
                    "Datum Operation; Stomaanlage durchgeführt",
                    "Angabe, ob Operation mit Stomaanlage durchgeführt darf nicht fehlen",
                    xmlDate + "; leer");
            }

            // Null and an empty array both count as missing; an array that holds only blank
            // strings counts as present.
            if (op.OP_Komplikationen_Art == null || op.OP_Komplikationen_Art.Length == 0)
            {
                AddGroupDeficit(caseOverview, i,
                    "Datum Operation; OP-Komplikationen Art",
                    "Angabe, ob OP-Komplikationen aufgetreten sind, darf nicht fehlen",
                    xmlDate + "; leer");
            }
        }
    }

    /// <summary>
    /// Residual-status check: run if any operation has a parseable date, and skip if at least
    /// one histology group provides the value.
    /// </summary>
    private static void CheckLocalResidualStatus(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        if (!IsOperatedCaseCategory(caseOverview))
        {
            return;
        }

        // Residual status is required for the whole case: one dated operation is enough to require
        // it, and at most one entry is added however many operations exist.
        if (!xmlCase.Operation.Any(op => op.OP_Datum.FromXmlDate().HasValue))
        {
            return;
        }

        if (xmlCase.Histologie.Any(h => !string.IsNullOrWhiteSpace(h.Lokale_Beurteilung_Residualstatus)))
        {
            return;
        }

        caseOverview.Problems.Add(new CaseProblem
        {
            ProblemType = ProblemType.Deficit,
            FieldNames = "Datum Operation; Lokaler Residualstatus nach Abschluss der OP(s)",
            Comments = "Angabe zum Status Residualtumor (lokal) nach allen OPS darf nicht fehlen",
            XmlValues = "leer"
        });
    }

    /// <summary>
    /// Requires the leakage field that matches the tumour site on each dated operation whose
    /// Anastomose_angelegt is exactly "J".
    /// </summary>
    private static void CheckAnastomoticLeakage(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        if (!IsOperatedCaseCategory(caseOverview)) return;

        var primaryTumor = xmlCase.Diagnose;
        // Null codes become empty strings, so the list lookups and equality tests below never see
        // null.
        var icd10 = primaryTumor.ICD_10?.Trim() ?? "";
        var icd11 = primaryTumor.ICD_11?.Trim() ?? "";

        var isColon = ColonIcd10Codes.Contains(icd10) || ColonIcd11Codes.Contains(icd11);
        // Both flags can be true when the ICD-10 and ICD-11 codes point at different sites, for
        // example a colon ICD-10 code with ICD-11 XA4KU2; then both leakage fields are required.
        var isRectum = icd10 == "C20" || icd11 == "XA4KU2";

        if (!isColon && !isRectum) return;

        for (var i = 0; i < xmlCase.Operation.Length; i++)
        {
            var op = xmlCase.Operation[i];
            // The comparison with "J" is exact, so a lowercase or padded value skips the
            // operation.
            if (!op.OP_Datum.FromXmlDate().HasValue || op.Anastomose_angelegt != "J") continue;

            var xmlDate = op.OP_Datum.AsFormattedDate();

            if (isColon && string.IsNullOrWhiteSpace(op.Kolon_Anastomoseninsuffizienz))
            {
                AddGroupDeficit(caseOverview, i,
                    "Datum Operation; Anastomose angelegt; Kolon: Anastomoseninsuffizienz",
                    "Angabe, ob eine Insuffizienz nach einer Anastome aufgetreten ist, fehlt",
                    xmlDate + "; J; leer");
            }

            if (isRectum && string.IsNullOrWhiteSpace(op.Rektum_Anastomoseninsuffizienz))
            {
                AddGroupDeficit(caseOverview, i,
                    "Datum Operation; Anastomose angelegt; Rektum: Anastomoseninsuffizienz",
                    "Angabe, ob eine Insuffizienz nach einer Anastome aufgetreten ist, fehlt",
                    xmlDate + "; J; leer");
            }
        }
    }

    /// <summary>
    /// Rectum-only check, matched by trimmed ICD-10 C20 or ICD-11 XA4KU2; it adds at most one entry
    /// for the case.
    /// </summary>
    private static void CheckMesorectumQuality(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        if (!IsOperatedCaseCategory(caseOverview)) return;

        var primaryTumor = xmlCase.Diagnose;
        if (primaryTumor.ICD_10?.Trim() != "C20" && primaryTumor.ICD_11?.Trim() != "XA4KU2") return;

        if (!xmlCase.Operation.Any(op => op.OP_Datum.FromXmlDate().HasValue)) return;
        // All over an empty Histologie array returns true, so a rectal case with a dated operation
        // and no histology group at all is reported.
        if (xmlCase.Histologie.All(h => string.IsNullOrWhiteSpace(h.Rektum_Qualitaet_TME)))
        {
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Datum Operation; Rektum: Qualität des TME-Präparats",
                Comments = "Angabe zur Güte des Mesorektums fehlt",
                XmlValues = "leer"
            });
        }
    }

    /// <summary>
    /// Requires Anzeichnung_Stomaposition on each dated operation that has an OperativList OPS code
    /// and an OP_mit_Stoma of exactly "P" or "D".
    /// </summary>
    private static void CheckStomaMarking(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        if (!IsOperatedCaseCategory(caseOverview)) return;

        for (var i = 0; i < xmlCase.Operation.Length; i++)
        {
            var op = xmlCase.Operation[i];

            if (!op.OP_Datum.FromXmlDate().HasValue) continue;
            if (!OpsValueChecker.AnyOPSCodeIsValid(op.OPS, OPSCodes.OperativList)) continue;
            // The comparison is exact, so any other value, including null or padded text, skips
            // the operation.
            if (op.OP_mit_Stoma != "P" &&
                op.OP_mit_Stoma != "D") continue;

            if (string.IsNullOrWhiteSpace(op.Anzeichnung_Stomaposition))
            {
                // XmlValues echoes the stoma value, so a "P" operation reads "<date>; P; leer".
                AddGroupDeficit(caseOverview, i,
                    "Datum Operation; Stomaanlage durchgeführt; Präoperative Anzeichnung der Stomaposition",
                    "Nach Operation mit Stomaanlage ist anzugeben, ob präoperativ das Stoma angezeichnet wurde.",
                    op.OP_Datum.AsFormattedDate() + "; " + op.OP_mit_Stoma + "; leer");
            }
        }
    }

    /// <summary>
    /// The operated cases (ONV, ONN, RWW) are the only categories that get the operation
    /// checks.
    /// </summary>
    private static bool IsOperatedCaseCategory(CaseOverview caseOverview)
    {
        return caseOverview.CaseCategory switch
        {
            DarmCaseCategory.ONV or
            DarmCaseCategory.ONN or
            DarmCaseCategory.RWW => true,
            _ => false
        };
    }

    /// <summary>
    /// Shared by the per-operation checks; the appended index is the 0-based loop position plus
    /// one, so the third entry of xmlCase.Operation is tagged "(3)".
    /// </summary>
    private static void AddGroupDeficit(CaseOverview caseOverview, int groupIndex,
        string fieldNames, string comment, string xmlValues)
    {
        caseOverview.Problems.Add(new CaseProblem
        {
            ProblemType = ProblemType.Deficit,
            FieldNames = fieldNames,
            Comments = $"{comment} ({groupIndex + 1})",
            XmlValues = xmlValues
        });
    }
}
