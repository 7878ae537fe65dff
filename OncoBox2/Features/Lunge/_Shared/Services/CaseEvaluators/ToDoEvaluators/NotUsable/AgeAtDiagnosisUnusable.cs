/*
 * Marks a lung case not usable when its age-at-diagnosis field is null, empty or whitespace,
 * setting the case flag and adding one NotUsable problem that reports the value as empty.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.ToDoEvaluators.NotUsable
{
	public class AgeAtDiagnosisUnusable : ICaseEvaluator
	{
	    public int Priority => 0;

		public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
		{
			if(string.IsNullOrWhiteSpace(xmlCase.Diagnose.Alter))
			{
				caseOverview.IsNotUsable = true;
				caseOverview.Problems.Add(
					new CaseProblem
					{
						ProblemType = ProblemType.NotUsable,
						FieldNames = "Alter bei Diagnose",
						Comments = "Das Alter bei Diagnose ist leer.",
						XmlValues = "leer"
					}
				);
			}
		}
	}
}
