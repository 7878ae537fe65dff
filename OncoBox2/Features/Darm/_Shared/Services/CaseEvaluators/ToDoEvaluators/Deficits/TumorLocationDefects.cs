/*
 * Reports Deficit problems where a diagnosis's ICD code, its rectal localisation and its rectal
 * distance (Rektum_Abstand_Anokutanlinie) contradict one another. Evaluate runs only for diagnoses
 * whose Zertifizierung is Item1 and then calls six static checks. Each check returns early when
 * its preconditions fail, and otherwise appends one problem to the case overview. Shared helpers
 * classify the ICD-10 and ICD-11 codes as colon-or-blank or rectum, and pick the ICD text shown in
 * the problem.
 */
using System;
using System.Linq;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.Util;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

public class TumorLocationDefects : ICaseEvaluator
{
    public int Priority => 0;
    /// <summary>
    /// Codes are matched as exact, case-sensitive trimmed strings. A bare "C18" without a subcode
    /// is not listed, so it counts as neither colon nor rectum and skips both distance checks.
    /// </summary>
    private static readonly string[] ColonIcd10Codes =
    [
        "C18.0", "C18.1", "C18.2", "C18.3", "C18.4",
        "C18.5", "C18.6", "C18.7", "C18.8", "C18.9"
    ];

    /// <summary>
    /// ICD-11 counterpart, used the same way by IsColonOrEmptyByIcd.
    /// </summary>
    private static readonly string[] ColonIcd11Codes =
    [
        "XA6J68", "2B81", "XA3AL5", "XA95L3", "2B90.2",
        "XA1PY9", "XA2G13", "2B90.3", "2B90.Z"
    ];

    /// <summary>
    /// The checks are independent, so one case can get several deficits. For example, a C20 case
    /// with distance 17 and blank localisation gets both the distance mismatch and the
    /// missing-localisation deficit. The three third checks return early on the blank localisation.
    /// </summary>
    public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        var d = xmlCase.Diagnose;
        
        // 1. ICD Checks
        if (d.Zertifizierung == OncoBoxDarmPatientFallDiagnoseZertifizierung.Item1)
        {
            // This check and the next exclude each other. A C20 ICD-10 or XA4KU2 ICD-11 code makes
            // the colon-or-blank test fail, so at most one of them reports.
            CheckColonIcdWithRectalDistance(caseOverview, d);
            CheckRectalIcdWithColonDistance(caseOverview, d);
            CheckRectumLocalisationMissing(caseOverview, d);
            
            // 2. Location Logic
            CheckUpperThirdLocalisation(caseOverview, d);
            CheckMiddleThirdLocalisation(caseOverview, d);
            CheckLowerThirdLocalisation(caseOverview, d);
        }
    }

    private static void CheckColonIcdWithRectalDistance(CaseOverview caseOverview, OncoBoxDarmPatientFallDiagnose diagnose)
    {
        if (!IsColonOrEmptyByIcd(diagnose))
        {
            return;
        }
        
        // If the distance can't be read as a number, no deficit is raised.
        if (!StringUtilities.TryGetNumber(diagnose.Rektum_Abstand_Anokutanlinie, out decimal dist))
        {
            return;
        }

        // A colon or uncoded case is reported at 16 or less. For example, C18.7 with a blank
        // ICD-11 and distance 10 is flagged, while 16.5 passes.
        if (dist > 16)
        {
            return;
        }

        var icdVal = IcdXmlValue(diagnose);
        // The trimmed text as entered is shown, not the parsed decimal.
        var distVal = diagnose.Rektum_Abstand_Anokutanlinie?.Trim() ?? "";

        caseOverview.Problems.Add(new CaseProblem
        {
            ProblemType = ProblemType.Deficit,
            FieldNames = "Diagnoseschlüssel - Primärtumor/Lokalrezidiv; Rektum: Abstand des Tumorunterrandes zur Anokutanlinie",
            Comments =
                "Lokalisation gemäß Diagnoseschlüssel ICD stimmt nicht mit dem Abstand zur Anokutanlinie überein",
            XmlValues = $"{icdVal}; {distVal}"
        });
    }
    
    private static void CheckRectalIcdWithColonDistance(CaseOverview caseOverview, OncoBoxDarmPatientFallDiagnose diagnose)
    {
        if (!IsRectumByIcd(diagnose))
        {
            return;
        }
        
        if (!StringUtilities.TryGetNumber(diagnose.Rektum_Abstand_Anokutanlinie, out decimal dist))
        {
            return;
        }

        // This mirrors the colon rule: a rectal code is reported only above 16. For example, C20
        // with 17 gives "C20; 17".
        if (dist <= 16)
        {
            return;
        }

        var icdVal = IcdXmlValue(diagnose);
        var distVal = diagnose.Rektum_Abstand_Anokutanlinie?.Trim() ?? "";

        caseOverview.Problems.Add(new CaseProblem
        {
            ProblemType = ProblemType.Deficit,
            FieldNames = "Diagnoseschlüssel - Primärtumor/Lokalrezidiv; Rektum: Abstand des Tumorunterrandes zur Anokutanlinie",
            Comments =
                "Lokalisation gemäß Diagnoseschlüssel ICD stimmt nicht mit dem Abstand zur Anokutanlinie überein",
            XmlValues = $"{icdVal}; {distVal}"
        });
    }
    
    private static void CheckRectumLocalisationMissing(CaseOverview caseOverview, OncoBoxDarmPatientFallDiagnose diagnose)
    {
        if (!IsRectumByIcd(diagnose))
        {
            return;
        }
        
        // Blank or whitespace-only localisation counts as missing. The distance is not needed
        // here, so this check runs even when the distance can't be parsed.
        if (!string.IsNullOrWhiteSpace(diagnose.Rektum_Lokalisation))
        {
            return;
        }

        var icdVal = IcdXmlValue(diagnose);

        caseOverview.Problems.Add(new CaseProblem
        {
            ProblemType = ProblemType.Deficit,
            FieldNames = "Diagnoseschlüssel - Primärtumor/Lokalrezidiv; Rektum: Tumorlokalisation",
            Comments = "Angabe zur Tumorlokalisation im Rektum fehlt",
            XmlValues = $"{icdVal}; leer"
        });
    }

    private static void CheckUpperThirdLocalisation(CaseOverview caseOverview, OncoBoxDarmPatientFallDiagnose diagnose)
    {
        if (!IsRectumByIcd(diagnose))
        {
            return;
        }

        string locVal = diagnose.Rektum_Lokalisation?.Trim() ?? "";
        if (string.IsNullOrWhiteSpace(locVal))
        {
            return;
        }
        
        if (!StringUtilities.TryGetNumber(diagnose.Rektum_Abstand_Anokutanlinie, out decimal dist))
        {
            return;
        }

        // Check: Dist 12..16 
        if (dist < 12 || dist > 16)
        {
            return;
        }
        
        // Within 12 to 16, only localisation "1" is accepted, so "2" or "3" is reported. Any other
        // non-blank value passes silently. A distance of exactly 12 falls here and not in the
        // middle range.
        if (locVal == "2" || locVal == "3")
        {
            var distVal = diagnose.Rektum_Abstand_Anokutanlinie?.Trim() ?? "";
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Rektum: Abstand des Tumorunterrandes zur Anokutanlinie; Rektum: Tumorlokalisation",
                Comments = "Angabe zur Tumorlokalisation im Rektum stimmt nicht mit dem Abstand zur Anokutanlinie überein",
                XmlValues = $"{distVal}; {locVal}"
            });
        }
    }
    
    private static void CheckMiddleThirdLocalisation(CaseOverview caseOverview, OncoBoxDarmPatientFallDiagnose diagnose)
    {
        if (!IsRectumByIcd(diagnose))
        {
            return;
        }

        string locVal = diagnose.Rektum_Lokalisation?.Trim() ?? "";
        if (string.IsNullOrWhiteSpace(locVal))
        {
            return;
        }
        
        if (!StringUtilities.TryGetNumber(diagnose.Rektum_Abstand_Anokutanlinie, out decimal dist))
        {
            return;
        }

        // Middle Third (6cm up to less than 12cm)
        if (dist < 6 || dist >= 12)
        {
            return;
        }

        // From 6 up to but not including 12, only "2" is accepted, so "1" or "3" is reported. For
        // example, distance 8 with "3" yields "8; 3".
        if (locVal == "1" || locVal == "3")
        {
            var distVal = diagnose.Rektum_Abstand_Anokutanlinie?.Trim() ?? "";
             caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Rektum: Abstand des Tumorunterrandes zur Anokutanlinie; Rektum: Tumorlokalisation",
                Comments = "Angabe zur Tumorlokalisation im Rektum stimmt nicht mit dem Abstand zur Anokutanlinie überein",
                XmlValues = $"{distVal}; {locVal}"
            });
        }
    }

    private static void CheckLowerThirdLocalisation(CaseOverview caseOverview, OncoBoxDarmPatientFallDiagnose diagnose)
    {
        if (!IsRectumByIcd(diagnose))
        {
            return;
        }

        string locVal = diagnose.Rektum_Lokalisation?.Trim() ?? "";
        if (string.IsNullOrWhiteSpace(locVal))
        {
            return;
        }
        
        if (!StringUtilities.TryGetNumber(diagnose.Rektum_Abstand_Anokutanlinie, out decimal dist))
        {
            return;
        }

        // Lower Third (0cm up to less than 6cm)
        if (dist < 0 || dist >= 6)
        {
            return;
        }

        // From 0 up to but not including 6, only "3" is accepted. Negative distances and those
        // above 16 fall in none of the three ranges.
        if (locVal == "1" || locVal == "2")
        {
            var distVal = diagnose.Rektum_Abstand_Anokutanlinie?.Trim() ?? "";
             caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Rektum: Abstand des Tumorunterrandes zur Anokutanlinie; Rektum: Tumorlokalisation",
                Comments = "Angabe zur Tumorlokalisation im Rektum stimmt nicht mit dem Abstand zur Anokutanlinie überein",
                XmlValues = $"{distVal}; {locVal}"
            });
        }
    }

    // Helpers
    private static bool IsColonOrEmptyByIcd(OncoBoxDarmPatientFallDiagnose diagnose)
    {
        // Both codes must be blank or colon codes. A blank pair also counts, so a case with no ICD
        // at all still goes through the colon distance check and shows "leer" as its ICD.
        var icd10 = diagnose.ICD_10?.Trim() ?? "";
        var icd11 = diagnose.ICD_11?.Trim() ?? "";
        
        bool icd10Ok = string.IsNullOrWhiteSpace(icd10) || ColonIcd10Codes.Contains(icd10);
        bool icd11Ok = string.IsNullOrWhiteSpace(icd11) || ColonIcd11Codes.Contains(icd11);
        
        return icd10Ok && icd11Ok;
    }

    private static bool IsRectumByIcd(OncoBoxDarmPatientFallDiagnose diagnose)
    {
        var icd10 = diagnose.ICD_10?.Trim() ?? "";
        var icd11 = diagnose.ICD_11?.Trim() ?? "";
        
        // Either code alone is enough, so C20 with a blank or different ICD-11 still counts as
        // rectum.
        return icd10 == "C20" || icd11 == "XA4KU2";
    }

    private static string IcdXmlValue(OncoBoxDarmPatientFallDiagnose diagnose)
    {
        // ICD-10 is preferred when both are filled; "leer" appears only when both are blank.
        if (!string.IsNullOrWhiteSpace(diagnose.ICD_10)) return diagnose.ICD_10.Trim();
        if (!string.IsNullOrWhiteSpace(diagnose.ICD_11)) return diagnose.ICD_11.Trim();
        return "leer";
    }
}
