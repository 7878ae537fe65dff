/*
 * Checks the diagnosis block for missing or contradictory entries: an empty multiple-diagnosis
 * field, missing pretherapeutic imaging for rectal primary cases, regional lymph node
 * manifestation despite negative N stages, and documented distant metastases despite M0 before and
 * after surgery. Evaluate passes the single diagnosis block to four independent checks, each of
 * which may add one deficit to caseOverview.Problems. The small helpers at the end trim values and
 * substitute "leer" for empty ones when building the reported XML values.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

/// <summary>
/// Prüft, ob in einem Diagnose-Block die wichtigsten Angaben gemacht worden sind.
/// </summary>
public class DiagnosisDefects : ICaseEvaluator
{
    public int Priority => 0;
    public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        OncoBoxDarmPatientFallDiagnose diagnose = xmlCase.Diagnose;

        CheckMultipleDiagnosis(caseOverview, diagnose);
        CheckPretherapeuticImaging(caseOverview, diagnose);
        CheckLymphNodeManifestation(caseOverview, diagnose);
        CheckMetastasisWithoutM1(caseOverview, xmlCase, diagnose);
    }

    private static void CheckMultipleDiagnosis(CaseOverview caseOverview, OncoBoxDarmPatientFallDiagnose diagnose)
    {
        // Any non-blank value is accepted; only an empty field is reported.
        if (!string.IsNullOrWhiteSpace(diagnose.Mehrfachdiagnose))
        {
            return;
        }

        caseOverview.Problems.Add(
            new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Mehrfachdiagnose - synchrone Primärtumore",
                Comments = "Angabe, ob synchron ein weiteres invasives Karzinom behandelt wurde oder nicht, darf nicht fehlen",
                XmlValues = "leer"
            }
        );
    }

    private static void CheckPretherapeuticImaging(CaseOverview caseOverview, OncoBoxDarmPatientFallDiagnose diagnose)
    {
        // A case counts as rectum when the trimmed ICD-10 code is C20 or the trimmed ICD-11 code
        // is XA4KU2; either code alone is enough.
        bool IsRectumByIcd(OncoBoxDarmPatientFallDiagnose d)
        {
            return d.ICD_10?.Trim() == "C20" ||
                   d.ICD_11?.Trim() == "XA4KU2";
        }

        // Prefers ICD-10 over ICD-11 and falls back to "leer" when both are blank.
        string IcdXmlValue(OncoBoxDarmPatientFallDiagnose d)
        {
            if (!string.IsNullOrWhiteSpace(d.ICD_10))
            {
                return d.ICD_10.Trim();
            }

            if (!string.IsNullOrWhiteSpace(d.ICD_11))
            {
                return d.ICD_11.Trim();
            }

            return "leer";
        }

        // This and the other Zertifizierung checks run only for cases whose Zertifizierung is
        // 0 (primary case).
        if (diagnose.Zertifizierung != OncoBoxDarmPatientFallDiagnoseZertifizierung.Item0)
        {
            return;
        }

        if (!IsRectumByIcd(diagnose))
        {
            return;
        }

        // Any non-blank imaging value satisfies the check.
        if (!string.IsNullOrWhiteSpace(diagnose.praeth_Bildgebung))
        {
            return;
        }

        caseOverview.Problems.Add(new CaseProblem
        {
            ProblemType = ProblemType.Deficit,
            FieldNames = "Diagnoseschlüssel - Primärtumor/Lokalrezidiv; Präth. Bildgebung",
            Comments = "Bei Primärfällen Rektum ist anzugeben, ob ein Dünnschicht-CT des Beckens durchgeführt wurde.",
            XmlValues = $"{IcdXmlValue(diagnose)}; leer"
        });
    }

    private static void CheckLymphNodeManifestation(CaseOverview caseOverview, OncoBoxDarmPatientFallDiagnose diagnose)
    {
        if (diagnose.Zertifizierung != OncoBoxDarmPatientFallDiagnoseZertifizierung.Item0)
        {
            return;
        }

        // Lymph node involvement is only implausible when documented as manifestation 1 (regional lymph nodes) while
        // both N stages are negative or unknown.
        if (diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.Item1) == false)
        {
            return;
        }

        // Both stages must be blank, NX or N0 for the deficit; for example, Praeth_N N0 with an
        // empty Postop_N is reported, while Postop_N N1 ends the check.
        if (!IsNodeNegativeOrEmpty(diagnose.Praeth_N, "NX", "N0"))
        {
            return;
        }

        if (!IsNodeNegativeOrEmpty(diagnose.Postop_N, "NX", "N0"))
        {
            return;
        }

        caseOverview.Problems.Add(
            new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Tumormanifestation; Präth. N; Postop. N",
                Comments = "Angabe Befall Reg. Lymphknoten bei praeN0 und post N0 nicht plausibel",
                XmlValues = $"{tumormanifestation_mehrfachtypWert.Item1.XmlEnumToString()}; {AsXmlValue(diagnose.Praeth_N)}; {AsXmlValue(diagnose.Postop_N)}"
            }
        );
    }

    private static void CheckMetastasisWithoutM1(
        CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase, OncoBoxDarmPatientFallDiagnose diagnose
    )
    {
        // Only cases staged M0 both pretherapeutically and postoperatively are checked; a blank or
        // any other M value ends the check.
        if (diagnose.Praeth_M?.Trim() != "M0")
        {
            return;
        }

        if (diagnose.Postop_M?.Trim() != "M0")
        {
            return;
        }

        // Picks the first distant metastasis whose localisation is one of the listed values and
        // whose diagnosis date yields a date, so at most one deficit is added however many
        // metastases qualify.
        OncoBoxDarmPatientFallFernmetastase? metastasis = xmlCase.Fernmetastase.FirstOrDefault(fm =>
            IsIn(
                fm.Fernmetastase_Lokalisation,
                OncoBox2.Xml.Darm.Fields.Patient.Fall.Fernmetastase.Fernmetastase_Lokalisation.Fernmetastase_Lokalisation_values.All
            ) &&
            fm.Fernmetastase_Diagnosedatum.FromXmlDate().HasValue
        );

        if (metastasis == null)
        {
            return;
        }

        // The reported localisation and date come from that first matching entry only.
        caseOverview.Problems.Add(new CaseProblem
        {
            ProblemType = ProblemType.Deficit,
            FieldNames = "Präth. M; Postop. M; Lokalisation Fernmetastase; Diagnosedatum Fernmetastase",
            Comments = "Metastasen ohne praeM1 bzw. postM1 unplausibel.",
            XmlValues =
                $"M0; M0; {metastasis.Fernmetastase_Lokalisation.Trim()}; {metastasis.Fernmetastase_Diagnosedatum.AsFormattedDate()}"
        });
    }

    /// <summary>
    /// Compares the trimmed value against the list, so surrounding whitespace in the XML does not
    /// prevent a match; blank values never match.
    /// </summary>
    private static bool IsIn(string value, string[] allowedValues)
    {
        return !string.IsNullOrWhiteSpace(value) && allowedValues.Contains(value.Trim());
    }

    /// <summary>
    /// Treats null, blank and the two given codes (NX and N0 at both call sites) as node-negative
    /// or unknown.
    /// </summary>
    private static bool IsNodeNegativeOrEmpty(string value, string nxValue, string n0Value)
    {
        var trimmedValue = value?.Trim() ?? "";
        return string.IsNullOrWhiteSpace(trimmedValue) ||
               trimmedValue == nxValue ||
               trimmedValue == n0Value;
    }

    /// <summary>
    /// Trims a filled value for display and writes "leer" for null or blank ones.
    /// </summary>
    private static string AsXmlValue(string value)
    {
        if (!string.IsNullOrWhiteSpace(value))
        {
            return value.Trim();
        }

        return "leer";
    }
}
