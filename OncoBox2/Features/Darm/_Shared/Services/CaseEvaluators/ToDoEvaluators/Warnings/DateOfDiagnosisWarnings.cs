/*
 * Warns when dates recorded for a case come before its diagnosis date. Evaluate takes that date
 * from caseOverview and returns if it is absent. It then checks, in order, conference dates, the
 * social service contact, histology dates, operation dates, radiotherapy starts and systemic
 * therapy starts. Every check hands a raw XML date string to WhenDateAfter through a wrapper that
 * builds the CaseProblem. The wrapper adds a 1-based position only for array entries, and warnings
 * are only appended to caseOverview.Problems.
 */
using System;
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;
using System.Windows.Forms;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.ToDoEvaluators.Warnings
{
    public class DateOfDiagnosisWarnings : ICaseEvaluator
    {
        /// <summary>
        /// Constant 0 for every case.
        /// </summary>
        public int Priority => 0;
        public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
        {
            var diagnosisDate = caseOverview.DateDiagnosis;
            // Without a diagnosis date in caseOverview no comparison runs.
            if (!diagnosisDate.HasValue) return;

            // Warnings are appended in exactly this order of checks.
            CheckDateTumourkonf(caseOverview, xmlCase, diagnosisDate.Value);
            CheckDatumDesKontakts(caseOverview, xmlCase, diagnosisDate.Value);
            CheckHistologyDate(caseOverview, xmlCase, diagnosisDate.Value);
            CheckOperationDate(caseOverview, xmlCase, diagnosisDate.Value);
            CheckRadioTherapy(caseOverview, xmlCase, diagnosisDate.Value);
            CheckSystemTherapy(caseOverview, xmlCase, diagnosisDate.Value);
        }

        private static void CheckDateTumourkonf(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase, DateTime diagnosisDate)
        {
            // Conferences of every type are compared with the diagnosis date.
            for (int i = 0; i < xmlCase.Tumorkonferenz.Length; i++)
            {
                var dateString = xmlCase.Tumorkonferenz[i].Tumorkonferenz_Datum;
                var fieldNames = "Diagnosedatum; Datum Tumorkonferenz";
                var comment = "Das Diagnosedatum liegt nach dem Datum der Tumorkonferenz.";
                AddWarningWhenGroupDateAfter(caseOverview, xmlCase, diagnosisDate, i, dateString, fieldNames, comment);
            }
        }

        private static void CheckDatumDesKontakts(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase, DateTime diagnosisDate)
        {
            // The single contact date is tested only when it parses, and its warning has no
            // position number.
            if (xmlCase.Psychosozial.Sozialdienstkontakt.FromXmlDate().HasValue)
            {
                var dateString = xmlCase.Psychosozial.Sozialdienstkontakt;
                var fieldNames = "Diagnosedatum; Datum des Kontakts (Beratung Sozialdienst)";
                var comment = "Das Diagnosedatum liegt nach dem Kontakt des Sozialdiensts.";
                AddWarningWhenDateAfter(caseOverview, xmlCase, diagnosisDate, dateString, fieldNames, comment);
            }
        }
        private static void CheckHistologyDate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase, DateTime diagnosisDate)
        {
            for (int i = 0; i < xmlCase.Histologie.Length; i++)
            {
                var dateString = xmlCase.Histologie[i].Tumor_Histologiedatum;
                var fieldNames = "Diagnosedatum; Tumor Histologiedatum";
                var comment = "Das Diagnosedatum liegt nach dem  Histologiedatum des Tumors.";
                AddWarningWhenGroupDateAfter(caseOverview, xmlCase, diagnosisDate, i, dateString, fieldNames, comment);
            }
        }

        private static void CheckOperationDate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase, DateTime diagnosisDate)
        {
            for (int i = 0; i < xmlCase.Operation.Length; i++)
            {
                var dateString = xmlCase.Operation[i].OP_Datum;
                var fieldNames = "Diagnosedatum; Datum Operation";
                var comment = "Das Diagnosedatum liegt nach dem Datum der Operation.";
                AddWarningWhenGroupDateAfter(caseOverview, xmlCase, diagnosisDate, i, dateString, fieldNames, comment);
            }
        }
        private static void CheckRadioTherapy(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase, DateTime diagnosisDate)
        {
            for (int i = 0; i < xmlCase.Strahlentherapie.Length; i++)
            {
                var dateString = xmlCase.Strahlentherapie[i].Strahlentherapie_Beginn;
                var fieldNames = "Diagnosedatum; Beginndatum Strahlentherapie";
                var comment = "Das Diagnosedatum liegt nach dem Beginndatum der Strahlentherapie.";
                AddWarningWhenGroupDateAfter(caseOverview, xmlCase, diagnosisDate, i, dateString, fieldNames, comment);
            }
        }

        private static void CheckSystemTherapy(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase, DateTime diagnosisDate)
        {
            for (int i = 0; i < xmlCase.Systemtherapie.Length; i++)
            {
                var dateString = xmlCase.Systemtherapie[i].Systemtherapie_Beginn;
                var fieldNames = "Diagnosedatum; Beginndatum Systemtherapie";
                var comment = "Das Diagnosedatum liegt nach dem Beginndatum der Systemtherapie.";
                AddWarningWhenGroupDateAfter(caseOverview, xmlCase, diagnosisDate, i, dateString, fieldNames, comment);
            }
        }

        /// <summary>
        /// Warning for a single date: no suffix. The diagnosis shown in XmlValues is the XML
        /// string, while the comparison used caseOverview's DateTime.
        /// </summary>
        private static void AddWarningWhenDateAfter(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase, DateTime diagnosisDate, string dateString, string fieldNames, string comment)
        {
            WhenDateAfter(diagnosisDate, dateString, caseOverview, () => new CaseProblem
            {
                ProblemType = ProblemType.Warning,
                FieldNames = fieldNames,
                Comments = comment ?? "",
                XmlValues = $"{xmlCase.Diagnose.Diagnosedatum}; {dateString}"
            });
        }
        /// <summary>
        /// Warning for an array entry: " (i+1)" is appended, so the first late radiotherapy reads
        /// "... der Strahlentherapie. (1)".
        /// </summary>
        private static void AddWarningWhenGroupDateAfter(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase, DateTime diagnosisDate, int i, string dateString, string fieldNames, string comment)
        {
            WhenDateAfter(diagnosisDate, dateString, caseOverview, () => new CaseProblem
            {
                ProblemType = ProblemType.Warning,
                FieldNames = fieldNames,
                Comments = comment + $" ({i + 1})",
                XmlValues = $"{xmlCase.Diagnose.Diagnosedatum}; {dateString}"
            });
        }
        /// <summary>
        /// Adds the factory's warning only when the diagnosis is strictly later than a parsable
        /// other date. For example, a diagnosis on 2022-04-10 against a systemic therapy starting
        /// 2022-03-30 is flagged, but the same day is not.
        /// </summary>
        private static void WhenDateAfter(DateTime diagnosisDate, string xmlDateString, CaseOverview caseOverview, System.Func<CaseProblem> warningMaker)
        {
            var otherDate = xmlDateString.FromXmlDate();
            if (otherDate.HasValue && diagnosisDate > otherDate.Value)
            {
                caseOverview.Problems.Add(warningMaker());
            }
        }

    }
}
