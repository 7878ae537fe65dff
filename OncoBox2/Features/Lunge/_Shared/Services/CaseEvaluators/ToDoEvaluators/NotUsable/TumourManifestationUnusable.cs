/*
 * Runs a fixed series of checks over one OncoBoxLungePatientFall and marks the matching
 * CaseOverview as not usable whenever a check's condition holds. Evaluate reads the case's
 * Diagnose once and hands it, together with the whole case, to each private check. Each check only
 * reads the XML model and writes to caseOverview: it sets IsNotUsable to true and appends a
 * CaseProblem of type NotUsable with field names, a German message and the XML values involved. No
 * check clears the flag or looks at earlier problems, so the checks are independent and their call
 * order only decides the order of entries in Problems.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Lunge._Shared.Constants;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.ToDoEvaluators.NotUsable;

/// <summary>
/// Evaluator reached through ICaseEvaluator; it keeps no state of its own, so one instance can
/// evaluate any number of cases.
/// </summary>
public class TumourManifestationUnusable : ICaseEvaluator
{
    public int Priority => 30;

    public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        var diagnose = xmlCase.Diagnose;

        // Every check below runs even after an earlier one has flagged the case, so a single case
        // can collect several NotUsable problems in this order.
        CheckICDCodeMissing(caseOverview, xmlCase, diagnose);
        CheckFromSpecRow18(caseOverview, diagnose);
        // The following three checks on Fernmetastase are exclusive when the list has entries,
        // since each entry can match at most one pattern. A list with no entries makes all three
        // All(...) calls true, so a case marked FM with no metastasis entries receives all three
        // problems.
        CheckThereIsAtLeastOneDistantMetastasis(caseOverview, xmlCase, diagnose);
        CheckFromSpecRow24(caseOverview, xmlCase, diagnose);
        CheckFromSpecRow28(caseOverview, xmlCase, diagnose);
        CheckFromSpecRow32(caseOverview, xmlCase, diagnose);
        CheckFromSpecRow43(caseOverview, xmlCase, diagnose);
        CheckFromSpecRow57(caseOverview, xmlCase, diagnose);
        CheckFromSpecRow68(caseOverview, xmlCase, diagnose);
        CheckFromSpecRow72(caseOverview, xmlCase, diagnose);
        CheckForARecurrenceCaseCurativeR0Resection(caseOverview, xmlCase, diagnose);
    }

    private static void CheckICDCodeMissing(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase,
        OncoBoxLungePatientFallDiagnose diagnose)
    {
        // Flags only when every source of a code is absent at once: Version blank, ICD_10 blank,
        // and ICD_11 either empty or made up only of blank strings. If Version alone is filled,
        // the case passes, even with no ICD code.
        if (diagnose.Tumormanifestation.Any(x =>
                x == tumormanifestation_mehrfachtypWert.PL ||
                x == tumormanifestation_mehrfachtypWert.R)
            &&
            string.IsNullOrWhiteSpace(diagnose.Version) &&
            string.IsNullOrWhiteSpace(diagnose.ICD_10) && ( diagnose.ICD_11.Length == 0 || diagnose.ICD_11.All(icd11Code => string.IsNullOrWhiteSpace(icd11Code)) ) )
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

    private static void CheckFromSpecRow18(CaseOverview caseOverview, OncoBoxLungePatientFallDiagnose diagnose)
    {
        // Applies only when the manifestation list contains PL; a case marked only R is not
        // checked here.
        if (diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.PL))
        {
            if (diagnose.Diagnosedatum.FromXmlDate() == null)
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
        OncoBoxLungePatientFall xmlCase, OncoBoxLungePatientFallDiagnose diagnose)
    {
        if (diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.FM))
        {
            // All entries must lack both a trimmed location and a date that FromXmlDate turns into
            // a value. Example: one entry with location "Leber" and no date fails this condition,
            // so this check stays silent and the next one decides.
            if (xmlCase.Fernmetastase.All(fm => string.IsNullOrEmpty(fm.Fernmetastase_Lokalisation?.Trim())
                &&
                fm.Fernmetastase_Diagnosedatum.FromXmlDate() == null))
            {
                caseOverview.IsNotUsable = true;
                caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.NotUsable,
                    FieldNames = "Tumormanifestation; Lokalisation Fernmetastase; Diagnosedatum Fernmetastase",
                    Comments =
                        "Es liegt mind. eine Fernmetastasen vor, jedoch fehlt " +
                        "die Angabe der Lokalisation und das Diagnosedatum der Fernmetastase(n).",
                    XmlValues = "FM; leer; leer"
                });
            }
        }
    }

    private static void CheckFromSpecRow24(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase,
        OncoBoxLungePatientFallDiagnose diagnose)
    {
        if (diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.FM))
        {
            // Flags only when every entry has a location but none has a date. Mixed lists, such as
            // one entry with location and no date and another with date and no location, match
            // none of the three metastasis checks.
            if (xmlCase.Fernmetastase.All(fm =>
                    !string.IsNullOrEmpty(fm.Fernmetastase_Lokalisation?.Trim()) &&
                    fm.Fernmetastase_Diagnosedatum.FromXmlDate() == null))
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

    private static void CheckFromSpecRow28(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase,
        OncoBoxLungePatientFallDiagnose diagnose)
    {
        if (diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.FM))
        {
            // Mirror of the previous check: every entry has a date but none has a non-blank
            // location.
            if (xmlCase.Fernmetastase.All(fm =>
                    string.IsNullOrEmpty(fm.Fernmetastase_Lokalisation?.Trim()) &&
                    fm.Fernmetastase_Diagnosedatum.FromXmlDate() != null))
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

    private static void CheckFromSpecRow32(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase, OncoBoxLungePatientFallDiagnose diagnose)
    {
        // Zertifizierung Item0 is what the checks below treat as the primary-case condition.
        var isPrimaryFall = diagnose.Zertifizierung == OncoBoxLungePatientFallDiagnoseZertifizierung.Item0;
        // Blank and "N" are handled the same here; only other values, such as "J", skip this
        // check.
        var isPatNotHavingPathConfirmation =
            diagnose.PF_ohne_pathologische_Diagnosesicherung == "N" ||
            string.IsNullOrWhiteSpace(diagnose.PF_ohne_pathologische_Diagnosesicherung);
        // The accepted Tumortyp codes are whatever Icd03ValueParser extracts from this
        // pipe-separated text. The text is rebuilt on every call.
        var icd03TumorCodes = Icd03ValueParser.ExtractValues(@"8000/6 | 8010/6 | 8041/3 | 8041/6 | 8042/3 | 8042/6 | 8043/3 | 8043/6 | 8044/3 | 8044/6 | 8045/3 | 8045/6 | 8012/3 |
        8012/6 |
        8013/3 |
        8013/6 |
        8020/3 |
        8020/6 |
        8022/3 |
        8022/6 |
        8023/3 |
        8023/6 |
        8030/3 |
        8030/6 |
        8031/3 |
        8031/6 |
        8032/3 |
        8032/6 |
        8046/3 |
        8046/6 |
        8070/2 |
        8070/3 |
        8070/6 |
        8071/3 |
        8071/6 |
        8072/3 |
        8072/6 |
        8073/3 |
        8073/6 |
        8074/3 |
        8074/6 |
        8075/3 |
        8075/6 |
        8082/3 |
        8082/6 |
        8083/3 |
        8083/6 |
        8140/2 |
        8140/3 |
        8140/6 |
        8144/3 |
        8144/6 |
        8200/3 |
        8200/6 |
        8230/3 |
        8230/6 |        
        8250/2 |
        8250/3 |
        8250/6 |
        8253/2 |
        8253/3 |
        8253/6 |
        8254/3 |
        8254/6 |
        8256/3 |
        8256/6 |
        8257/3 |
        8257/6 |
        8260/3 |
        8260/6 |
        8265/3 |
        8265/6 |
        8310/3 |
        8310/6 |
        8333/3 |
        8333/6 |
        8430/3 |
        8430/6 |
        8480/3 |
        8480/6 |
        8550/3 |
        8550/6 |
        8551/3 |
        8551/6 |
        8560/3 |
        8560/6 |
        8562/3 |
        8562/6 |
        8972/3 |
        8972/6 |
        8980/3 |
        8980/6 | 
        8240/3 |
        8240/6 |
        8246/3 |
        8246/6 |
        8249/3 |
        8249/6 | ").ToArray();
        // True when no Histologie entry carries an accepted code, which includes an empty
        // Histologie list. Contains compares whole strings exactly, so a code with extra spaces or
        // another layout counts as not accepted.
        var allHistAreNull =
            xmlCase.Histologie.All(hist => !icd03TumorCodes.Contains(hist.Tumortyp) || string.IsNullOrWhiteSpace(hist.Tumortyp));
        // Reports "leer" only if every Tumortyp is blank. Otherwise it joins all values, blanks
        // included; for example, "8140/3" and "" become "8140/3; ".
        var tumorTypeVal = xmlCase.Histologie.All(h => string.IsNullOrWhiteSpace(h.Tumortyp))
            ? "leer"
            : string.Join("; ", xmlCase.Histologie.Select(h => h.Tumortyp));
        if (isPrimaryFall && isPatNotHavingPathConfirmation && allHistAreNull)
        {
            caseOverview.IsNotUsable = true;
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.NotUsable,
                FieldNames = "Tumortyp (ICD-0-3)",
                Comments = "Es wurde kein gültiger Histologie-Code angegeben.",
                XmlValues = tumorTypeVal
            });
        }
    }

    private static void CheckFromSpecRow43(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase,
        OncoBoxLungePatientFallDiagnose diagnose)
    {
        var isPrimaryFall = diagnose.Zertifizierung == OncoBoxLungePatientFallDiagnoseZertifizierung.Item0;
        var isPrimaryTumor = diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.PL);
        var isPatNotHavingPathConfirmation =
            diagnose.PF_ohne_pathologische_Diagnosesicherung == "N" ||
            string.IsNullOrWhiteSpace(diagnose.PF_ohne_pathologische_Diagnosesicherung);
        // True if at least one operation has a non-empty OP_Datum and OpsValueChecker accepts one
        // of its OPS codes against OPSCodes.XList.
        var isPatOpOnly = xmlCase.Operation.Any(op =>
            !string.IsNullOrEmpty(op.OP_Datum) &&
            OpsValueChecker.AnyOPSCodeIsValid(op.OPS, OPSCodes.XList));
        // Counts a radiotherapy or systemic therapy only if it has a start value and Stellung_OP
        // is exactly "N"; an "N" entry without a start does not count.
        var isPatNeoAdjThp = xmlCase.Strahlentherapie.Any(s =>
                                 !string.IsNullOrEmpty(s.Strahlentherapie_Beginn) &&
                                 s.Strahlentherapie_Stellung_OP == "N")
                             ||
                             xmlCase.Systemtherapie.Any(s =>
                                 !string.IsNullOrEmpty(s.Systemtherapie_Beginn) &&
                                 s.Systemtherapie_Stellung_OP == "N")
            ;
        // Despite its name, this flag is true when Praeth_Stadium is null or empty, and that is
        // the condition that triggers the problem.
        var isPatPrath_UICC_Stage = string.IsNullOrEmpty(xmlCase.Diagnose.Praeth_Stadium);
        // All six conditions must hold together. A primary case without a qualifying operation or
        // without a counted "N" therapy is never flagged here.
        if (isPrimaryFall && isPrimaryTumor && isPatNotHavingPathConfirmation && isPatOpOnly && isPatNeoAdjThp &&
            isPatPrath_UICC_Stage)
        {
            caseOverview.IsNotUsable = true;
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.NotUsable,
                FieldNames = "Präth. UICC-Stadium",
                Comments =
                    "Bei einem operierten, neoadjuvant vorbehandeltem Primärfall muss ein prätherapeutisches UICC Stadium angegeben werden.",
                XmlValues = xmlCase.Diagnose.Praeth_Stadium ?? ""
            });
        }
    }

    private void CheckFromSpecRow57(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase,
        OncoBoxLungePatientFallDiagnose diagnose)
    {
        var isPrimaryFall = diagnose.Zertifizierung == OncoBoxLungePatientFallDiagnoseZertifizierung.Item0;
        var isPrimaryTumor = diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.PL);
        var isPatNotHavingPathConfirmation =
            diagnose.PF_ohne_pathologische_Diagnosesicherung == "N" ||
            string.IsNullOrWhiteSpace(diagnose.PF_ohne_pathologische_Diagnosesicherung);
        var isPatOpOnly = xmlCase.Operation.Any(op =>
            !string.IsNullOrEmpty(op.OP_Datum) &&
            OpsValueChecker.AnyOPSCodeIsValid(op.OPS, OPSCodes.XList));
        // True only if every radiotherapy has Stellung_OP O, A, I, Z, S or blank and every
        // systemic therapy has O, A, I, S or blank. Z is accepted only for radiotherapy. Empty
        // lists count as true, and any other value, such as "N" even without a start date, makes
        // it false.
        var isPatNoNeoAdjThp = xmlCase.Strahlentherapie.All(s =>
                                   s.Strahlentherapie_Stellung_OP == "O" || s.Strahlentherapie_Stellung_OP == "A" ||
                                   s.Strahlentherapie_Stellung_OP == "I" || s.Strahlentherapie_Stellung_OP == "Z" ||
                                   s.Strahlentherapie_Stellung_OP == "S" ||
                                   string.IsNullOrWhiteSpace(s.Strahlentherapie_Stellung_OP)) &&
                               xmlCase.Systemtherapie.All(s =>
                                   s.Systemtherapie_Stellung_OP == "O" || s.Systemtherapie_Stellung_OP == "A" ||
                                   s.Systemtherapie_Stellung_OP == "I" || s.Systemtherapie_Stellung_OP == "S" ||
                                   string.IsNullOrWhiteSpace(s.Systemtherapie_Stellung_OP))
            ;
        // Like the pre-therapy flag in the previous check, this is true when Postop_Stadium is
        // null or empty.
        var isPatPostop_UICC_Stage = string.IsNullOrEmpty(xmlCase.Diagnose.Postop_Stadium);
        // Together with CheckFromSpecRow43, this splits operated primary cases by Stellung_OP: a
        // case with a started "N" therapy is checked for Praeth_Stadium, and a case with only the
        // listed values is checked for Postop_Stadium. A Stellung_OP "N" entry without a start
        // date falls into neither check.
        if ((isPrimaryFall && isPrimaryTumor && isPatNotHavingPathConfirmation && isPatOpOnly && isPatNoNeoAdjThp &&
             isPatPostop_UICC_Stage))
        {
            caseOverview.IsNotUsable = true;
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.NotUsable,
                FieldNames = "Postop. UICC-Stadium",
                Comments =
                    "Bei einem operierten, nicht neoadjuvant vorbehandeltem Primärfall muss ein postoperatives UICC Stadium angegeben werden.",
                XmlValues = xmlCase.Diagnose.Postop_Stadium ?? ""
            });
        }
    }

    private void CheckFromSpecRow68(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase,
        OncoBoxLungePatientFallDiagnose diagnose)
    {
        var isPrimaryFall = diagnose.Zertifizierung == OncoBoxLungePatientFallDiagnoseZertifizierung.Item0;
        var isPrimaryTumor = diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.PL);
        // Only an exact "J" matches, so "j" or " J" does not. Blank and "N" go to the three checks
        // above instead, and any other value reaches neither group.
        var isPatHavingPathConfirmation = diagnose.PF_ohne_pathologische_Diagnosesicherung == "J";
        // True when Praeth_Stadium is null or empty, which is the triggering condition.
        var isPatPrath_UICC_Stage = string.IsNullOrEmpty(xmlCase.Diagnose.Praeth_Stadium);
        if (isPrimaryFall && isPrimaryTumor && isPatHavingPathConfirmation && isPatPrath_UICC_Stage)
        {
            caseOverview.IsNotUsable = true;
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.NotUsable,
                FieldNames = "Präth. UICC-Stadium",
                Comments =
                    "Bei Primärfall ohne pathologische Diagnosesicherung muss ein prätherapeutisches UICC Stadium angegeben werden.",
                XmlValues = xmlCase.Diagnose.Praeth_Stadium ?? ""
            });
        }
    }
    
    private void CheckFromSpecRow72(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase,
        OncoBoxLungePatientFallDiagnose diagnose)
    {
        var isPrimaryFall = diagnose.Zertifizierung == OncoBoxLungePatientFallDiagnoseZertifizierung.Item0;
        var isPrimaryTumor = diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.PL);
        var isPatHavingPathConfirmation = diagnose.PF_ohne_pathologische_Diagnosesicherung == "J";
        // True when FromXmlDate yields null for every Tumorkonferenz date, including when there
        // are no Tumorkonferenz entries at all.
        var isPatTumorBoard =
            xmlCase.Tumorkonferenz.All(tmr => tmr.Tumorkonferenz_Datum.FromXmlDate() == null);
        if (isPrimaryFall && isPrimaryTumor && isPatHavingPathConfirmation && isPatTumorBoard)
        {
            caseOverview.IsNotUsable = true;
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.NotUsable,
                FieldNames = "Datum Tumorkonferenz",
                Comments =
                    "Bei Primärfall ohne pathologische Diagnosesicherung muss mindestens eine " +
                    "Tumorkonferenz angegeben werden. ",
                XmlValues = ""
            });
        }
    }

    //Fehlt "kurative/anatom. R0-Resektion"
    private void CheckForARecurrenceCaseCurativeR0Resection(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase,
        OncoBoxLungePatientFallDiagnose diagnose)
    {
        // Zertifizierung Item1 selects the recurrence case, as opposed to Item0 used by the checks
        // above.
        var isRecurrenceFall = diagnose.Zertifizierung == OncoBoxLungePatientFallDiagnoseZertifizierung.Item1;
        // Despite the variable name, the test is for PL or R in Tumormanifestation, not FM.
        var isPatHavingRecurrenceLesionOrDistantMetastases = diagnose.Tumormanifestation.Any(x =>
            x is tumormanifestation_mehrfachtypWert.PL or tumormanifestation_mehrfachtypWert.R);
        // True for "N", "U" or blank. Only another value, such as "J", lets a recurrence case
        // pass, so the flag holds the failing state despite its name.
        var isPatHavingCurative_R0_Operation =
            diagnose.R0Resektion_nach_kurativer_Behandlung == "N" ||
            diagnose.R0Resektion_nach_kurativer_Behandlung == "U" ||
            string.IsNullOrWhiteSpace(diagnose.R0Resektion_nach_kurativer_Behandlung);
        // The problem is raised only when all three parts hold: a case with Item1 and PL or R but
        // R0Resektion "J" passes, while the same case with "U" is flagged.
        var isPatWithoutCurativ_R0_Surgery = isRecurrenceFall &&
                                             isPatHavingRecurrenceLesionOrDistantMetastases &&
                                             isPatHavingCurative_R0_Operation;
        if (isPatWithoutCurativ_R0_Surgery)
        {
            caseOverview.IsNotUsable = true;
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.NotUsable,
                FieldNames = "Rezidiv nach kurativer/anatom. R0-Resektion oder nach ablativer stereotakt. Bestrahlung",
                Comments =
                    "Für einen Rezidiv-Fall muss eine kurative/anatom. R0-Resektion oder ablative stereotakt. " +
                    "Bestrahlung vorausgegangen sein.",
                XmlValues = diagnose.R0Resektion_nach_kurativer_Behandlung ?? ""
            });
        }
    }

}
