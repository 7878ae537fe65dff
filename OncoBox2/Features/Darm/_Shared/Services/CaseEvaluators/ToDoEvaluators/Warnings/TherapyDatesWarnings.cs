/*
 * Flags radiotherapies whose recorded span exceeds 180 days. Evaluate supplies the
 * Strahlentherapie array, a selector returning start and end strings, the limit and a message
 * template to CheckDatesInCollection. That method parses both dates of each entry and appends one
 * Warning to caseOverview.Problems per overlong entry.
 */
using System;
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.ToDoEvaluators.Warnings
{
    public class TherapyDatesWarnings : ICaseEvaluator
    {
        /// <summary>
        /// Constant 0 for every case.
        /// </summary>
        public int Priority => 0;
        /// <summary>
        /// Maximum accepted span in days; exactly 180 days produces no warning.
        /// </summary>
        private const int RadioTherapyMaxDays = 180;
        public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
        {                                    
            CheckDatesInCollection(caseOverview, xmlCase.Strahlentherapie,
                                    t => (t.Strahlentherapie_Beginn, t.Strahlentherapie_Ende),
                                    RadioTherapyMaxDays,
                                    "Beginndatum Strahlentherapie; Enddatum Strahlentherapie",
                                    "Die Strahlentherapie ging länger als {0} Tage. ({1})");
        }

        /// <summary>
        /// Generic over the item type: extractor picks the two date strings, and commentText is
        /// formatted with maxDays as {0} and the 1-based index as {1}.
        /// </summary>
        private static void CheckDatesInCollection<T>(CaseOverview caseOverview,T[] items,
                                  Func<T, (string start, string end)> extractor,
                                  int maxDays,
                                  string fieldNames,
                                  string commentText)
        {            
            for (int i = 0; i < items.Length; i++)
            {
                var (startString, endString) = extractor(items[i]);
                var startDate = startString.FromXmlDate();
                var endDate = endString.FromXmlDate();

                // If either date fails to parse the entry is skipped, yet i still advances, so
                // warning numbers stay array positions.
                if (!startDate.HasValue || !endDate.HasValue)
                    continue;

                // Negative spans, where the end precedes the start, never exceed the limit. For
                // example, 2021-01-01 to 2021-07-01 gives 181 TotalDays, which is over 180, so a
                // warning is added.
                var duration = endDate.Value - startDate.Value;
                if (duration.TotalDays > maxDays)
                {
                    caseOverview.Problems.Add(new CaseProblem
                    {
                        ProblemType = ProblemType.Warning,
                        FieldNames = fieldNames,
                        Comments = string.Format(commentText, maxDays, i + 1),
                        XmlValues = $"{startString}; {endString}"
                    });
                }
            }
        }
    }

}
