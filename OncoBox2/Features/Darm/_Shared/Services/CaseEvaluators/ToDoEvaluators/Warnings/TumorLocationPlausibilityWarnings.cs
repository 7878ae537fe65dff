/*
 * Adds site-plausibility warnings for colon or rectum cases. It derives colon or rectum from the
 * exact trimmed ICD-10 or ICD-11 code, independently of the overview flags. Colon codes trigger a
 * search for rectal OPS codes among dated operations, and rectum codes trigger a search for
 * colonic OPS codes plus a check on the mesorectal fascia distance. If ICD-10 and ICD-11 point to
 * different sites, both branches can run.
 */
using System.Collections.Generic;
using System.Linq;
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Xml.Darm;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.Util;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.ToDoEvaluators.Warnings;

/// <summary>
/// OBSS-191
/// </summary>
public class TumorLocationPlausibilityWarnings : ICaseEvaluator
{
    private const int MesorektaleFasziaUnplausibleDistance = 50;
    private static readonly string[] ColonIcd10Codes = ["C18.0", "C18.1", "C18.2", "C18.3", "C18.4", "C18.5", "C18.6", "C18.7", "C18.8", "C18.9"];
    private static readonly string[] ColonIcd11Codes = ["XA6J68", "2B81", "XA3AL5", "XA95L3", "2B90.2", "XA1PY9", "XA2G13", "2B90.3", "2B90.Z"];
    public int Priority => 30;

    public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        // Only colon or rectum cases (set by TumorLocationEvaluator, which runs first) are checked;
        // every other case gets no site warnings.
        if (!(caseOverview.IsKolon || caseOverview.IsRektum))
        {
            return;
        }

        var diagnose = xmlCase.Diagnose;
        var icd10 = diagnose.ICD_10?.Trim() ?? "";
        var icd11 = diagnose.ICD_11?.Trim() ?? "";

        // A code outside these lists, such as a subcode not written out here, sets neither flag,
        // and no OPS check runs for it.
        var isColon = ColonIcd10Codes.Contains(icd10) || ColonIcd11Codes.Contains(icd11);
        var isRectum = icd10 == "C20" || icd11 == "XA4KU2";
        
        var colonImplausibleCodes = new List<string> { "5-482.", "5-484", "5-485" };
        var rectumImplausibleCodes = new List<string> { "5-455.", "5-456" };

        if (isColon)
        {
            CheckOpsCodes(caseOverview, xmlCase, colonImplausibleCodes, 
                "OPS-Codes mit 5-482.*, 5-484* oder 5-485* (Operationen am Rektum) bei Kolonfällen unplausibel.");
        }

        // The mesorectal fascia check runs only for rectum codes, after the OPS check.
        if (!isRectum) return;
        
        CheckOpsCodes(caseOverview, xmlCase, rectumImplausibleCodes, 
            "OPS-Codes mit 5-455.* oder 5-456* (Operationen am Kolon) bei Rektumfällen unplausibel.");
        CheckMesorectalFasciaDistance(caseOverview, diagnose);
    }
    
    private static void CheckOpsCodes(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase,
        List<string> implausibleCodes, string comment)
    {
        for (var i = 0; i < xmlCase.Operation.Length; i++)
        {
            var op = xmlCase.Operation[i];

            // Operations whose date yields no value are skipped. Whether a code matches is decided
            // entirely by OpsValueChecker.AnyOPSCodeIsValid against the given list.
            if (!op.OP_Datum.FromXmlDate().HasValue) continue;
            if (!OpsValueChecker.AnyOPSCodeIsValid(op.OPS, implausibleCodes)) continue;
            
            var entryIndex = i + 1;
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Warning,
                FieldNames = "Diagnoseschlüssel - Primärtumor/Lokalrezidiv; Datum Operation; OPS-Code",
                Comments = $"{comment} ({entryIndex})",
                XmlValues = $"{IcdXmlValue(xmlCase.Diagnose)}; {op.OP_Datum.AsFormattedDate()}; {string.Join("; ", op.OPS)}"
            });
        }
    }
    
    private static void CheckMesorectalFasciaDistance(CaseOverview caseOverview, OncoBoxDarmPatientFallDiagnose diagnose)
    {
        // A value that TryGetNumber cannot read adds no warning.
        var ok = StringUtilities.TryGetNumber(diagnose.Mesorektale_Faszie, out var distance);
        if (!ok)
        {
            return;
        }
        
        // Exactly 50 mm passes, and any larger distance produces one warning.
        if (distance <= MesorektaleFasziaUnplausibleDistance) return;
        
        caseOverview.Problems.Add(new CaseProblem
        {
            ProblemType = ProblemType.Warning,
            FieldNames = "Diagnoseschlüssel - Primärtumor/Lokalrezidiv; Rektum: Abstand mesorektale Faszie",
            Comments = $"Ein Abstand von > {MesorektaleFasziaUnplausibleDistance} mm ist unplausibel.",
            XmlValues = IcdXmlValue(diagnose) + "; " + diagnose.Mesorektale_Faszie.Trim()
        });
    }
    
    /// <summary>
    /// Prefers ICD-10 and falls back to ICD-11, otherwise returns "leer". For example, an empty
    /// ICD_10 and an ICD_11 of " 2B81 " give "2B81".
    /// </summary>
    private static string IcdXmlValue(OncoBoxDarmPatientFallDiagnose diagnose) =>
        !string.IsNullOrWhiteSpace(diagnose.ICD_10)
            ? diagnose.ICD_10.Trim()
            : !string.IsNullOrWhiteSpace(diagnose.ICD_11)
                ? diagnose.ICD_11.Trim()
                : "leer";
}
