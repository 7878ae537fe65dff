/*
 * Marks a case not usable when its case category on the overview is Unknown, setting the flag and
 * adding one NotUsable problem that asks for the entries to be checked.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.ToDoEvaluators.NotUsable
{
	public class CaseCategoryUnusable : ICaseEvaluator
	{
		public int Priority => 30;

		public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
		{
			// Fallkategorie - "Fehler"-Meldung

			if(caseOverview.CaseCategory == LungeCaseCategory.Unknown)
			{
				// Only the category already stored on the overview is read; the XML case itself is
				// not consulted.
				caseOverview.IsNotUsable = true;
				caseOverview.Problems.Add(
					new CaseProblem
					{
						ProblemType = ProblemType.NotUsable,
						FieldNames = "Fallkategorie",
						Comments = "Die Fallkategorie kann nicht bestimmt werden. Bitte prüfen Sie die Vollständigkeit der Angaben.",
						XmlValues = "leer"
					}
				);
				return;
			}
		}
	}
}
