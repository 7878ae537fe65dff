/*
 * Adds warnings when the patient's recorded death date falls before another date in the case: the
 * diagnosis date, any tumour conference date or any histology date. Evaluate hands the patient
 * overview to CheckDateOrder. CheckDateOrder stops at once when there is no death date and
 * otherwise passes the unwrapped death date to each check. Nothing here sets IsNotUsable, so the
 * case stays usable.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Extensions;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.ToDoEvaluators.Warnings
{
    public class DateOfDeathWarnings : ICaseEvaluator
    {
        public int Priority => 0;

        public void Evaluate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
        {
            var patient = caseOverview.Patient;
            CheckDateOrder(caseOverview, xmlCase, patient);
        }

        /// <summary>
        /// Calls the factory only when the other string parses to a date strictly after the death
        /// date. An unparseable or equal date adds nothing.
        /// </summary>
        private static void WhenDateBefore(DateTime deathDate, string xmlDateString, CaseOverview caseOverview, Func<CaseProblem> warningMaker)
        {
            var otherDate = xmlDateString.FromXmlDate();

            if (otherDate.HasValue && deathDate < otherDate.Value)
            {
                caseOverview.Problems.Add(warningMaker());
            }
        }

        private static void CheckDateOrder(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase, PatientOverview patient)
        {
            // The pattern both tests for a value and unwraps it, so the checks below work with a
            // plain DateTime.
            if (patient.DeathDate is not DateTime deathDate) return;

            WhenDateBefore(deathDate, xmlCase.Diagnose.Diagnosedatum, caseOverview, () => new CaseProblem
            {
                ProblemType = ProblemType.Warning,
                FieldNames = "Sterbedatum; Diagnosedatum",
                Comments = "Das Sterbedatum liegt vor dem Diagnosedatum.",
                XmlValues = patient.DeathDateXml + "; " + xmlCase.Diagnose.Diagnosedatum
            });
            
            CheckTumorkonfDate(caseOverview, xmlCase, patient, deathDate);
            CheckHistologyDate(caseOverview, xmlCase, patient, deathDate);
        }

        /// <summary>
        /// Each histology entry is checked on its own, and the one-based index in the comment
        /// points to the entry. With a death on day 10 and histologies on days 8 and 12, only the
        /// second adds a warning, tagged (2).
        /// </summary>
        private static void CheckHistologyDate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase, PatientOverview patient,  DateTime deathDate)
        {
            for (var i = 0; i < xmlCase.Histologie.Length; i++)
            {
                var cur = xmlCase.Histologie[i];
                var date = cur.Tumor_Histologiedatum;
                var dateOfTumorConf = date.FromXmlDate();
                if (dateOfTumorConf.HasValue && deathDate < dateOfTumorConf.Value)
                {
                    caseOverview.Problems.Add(new CaseProblem
                    {
                        ProblemType = ProblemType.Warning,
                        FieldNames = "Sterbedatum; Tumor Histologiedatum",
                        Comments = $"Das Sterbedatum liegt vor dem Tumor Histologiedatum. ({i+1})",
                        XmlValues = patient.DeathDateXml + "; " + date
                    });
                }
            }
        }

        /// <summary>
        /// Applies the same rule as for histology to the tumour conference entries, each tagged
        /// with its one-based position.
        /// </summary>
        private static void CheckTumorkonfDate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase, PatientOverview patient,  DateTime deathDate)
        {
            for (var i = 0; i < xmlCase.Tumorkonferenz.Length; i++)
            {
                var cur = xmlCase.Tumorkonferenz[i];
                var date = cur.Tumorkonferenz_Datum;
                var dateOfTumorConf = date.FromXmlDate();
                if (dateOfTumorConf.HasValue && deathDate < dateOfTumorConf.Value)
                {
                    caseOverview.Problems.Add(new CaseProblem
                    {
                        ProblemType = ProblemType.Warning,
                        FieldNames = "Sterbedatum; Datum Tumorkonferenz",
                        Comments = $"Das Sterbedatum liegt vor dem Datum Tumorkonferenz. ({i+1})",
                        XmlValues = patient.DeathDateXml + "; " + date
                    });
                }
            }
        }
    }
}
