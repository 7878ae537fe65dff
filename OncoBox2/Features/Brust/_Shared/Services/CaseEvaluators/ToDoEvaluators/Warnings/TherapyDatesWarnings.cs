/*
 * Warns when a radiotherapy course lasts longer than 180 days from its start to its end date.
 * Evaluate passes the radiotherapy array and a selector for its two date strings to a generic
 * loop. The loop parses both dates per entry and formats the limit and the one-based entry number
 * into the comment.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;
using OncoBox2.Extensions;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.ToDoEvaluators.Warnings
{
    public class TherapyDatesWarnings : ICaseEvaluator
    {
        public int Priority => 0;

        private const int RadioTherapyMaxDays = 180;

        public void Evaluate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
        {
            CheckDatesInCollection(
                caseOverview,
                xmlCase.Strahlentherapie,
                t => (t.Strahlentherapie_Beginn, t.Strahlentherapie_Ende),
                RadioTherapyMaxDays,
                "Beginndatum Strahlentherapie; Enddatum Strahlentherapie",
                "Die Strahlentherapie ging länger als {0} Tage. ({1})");
        }

        private static void CheckDatesInCollection<T>(
            CaseOverview caseOverview,
            T[] items,
            Func<T, (string Start, string End)> extractor,
            int maxDays,
            string fieldNames,
            string commentText)
        {
            for (var i = 0; i < items.Length; i++)
            {
                var (startString, endString) = extractor(items[i]);
                var startDate = startString.FromXmlDate();
                var endDate = endString.FromXmlDate();

                // An entry without a parseable start or end date is skipped and adds no warning.
                if (!startDate.HasValue || !endDate.HasValue) continue;

                var duration = endDate.Value - startDate.Value;
                // Exactly 180 days passes while 181 days warns. An end before the start gives a
                // negative duration, which never warns.
                if (duration.TotalDays <= maxDays) continue;

                caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.Warning,
                    FieldNames = fieldNames,
                    Comments = string.Format(commentText, maxDays, i + 1),
                    XmlValues = startString + "; " + endString
                });
            }
        }
    }
}
