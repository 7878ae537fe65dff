/*
 * Warns about case dates that lie after the recorded death date. Evaluate passes the patient from
 * caseOverview to CheckDateOrder, which returns immediately if no death date exists. Otherwise it
 * tests the diagnosis date, then every tumour conference date, then every histology date. Each
 * date later than death appends a Warning to caseOverview.Problems, and strings FromXmlDate cannot
 * parse are left out.
 */
using System;
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.ToDoEvaluators.Warnings
{
    public class DateOfDeathWarnings : ICaseEvaluator
    {
        /// <summary>
        /// Constant 0 for every case.
        /// </summary>
        public int Priority => 0;
        public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
        {
            var patient = caseOverview.Patient;
            CheckDateOrder(caseOverview, xmlCase, patient);
        }
        /// <summary>
        /// Builds the warning through warningMaker only when the other date parses and is later
        /// than deathDate. Equal DateTime values, including any time part, pass.
        /// </summary>
        private static void WhenDateBefore(DateTime deathDate, string xmlDateString, CaseOverview caseOverview, System.Func<CaseProblem> warningMaker)
        {
            var otherDate = xmlDateString.FromXmlDate();
            if (otherDate.HasValue && deathDate < otherDate.Value)
            {
                caseOverview.Problems.Add(warningMaker());
            }
        }
        private static void CheckDateOrder(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase, PatientOverview patient)
        {
            // A missing death date ends the evaluation with no warnings.
            var deathDate = patient.DeathDate;
            if (!deathDate.HasValue) return;

            // XmlValues holds the raw death and diagnosis strings exactly as stored.
            WhenDateBefore(deathDate.Value, xmlCase.Diagnose.Diagnosedatum, caseOverview, () => new CaseProblem
            {
                ProblemType = ProblemType.Warning,
                FieldNames = "Sterbedatum; Diagnosedatum",
                Comments = "Das Sterbedatum liegt vor dem Diagnosedatum.",
                XmlValues = $"{patient.DeathDateXml}; {xmlCase.Diagnose.Diagnosedatum}"
            });

            CheckTumorkonfDate(caseOverview, xmlCase, patient, deathDate.Value);
            CheckHistologyDate(caseOverview, xmlCase, patient, deathDate.Value);
        }

        private static void CheckHistologyDate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase, PatientOverview patient, DateTime deathDate)
        {
            // Each histology gets its own warning; for example, the third entry dated after death
            // ends with "(3)". Entries without a parsable date are skipped but still counted.
            for (int i = 0; i < xmlCase.Histologie.Length; i++)
            {
                var dateString = xmlCase.Histologie[i].Tumor_Histologiedatum;
                var histologyDate = dateString.FromXmlDate();
                if (histologyDate.HasValue && deathDate < histologyDate.Value)
                {
                    caseOverview.Problems.Add(new CaseProblem
                    {
                        ProblemType = ProblemType.Warning,
                        FieldNames = "Sterbedatum; Tumor Histologiedatum",
                        Comments = "Das Sterbedatum liegt vor dem Tumor Histologiedatum." + $" ({i + 1})",
                        XmlValues = $"{patient.DeathDateXml}; {dateString}"
                    });
                }
            }
        }

        private static void CheckTumorkonfDate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase, PatientOverview patient, DateTime deathDate)
        {
            // All conferences are compared regardless of type, each numbered by its 1-based array
            // position.
            for (int i = 0; i < xmlCase.Tumorkonferenz.Length; i++)
            {
                var dateString = xmlCase.Tumorkonferenz[i].Tumorkonferenz_Datum;
                var tumourKonfDate = dateString.FromXmlDate();
                if (tumourKonfDate.HasValue && deathDate < tumourKonfDate.Value)
                {
                    caseOverview.Problems.Add(new CaseProblem
                    {
                        ProblemType = ProblemType.Warning,
                        FieldNames = "Sterbedatum; Datum Tumorkonferenz",
                        Comments = "Das Sterbedatum liegt vor dem Datum Tumorkonferenz." + $" ({i + 1})",
                        XmlValues = $"{patient.DeathDateXml}; {dateString}"
                    });
                }
            }
        }
    }
}
