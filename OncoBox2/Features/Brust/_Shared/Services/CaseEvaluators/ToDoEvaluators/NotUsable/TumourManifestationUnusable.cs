/*
 * Marks a breast case as not usable when core diagnosis data are missing: the ICD code, the
 * diagnosis date, distant-metastasis details, or a complete pre-therapy or post-op TNM for
 * operated primary cases. Evaluate runs six independent checks in a fixed order against the same
 * Diagnose object. Each failed check sets IsNotUsable and appends its own NotUsable CaseProblem,
 * so one case can collect several problems. Nothing here resets the flag to false.
 */
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Brust._Shared.Constants;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.ToDoEvaluators.NotUsable;

public class TumourManifestationUnusable : ICaseEvaluator
{
    public int Priority => 30;

    public void Evaluate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
    {
        // The diagnose object is read once and shared by all checks.
        OncoBoxBrustPatientFallDiagnose diagnose = xmlCase.Diagnose;

        CheckICDCodeMissing(caseOverview, xmlCase, diagnose);

        // Specification 2020-09-28 row 18
        CheckFromSpecRow18(caseOverview, diagnose);

        CheckThereIsAtLeastOneDistantMetastasis(caseOverview, xmlCase, diagnose);

        // Specification 2020-09-28 row 24
        CheckFromSpecRow24(caseOverview, xmlCase, diagnose);

        // Specification 2020-09-28 row 28
        CheckFromSpecRow28(caseOverview, xmlCase, diagnose);

        // Specification 2020-09-28 row 44
        CheckFromSpecRow44Brust(caseOverview, xmlCase, diagnose);

        // Specification 2020-09-28 row 62
        CheckFromSpecRow62Brust(caseOverview, xmlCase, diagnose);
    }

    /// <summary>
    /// Reports a missing ICD code only for PL cases where Version, ICD_10 and ICD_11 are all empty.
    /// </summary>
    private static void CheckICDCodeMissing(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase,
        OncoBoxBrustPatientFallDiagnose diagnose)
    {
        // PL is the primary tumour or local recurrence, as in the reported value.
        var isPrimaryOrLocalRecurrence = diagnose.Tumormanifestation.Any(x =>
            x == tumormanifestation_mehrfachtypWert.PL);

        // Null, empty and whitespace-only strings all count as empty.
        bool IsICDEmpty(string? val) => string.IsNullOrWhiteSpace(val);

        // Version is part of the condition, so a case with only a version filled in is not
        // reported.
        if (isPrimaryOrLocalRecurrence
            && IsICDEmpty(diagnose.Version)
            && IsICDEmpty(diagnose.ICD_10)
            && IsICDEmpty(diagnose.ICD_11))
        {
            caseOverview.IsNotUsable = true;
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.NotUsable,
                FieldNames = "Tumormanifestation; ICD-10; ICD-11",
                Comments = "Es fehlt der ICD-Code.",
                XmlValues = "PL; leer"
            });
        }
    }

    private static void CheckFromSpecRow18(CaseOverview caseOverview, OncoBoxBrustPatientFallDiagnose diagnose)
    {
        if (diagnose.Tumormanifestation
            .Any(x => x == tumormanifestation_mehrfachtypWert.PL))
        {
            var diagnosedatum = diagnose.Diagnosedatum.FromXmlDate();

            // The problem is raised when FromXmlDate yields no value, whether the field is blank
            // or could not be converted.
            if (!diagnosedatum.HasValue)
            {
                caseOverview.IsNotUsable = true;
                caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.NotUsable,
                    FieldNames = "Tumormanifestation; Diagnosedatum",
                    Comments = "Das Diagnosedatum des Primärtumors/Lokalrezidivs ist leer.",
                    XmlValues = "PL; leer"
                });
            }
        }
    }

    private static void CheckThereIsAtLeastOneDistantMetastasis(CaseOverview caseOverview,
        OncoBoxBrustPatientFall xmlCase, OncoBoxBrustPatientFallDiagnose diagnose)
    {
        // Specification 2020-09-28 row 22
        if (diagnose.Tumormanifestation
            .Any(x => x == tumormanifestation_mehrfachtypWert.FM))
        {
            // An entry counts as blank when its location is null or trims to nothing and its date
            // yields no value. All() is true on an empty list, so FM with no metastasis entries
            // also triggers this check.
            if (xmlCase.Fernmetastase
                .All(fm =>
                    fm.Fernmetastase_Lokalisation?.Trim().Any() != true
                    && !fm.Fernmetastase_Diagnosedatum.FromXmlDate().HasValue))
            {
                caseOverview.IsNotUsable = true;
                caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.NotUsable,
                    FieldNames =
                        "Tumormanifestation; Lokalisation Fernmetastase; Diagnosedatum Fernmetastase",
                    Comments =
                        "Es liegt mind. eine Fernmetastasen vor, jedoch fehlt die Angabe der Lokalisation und das Diagnosedatum der Fernmetastase(n).",
                    XmlValues = "FM; leer; leer"
                });
            }
        }
    }

    private static void CheckFromSpecRow24(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase,
        OncoBoxBrustPatientFallDiagnose diagnose)
    {
        if (diagnose.Tumormanifestation
            .Any(x => x == tumormanifestation_mehrfachtypWert.FM))
        {
            // This check fires when every entry has a location but no date. Because it uses All(),
            // a mix of dated and undated entries is not reported. With an empty metastasis list
            // this check fires too, alongside the other two.
            if (xmlCase.Fernmetastase
                .All(fm =>
                    fm.Fernmetastase_Lokalisation?.Trim().Any() == true
                    && !fm.Fernmetastase_Diagnosedatum.FromXmlDate().HasValue))
            {
                caseOverview.IsNotUsable = true;
                caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.NotUsable,
                    FieldNames = "Tumormanifestation; Diagnosedatum Fernmetastase",
                    Comments = "Es fehlt das Diagnosedatum bei allen dokumentierten Fernmetastasen.",
                    XmlValues = "FM; leer"
                });
            }
        }
    }

    private static void CheckFromSpecRow28(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase,
        OncoBoxBrustPatientFallDiagnose diagnose)
    {
        if (diagnose.Tumormanifestation
            .Any(x => x == tumormanifestation_mehrfachtypWert.FM))
        {
            // This is the mirror of the previous check: every entry has a date but no location.
            // Entries missing both fields make All() false here; they are covered by the
            // blank-entry check instead.
            if (xmlCase.Fernmetastase
                .All(fm => fm.Fernmetastase_Lokalisation?.Trim().Any() != true
                           && fm.Fernmetastase_Diagnosedatum.FromXmlDate().HasValue))
            {
                caseOverview.IsNotUsable = true;
                caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.NotUsable,
                    FieldNames = "Tumormanifestation; Lokalisation Fernmetastase",
                    Comments = "Es fehlt die Lokalisation bei allen dokumentierten Fernmetastasen.",
                    XmlValues = "FM; leer"
                });
            }
        }
    }

    private static void CheckFromSpecRow44Brust(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase,
        OncoBoxBrustPatientFallDiagnose diagnose)
    {
        // Item0 is compared as it stands; the same test is repeated in the row 62 check.
        var isNoCertificationTumour = diagnose.Zertifizierung == OncoBoxBrustPatientFallDiagnoseZertifizierung.Item0;

        var isPrimaryTumour = diagnose.Tumormanifestation
            .Any(x => x == tumormanifestation_mehrfachtypWert.PL);

        // An operation counts only when it has a non-empty date and at least one OPS code that
        // OpsValueChecker accepts against OPSCodes.XListAll.
        var hasOperation = xmlCase.Operation.Any(op =>
            !string.IsNullOrEmpty(op.OP_Datum)
            && OpsValueChecker.AnyOPSCodeIsValid(op.OPS, OPSCodes.XListAll));

        // These therapy flags need both a non-empty start and a Stellung_OP of exactly "N"; the
        // comparison is case-sensitive.
        var hasRadiotherapyWithoutStellungOP = xmlCase.Strahlentherapie.Any(s =>
            !string.IsNullOrEmpty(s.Strahlentherapie_Beginn) && s.Strahlentherapie_Stellung_OP == "N");

        var hasSystemictherapyWithoutStellungOP = xmlCase.Systemtherapie.Any(s =>
            !string.IsNullOrEmpty(s.Systemtherapie_Beginn) && s.Systemtherapie_Stellung_OP == "N");

        // This is true when any of T, N or M is null or empty. IsNullOrEmpty is used, so
        // whitespace-only values count as present.
        var preTherapyTNM = string.IsNullOrEmpty(xmlCase.Diagnose.Praeth_T)
                            || string.IsNullOrEmpty(xmlCase.Diagnose.Praeth_N)
                            || string.IsNullOrEmpty(xmlCase.Diagnose.Praeth_M);

        // zertifiziert
        // Primärtumor
        // mit OP
        // mit Bestrahlung neoadjuvant oder Systemtherapie neoadjuvant
        //	-> pTNM ist leer
        if (isNoCertificationTumour && isPrimaryTumour &&
            hasOperation &&
            (hasRadiotherapyWithoutStellungOP || hasSystemictherapyWithoutStellungOP) &&
            preTherapyTNM)
        {
            // XmlValues joins the three raw values with commas, so empty fields show up as blank
            // slots.
            caseOverview.IsNotUsable = true;
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.NotUsable,
                FieldNames = "Präth. TNM",
                Comments =
                    "Bei einem operierten, neoadjuvant vorbehandeltem Primärfall muss ein vollständiges prätherapeutisches TNM angegeben werden.",
                XmlValues =
                    $"{xmlCase.Diagnose.Praeth_T}, {xmlCase.Diagnose.Praeth_N}, {xmlCase.Diagnose.Praeth_M}"
            });
        }
    }

    private void CheckFromSpecRow62Brust(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase,
        OncoBoxBrustPatientFallDiagnose diagnose)
    {
        var isNoCertificationTumour = diagnose.Zertifizierung == OncoBoxBrustPatientFallDiagnoseZertifizierung.Item0;

        var isPrimaryTumour = diagnose.Tumormanifestation
            .Any(x => x == tumormanifestation_mehrfachtypWert.PL);

        var hasOperation = xmlCase.Operation.Any(op =>
            !string.IsNullOrEmpty(op.OP_Datum)
            && OpsValueChecker.AnyOPSCodeIsValid(op.OPS, OPSCodes.XListAll));

        // All() is true for an empty list, so a case with no radiotherapy passes this condition.
        // Any Stellung_OP outside O, A, I, Z, S or blank makes it false.
        var hasNoRadiotherapyWithStellungOP = xmlCase.Strahlentherapie.All(s =>
            s.Strahlentherapie_Stellung_OP == "O"
            || s.Strahlentherapie_Stellung_OP == "A"
            || s.Strahlentherapie_Stellung_OP == "I"
            || s.Strahlentherapie_Stellung_OP == "Z"
            || s.Strahlentherapie_Stellung_OP == "S"
            || string.IsNullOrWhiteSpace(s.Strahlentherapie_Stellung_OP));

        // The accepted set here is O, A, I, S or blank; Z is not included, unlike the radiotherapy
        // list.
        var hasNoSystemictherapyWithStellungOP = xmlCase.Systemtherapie.All(s =>
            s.Systemtherapie_Stellung_OP == "O"
            || s.Systemtherapie_Stellung_OP == "A"
            || s.Systemtherapie_Stellung_OP == "I"
            || s.Systemtherapie_Stellung_OP == "S"
            || string.IsNullOrWhiteSpace(s.Systemtherapie_Stellung_OP));

        // Despite its name, this flag checks the Postop_T/N/M fields, with the same null-or-empty
        // rule as the pre-therapy check.
        var preTherapyTNM = string.IsNullOrEmpty(xmlCase.Diagnose.Postop_T)
                            || string.IsNullOrEmpty(xmlCase.Diagnose.Postop_N)
                            || string.IsNullOrEmpty(xmlCase.Diagnose.Postop_M);

        // zertifiziert
        // Primärtumor
        // mit OP
        // mit Bestrahlung postoperativ/adjuvant/kontrolliert oder Systemtherapie postoperativ/adjuvant/primäre
        //	-> pTNM ist leer
        if (isNoCertificationTumour
            && isPrimaryTumour
            && hasOperation
            && hasNoRadiotherapyWithStellungOP && hasNoSystemictherapyWithStellungOP
            && preTherapyTNM)
        {
            // The same operated primary case can be reported by both row 44 and row 62 only if it
            // has an N-therapy. That N entry would fail this row's All() condition, so the two
            // checks cannot both fire on one case.
            caseOverview.IsNotUsable = true;
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.NotUsable,
                FieldNames = "Postop. TNM",
                Comments =
                    "Bei einem operierten, nicht neoadjuvant vorbehandeltem Primärfall muss ein vollständiges postoperatives TNM angegeben werden.",
                XmlValues =
                    $"{xmlCase.Diagnose.Postop_T}, {xmlCase.Diagnose.Postop_N}, {xmlCase.Diagnose.Postop_M}"
            });
        }
    }
}
