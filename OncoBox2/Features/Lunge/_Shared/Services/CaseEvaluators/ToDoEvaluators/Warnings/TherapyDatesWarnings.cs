/*
 * Warns when a radiotherapy course lasts longer than 180 days. Each Strahlentherapie entry goes
 * through a generic helper that takes a start/end extractor, a day limit, field names and a format
 * string.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;
using OncoBox2.Extensions;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.ToDoEvaluators.Warnings
{
	public class TherapyDatesWarnings : ICaseEvaluator
	{
	    public int Priority => 0;

		private const int RadioTherapyMaxDays = 180;

		public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
		{
			CheckDatesInCollection(
				caseOverview,
				xmlCase.Strahlentherapie,
				t => (t.Strahlentherapie_Beginn, t.Strahlentherapie_Ende),
				RadioTherapyMaxDays,
				"Beginndatum Strahlentherapie; Enddatum Strahlentherapie",
				"Die Strahlentherapie ging länger als {0} Tage. ({1})"
			);
		}

		private static void CheckDatesInCollection<T>(CaseOverview caseOverview, T[] items, Func<T, (string start, string end)> extractor, int maxDays, string fieldNames, string commentText)
		{
			for(int i = 0; i < items.Length; i++)
			{
				var (start, end) = extractor(items[i]);

				// Both dates go through FromXmlDate; if either yields no value, the entry is
				// skipped without a warning.
				var startDate = start.FromXmlDate();
				var endDate = end.FromXmlDate();

				if(startDate.HasValue && endDate.HasValue)
				{
					var totalDays = (endDate.Value - startDate.Value).TotalDays;
					// The comparison is strict on fractional days: 180 days between the dates
					// passes and 181 warns. The limit fills {0} and the 1-based entry number fills
					// {1}.
					if(totalDays > maxDays)
					{
						caseOverview.Problems.Add(new CaseProblem
						{
							ProblemType = ProblemType.Warning,
							FieldNames = fieldNames,
							Comments = string.Format(commentText, maxDays, i + 1),
							XmlValues = $"{start}; {end}"
						});
					}
				}
			}
		}
	}
}
