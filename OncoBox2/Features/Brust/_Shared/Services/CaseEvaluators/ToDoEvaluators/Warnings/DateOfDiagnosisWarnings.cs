/*
 * Warns when the case's diagnosis date lies after dates that are checked against it: each tumour
 * conference, the social-service contact, each histology, each operation, and each radiotherapy
 * and systemic therapy start. Evaluate exits when the overview holds no diagnosis date and
 * otherwise runs the six checks in a fixed sequence, so warnings are added in that order.
 * Collection checks go through AddWarningWhenGroupDateAfter, which tags the comment with the
 * entry's one-based position. The single contact date uses AddWarningWhenDateAfter, which adds no
 * tag. Both feed WhenDateAfter, which parses the other date and compares.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Extensions;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.ToDoEvaluators.Warnings
{
    public class DateOfDiagnosisWarnings : ICaseEvaluator
    {
        public int Priority => 0;

        public void Evaluate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
        {
            // The diagnosis date comes already parsed from the overview, not from the XML. Without
            // it there is nothing to compare and no warning is raised.
            if (caseOverview.DateDiagnosis is not DateTime diagnosisDate) return;
            CheckDateTumourkonf(caseOverview, xmlCase, diagnosisDate);
            CheckDatumDesKontakts(caseOverview, xmlCase, diagnosisDate);
            CheckHistologyDate(caseOverview, xmlCase, diagnosisDate);
            CheckOperationDate(caseOverview, xmlCase, diagnosisDate);
            CheckRadioTherapy(caseOverview, xmlCase, diagnosisDate);
            CheckSystemTherapy(caseOverview, xmlCase, diagnosisDate);
        }

        private static void CheckDateTumourkonf(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase, DateTime diagnosisDate)
        {
            for (var i = 0; i < xmlCase.Tumorkonferenz.Length; i++)
            {
                var cur = xmlCase.Tumorkonferenz[i];
                var dateString = cur.Tumorkonferenz_Datum;
                // Field names and comment are the same on every pass; only the index and the date
                // string change per entry.
                var fieldNames = "Diagnosedatum; Datum Tumorkonferenz";
                var comment = "Das Diagnosedatum liegt nach dem Datum der Tumorkonferenz.";
                AddWarningWhenGroupDateAfter(caseOverview, xmlCase, diagnosisDate, i, dateString, fieldNames, comment);
            }
        }

        private static void CheckDatumDesKontakts(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase, DateTime diagnosisDate)
        {
            // An empty or unparseable contact date ends the check here, before any field names or
            // comment are set up.
            if (xmlCase.Psychosozial.Sozialdienstkontakt.FromXmlDate().HasValue == false) return;
            var dateString = xmlCase.Psychosozial.Sozialdienstkontakt;
            var fieldNames = "Diagnosedatum; Datum des Kontakts (Beratung Sozialdienst)";
            var comment = "Das Diagnosedatum liegt nach dem Kontakt des Sozialdiensts.";
            AddWarningWhenDateAfter(caseOverview, xmlCase, diagnosisDate, dateString, fieldNames, comment);
        }

        private static void CheckHistologyDate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase, DateTime diagnosisDate)
        {
            for (var i = 0; i < xmlCase.Histologie.Length; i++)
            {
                var cur = xmlCase.Histologie[i];
                var dateString = cur.Tumor_Histologiedatum;
                var fieldNames = "Diagnosedatum; Tumor Histologiedatum";
                var comment = "Das Diagnosedatum liegt nach dem  Histologiedatum des Tumors.";
                AddWarningWhenGroupDateAfter(caseOverview, xmlCase, diagnosisDate, i, dateString, fieldNames, comment);
            }
        }

        private static void CheckOperationDate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase, DateTime diagnosisDate)
        {
            for (var i = 0; i < xmlCase.Operation.Length; i++)
            {
                var cur = xmlCase.Operation[i];
                var dateString = cur.OP_Datum;
                var fieldNames = "Diagnosedatum; Datum Operation";
                var comment = "Das Diagnosedatum liegt nach dem Datum der Operation.";
                AddWarningWhenGroupDateAfter(caseOverview, xmlCase, diagnosisDate, i, dateString, fieldNames, comment);
            }
        }

        private static void CheckRadioTherapy(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase, DateTime diagnosisDate)
        {
            // Only the start of each radiotherapy is compared; its end date plays no part in this
            // check.
            for (var i = 0; i < xmlCase.Strahlentherapie.Length; i++)
            {
                var cur = xmlCase.Strahlentherapie[i];
                var dateString = cur.Strahlentherapie_Beginn;
                var fieldNames = "Diagnosedatum; Beginndatum Strahlentherapie";
                var comment = "Das Diagnosedatum liegt nach dem Beginndatum der Strahlentherapie.";
                AddWarningWhenGroupDateAfter(caseOverview, xmlCase, diagnosisDate, i, dateString, fieldNames, comment);
            }
        }

        private static void CheckSystemTherapy(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase, DateTime diagnosisDate)
        {
            for (var i = 0; i < xmlCase.Systemtherapie.Length; i++)
            {
                var cur = xmlCase.Systemtherapie[i];
                // Systemic therapy is likewise judged by its start date, so an entry without a
                // parseable start adds no warning.
                var dateString = cur.Systemtherapie_Beginn;
                var fieldNames = "Diagnosedatum; Beginndatum Systemtherapie";
                var comment = "Das Diagnosedatum liegt nach dem Beginndatum der Systemtherapie.";
                AddWarningWhenGroupDateAfter(caseOverview, xmlCase, diagnosisDate, i, dateString, fieldNames, comment);
            }
        }

        /// <summary>
        /// Used for single dates. A null comment becomes an empty string, and the value pair puts
        /// the raw XML diagnosis date before the other date string.
        /// </summary>
        private static void AddWarningWhenDateAfter(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase, DateTime diagnosisDate, string dateString, string fieldNames, string comment)
        {
            WhenDateAfter(diagnosisDate, dateString, caseOverview, () => new CaseProblem
            {
                ProblemType = ProblemType.Warning,
                FieldNames = fieldNames,
                Comments = comment ?? "",
                XmlValues = xmlCase.Diagnose.Diagnosedatum + "; " + dateString
            });
        }
        
        /// <summary>
        /// The index parameter is zero-based and shown as i+1, so the third operation in the array
        /// is reported with the suffix (3).
        /// </summary>
        private static void AddWarningWhenGroupDateAfter(CaseOverview caseOverview,
                                                            OncoBoxBrustPatientFall xmlCase, 
                                                            DateTime diagnosisDate, 
                                                            int i, 
                                                            string dateString, 
                                                            string fieldNames, 
                                                            string comment)
        {
            // The lambda captures the strings, so the problem is only built if WhenDateAfter
            // decides a warning is due.
            WhenDateAfter(diagnosisDate, dateString, caseOverview, () => new CaseProblem
            {
                ProblemType = ProblemType.Warning,
                FieldNames = fieldNames,
                Comments = comment + $" ({i+1})",
                XmlValues = xmlCase.Diagnose.Diagnosedatum + "; " + dateString
            });
        }

        /// <summary>
        /// The comparison is strict: a diagnosis on day 5 with an operation on day 3 warns, both on
        /// day 5 adds nothing, and a string that fails to parse is ignored.
        /// </summary>
        private static void WhenDateAfter(DateTime diagnosisDate, string xmlDateString, CaseOverview caseOverview, Func<CaseProblem> warningMaker)
        {
            var otherDate = xmlDateString.FromXmlDate();

            if (otherDate.HasValue && diagnosisDate > otherDate.Value)
            {
                caseOverview.Problems.Add(warningMaker());
            }
        }
    }
}
