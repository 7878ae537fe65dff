/*
 * Checks one Darm case's diagnosis, distant-metastasis, operation and therapy data for gaps that
 * make the case not usable, and records each gap on the given CaseOverview. Evaluate runs seven
 * independent checks in a fixed order, and none of them stops the others, so one case can collect
 * several problems. Each hit sets IsNotUsable and appends a CaseProblem with field names, a German
 * message and the offending XML values. The ICD and date checks gate on manifestation Item0 (and
 * Item1), and the metastasis checks gate on Item2. The two TNM checks first require
 * IsPrimaryCaseWithPrimaryTumour, then split cases by operation OPS list and therapy timing codes.
 */
using System;
using System.Linq;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Xml.Darm;
using Fields = OncoBox2.Xml.Darm.Fields;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.ToDoEvaluators.NotUsable
{
    public class TumourManifestationUnusable : ICaseEvaluator
    {
        public int Priority => 30;

        public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
        {
            OncoBoxDarmPatientFallDiagnose diagnose = xmlCase.Diagnose;

            // Order only affects the order of entries in Problems, because each check reads the
            // case on its own and writes only to caseOverview.
            CheckICDCodeMissing(caseOverview, diagnose);
            CheckDateOfDiagnosisMissing(caseOverview, diagnose);
            CheckMetastasisLocalisationAndDateMissing(caseOverview, xmlCase, diagnose);
            CheckMetastasisDateMissing(caseOverview, xmlCase, diagnose);
            CheckMetastasisLocalisationMissing(caseOverview, xmlCase, diagnose);
            CheckPretherapeuticTnmForNeoadjuvantOperated(caseOverview, xmlCase, diagnose);
            CheckPostoperativeTnmForOperated(caseOverview, xmlCase, diagnose);
        }

        /// <summary>
        /// Flags a case when the manifestations include Item0 or Item1 and Version, ICD_10 and
        /// ICD_11 are all blank; a filled Version alone, with both codes blank, is enough to avoid
        /// the flag.
        /// </summary>
        private static void CheckICDCodeMissing(CaseOverview caseOverview, OncoBoxDarmPatientFallDiagnose diagnose)
        {
            if (diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.Item0 || x == tumormanifestation_mehrfachtypWert.Item1) && string.IsNullOrWhiteSpace(diagnose.Version) && string.IsNullOrWhiteSpace(diagnose.ICD_10) && string.IsNullOrWhiteSpace(diagnose.ICD_11))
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

        /// <summary>
        /// Only manifestation Item0 is considered, and the case is reported when FromXmlDate
        /// returns null for Diagnosedatum.
        /// </summary>
        private static void CheckDateOfDiagnosisMissing(CaseOverview caseOverview, OncoBoxDarmPatientFallDiagnose diagnose)
        {
            if (diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.Item0))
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

        /// <summary>
        /// For a non-empty list this fires only when every entry lacks both values; a single entry
        /// with either a localisation or a date suppresses it.
        /// </summary>
        private static void CheckMetastasisLocalisationAndDateMissing(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase, OncoBoxDarmPatientFallDiagnose diagnose)
        {
            if (diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.Item2))
            {
                // All() is true for an empty metastasis list, so a case with an FM manifestation
                // and no metastasis entries is flagged. A null localisation counts as empty.
                if (xmlCase.Fernmetastase.All(fm => string.IsNullOrEmpty(fm.Fernmetastase_Lokalisation?.Trim()) &&
                                                    fm.Fernmetastase_Diagnosedatum.FromXmlDate() == null))
                {
                    caseOverview.IsNotUsable = true;
                    caseOverview.Problems.Add(new CaseProblem
                    {
                        ProblemType = ProblemType.NotUsable,
                        FieldNames = "Tumormanifestation; Lokalisation Fernmetastase; Diagnosedatum Fernmetastase",
                        Comments = "Es liegt mind. eine Fernmetastase vor, jedoch fehlt die Angabe der Lokalisation und das Diagnosedatum der Fernmetastase(n).",
                        XmlValues = "FM; leer; leer"
                    });
                }
            }
        }

        /// <summary>
        /// Fires when every metastasis entry carries a localisation from the
        /// Fernmetastase_Lokalisation value list, compared after trimming, but no date. As in the
        /// other two metastasis checks, an empty Fernmetastase list with an Item2 manifestation
        /// passes All, so such a case gets all three metastasis problems.
        /// </summary>
        private static void CheckMetastasisDateMissing(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase, OncoBoxDarmPatientFallDiagnose diagnose)
        {
            if (diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.Item2))
            {
                if (xmlCase.Fernmetastase.All(fm => Fields.Patient.Fall.Fernmetastase.Fernmetastase_Lokalisation.Fernmetastase_Lokalisation_values.All.Contains(fm.Fernmetastase_Lokalisation?.Trim()) &&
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

        /// <summary>
        /// Counterpart of the date check: every entry has a blank localisation and a parsed date.
        /// Mixed entries, e.g. one with a localisation but no date plus one with a date but no
        /// localisation, satisfy none of the three All conditions and raise nothing.
        /// </summary>
        private static void CheckMetastasisLocalisationMissing(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase, OncoBoxDarmPatientFallDiagnose diagnose)
        {
            if (diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.Item2))
            {
                if (xmlCase.Fernmetastase.All(fm => string.IsNullOrEmpty(fm.Fernmetastase_Lokalisation?.Trim()) &&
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

        /// <summary>
        /// Reports an incomplete pretherapeutic TNM when a primary case was operated and also had
        /// radiotherapy or systemic therapy with a start date and OP timing "N". Each early return
        /// keeps cases that fall outside this chain from being flagged.
        /// </summary>
        private static void CheckPretherapeuticTnmForNeoadjuvantOperated(
            CaseOverview caseOverview,
            OncoBoxDarmPatientFall xmlCase,
            OncoBoxDarmPatientFallDiagnose diagnose)
        {
            if (!IsPrimaryCaseWithPrimaryTumour(diagnose))
            {
                return;
            }

            // An operation counts only if it has a parsable date and at least one OPS code from
            // Operativ_TVEList; the endoscopic list is not used here.
            bool isOperated = xmlCase.Operation.Any(op =>
                op.OP_Datum.FromXmlDate() != null && OpsValueChecker.AnyOPSCodeIsValid(op.OPS, Constants.OPSCodes.Operativ_TVEList));

            if (!isOperated)
            {
                return;
            }

            // Therapy entries without a parsable start date are ignored even when their timing is
            // "N".
            bool hasRadiotherapy = xmlCase.Strahlentherapie
                .Any(s => s.Strahlentherapie_Beginn.FromXmlDate() != null && s.Strahlentherapie_Stellung_OP == "N");

            bool hasSystemicTherapy = xmlCase.Systemtherapie
                .Any(s => s.Systemtherapie_Beginn.FromXmlDate() != null && s.Systemtherapie_Stellung_OP == "N");

            if (!hasRadiotherapy && !hasSystemicTherapy)
            {
                return;
            }

            // One blank component of T, N or M is enough, and XmlValues then shows each component
            // trimmed or as "leer".
            if (!IsPraethTnmIncomplete(diagnose))
            {
                return;
            }

            caseOverview.IsNotUsable = true;
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.NotUsable,
                FieldNames = "Präth. T; Präth. N; Präth. M",
                Comments = "Bei einem operierten, neoadjuvant vorbehandeltem Primärfall muss ein vollständiges prätherapeutisches TNM angegeben werden.",
                XmlValues = PraethTnmXmlValues(diagnose)
            });
        }

        /// <summary>
        /// Reports an incomplete postoperative TNM for an operated primary case whose therapy
        /// timings avoid "N". Unlike the pretherapeutic check, the OPS list here includes the
        /// endoscopic codes.
        /// </summary>
        private static void CheckPostoperativeTnmForOperated(
            CaseOverview caseOverview,
            OncoBoxDarmPatientFall xmlCase,
            OncoBoxDarmPatientFallDiagnose diagnose)
        {
            if (!IsPrimaryCaseWithPrimaryTumour(diagnose))
            {
                return;
            }

            bool isOperated = xmlCase.Operation.Any(op =>
                op.OP_Datum.FromXmlDate() != null && OpsValueChecker.AnyOPSCodeIsValid(op.OPS, Constants.OPSCodes.Operativ_TVE_EndoskopischList));

            if (!isOperated)
            {
                return;
            }

            // Radiotherapy allows "Z" on top of the systemic set; any other non-blank code,
            // including "N", makes All false and ends the check.
            string[] AllowedRadiotherapyTimings = ["O", "A", "I", "Z", "S"];
            string[] AllowedSystemicTherapyTimings = ["O", "A", "I", "S"];

            // All is true for empty therapy lists, so an operated primary case with no therapies
            // still needs a postoperative TNM, and blank timings are tolerated. Example: one
            // systemic entry with "N" and one radiotherapy entry with "A" gives false, and nothing
            // is reported here.
            bool hasOnlyNeoadjuvantOrPostoperativeTreatmentTimings =
                xmlCase.Strahlentherapie.All(s => string.IsNullOrWhiteSpace(s.Strahlentherapie_Stellung_OP) || AllowedRadiotherapyTimings.Contains(s.Strahlentherapie_Stellung_OP)) &&
                xmlCase.Systemtherapie.All(s => string.IsNullOrWhiteSpace(s.Systemtherapie_Stellung_OP) || AllowedSystemicTherapyTimings.Contains(s.Systemtherapie_Stellung_OP));

            if (!hasOnlyNeoadjuvantOrPostoperativeTreatmentTimings)
            {
                return;
            }

            // All three components must be non-blank to pass; a whitespace-only value counts as
            // missing.
            if (!string.IsNullOrWhiteSpace(diagnose.Postop_T) &&
                !string.IsNullOrWhiteSpace(diagnose.Postop_N) &&
                !string.IsNullOrWhiteSpace(diagnose.Postop_M))
            {
                return;
            }

            caseOverview.IsNotUsable = true;
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.NotUsable,
                FieldNames = "Postop. T; Postop. N; Postop. M",
                Comments = "Bei einem operierten, nicht neoadjuvant vorbehandeltem Primärfall oder einem endoskopischen Primärfall muss ein vollständiges postoperatives TNM angegeben werden.",
                XmlValues = $"{AsXmlValue(diagnose.Postop_T)}; {AsXmlValue(diagnose.Postop_N)}; {AsXmlValue(diagnose.Postop_M)}"
            });
        }

        /// <summary>
        /// Shared gate for both TNM checks: Zertifizierung must be Item0 and the manifestation list
        /// must contain Item0, whatever other manifestations sit alongside it.
        /// </summary>
        private static bool IsPrimaryCaseWithPrimaryTumour(OncoBoxDarmPatientFallDiagnose diagnose)
        {
            return diagnose.Zertifizierung == OncoBoxDarmPatientFallDiagnoseZertifizierung.Item0
                   && diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.Item0);
        }

        private static bool IsPraethTnmIncomplete(OncoBoxDarmPatientFallDiagnose diagnose)
        {
            return string.IsNullOrWhiteSpace(diagnose.Praeth_T) || string.IsNullOrWhiteSpace(diagnose.Praeth_N) ||
                   string.IsNullOrWhiteSpace(diagnose.Praeth_M);
        }

        private static string PraethTnmXmlValues(OncoBoxDarmPatientFallDiagnose diagnose)
        {
            return $"{AsXmlValue(diagnose.Praeth_T)}; {AsXmlValue(diagnose.Praeth_N)}; {AsXmlValue(diagnose.Praeth_M)}";
        }

        /// <summary>
        /// Blank or null becomes "leer", matching the fixed "leer" text in the other problems; real
        /// values are trimmed.
        /// </summary>
        private static string AsXmlValue(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? "leer" : value.Trim();
        }
    }
}
