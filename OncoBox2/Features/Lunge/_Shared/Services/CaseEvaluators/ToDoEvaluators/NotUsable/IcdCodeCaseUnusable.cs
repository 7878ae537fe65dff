/*
 * Checks that the diagnosis key for the declared ICD version is filled, and marks the case not
 * usable otherwise. The version is trimmed and compared to "10" and "11"; any other or missing
 * version adds nothing.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.ToDoEvaluators.NotUsable
{
	public class IcdCodeCaseUnusable : ICaseEvaluator
	{
	    public int Priority => 0;

		public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
		{
			// ICD Code - "Fehler"-Meldung

			string icdVersion = xmlCase.Diagnose.Version?.Trim();
			// For version 10, a code that trims to an empty string counts as missing.
			if(icdVersion == "10" && xmlCase.Diagnose.ICD_10.Trim() == "")
			{
				caseOverview.IsNotUsable = true;
				caseOverview.Problems.Add(
					new CaseProblem
					{
						ProblemType = ProblemType.NotUsable,
						Comments = "Es wurde angegeben, dass für den Diagnoseschlüssel ICD-10 verwendet wird.\nDas Feld \"Diagnoseschlüssel - Primärtumor/Lokalrezidiv (ICD-10)\" ist jedoch leer.",
						FieldNames = "ICD-Code Version; Diagnoseschlüssel - Primärtumor/Lokalrezidiv (ICD-10)",
						XmlValues = "10; leer"
					}
				);
			}
			if(icdVersion == "11")
			{
				// For version 11 the field is a list. An empty list fails, and so does a list with
				// any blank entry, so a list with one filled and one blank code is still flagged.
				if(xmlCase.Diagnose.ICD_11.Length == 0 || xmlCase.Diagnose.ICD_11.Any(x => x.Trim() == ""))
				{
					caseOverview.IsNotUsable = true;
					caseOverview.Problems.Add(
						new CaseProblem
						{
							ProblemType = ProblemType.NotUsable,
							Comments = "Es wurde angegeben, dass für den Diagnoseschlüssel ICD-11 verwendet wird.\nDas Feld \"Diagnoseschlüssel - Primärtumor/Lokalrezidiv (ICD-11)\" ist jedoch leer.",
							FieldNames = "ICD-Code Version; Diagnoseschlüssel - Primärtumor/Lokalrezidiv (ICD-11)",
							XmlValues = "11; leer"
						}
					);
				}
			}
		}
	}
}
