/*
 * Warns, in one module only, when the UICC stage that matters for the case category is the bare
 * value "IV", which is too coarse for the base data; the message asks for "IVA" or "IVB". The
 * category decides which stage field is read, so at most one of the two checks runs.
 */
using Ardalis.SmartEnum;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;
using OncoBox2.Core;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.ToDoEvaluators.Warnings
{
	public class UICCStadiumWarnings : ICaseEvaluator
	{
		public int Priority => 30;

		public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
		{
			// The check only applies in the ALVAREL-Zert module.
			if(MainApp.Instance.Module.Value != (int)ModuleInfo.ALVARELZert)
				return;

			#region Praeth_Stadium

			// These categories are judged by the pretherapeutic stage, while
			// CategoryONN below uses the postoperative one.
			if(caseOverview.CaseCategory is LungeCaseCategory.NO or LungeCaseCategory.CategoryONV or LungeCaseCategory.CategoryONPatientKeinGewebe)
			{
				// Trimming lets " IV " match, while "IVA", "IVB" and all other values pass; the
				// warning reports the trimmed value.
				string praethStadium = xmlCase.Diagnose.Praeth_Stadium.Trim();
				if(praethStadium == "IV")
				{
					string fieldName = "Präth. UICC-Stadium";
					string comment = $"Das präth. UICC-Stadium \"IV\" ist für eine Zuordnung zu den Basisdaten nicht ausreichend. Es ist \"IVA\" oder \"IVB\" zu dokumentieren.";

					caseOverview.Problems.Add(
						new CaseProblem
						{
							ProblemType = ProblemType.Warning,
							Comments = comment,
							FieldNames = fieldName,
							XmlValues = praethStadium ?? ""
						}
					);
				}
			}

			#endregion Praeth_Stadium

			#region Postop_Stadium

			// Only CategoryONN reads the postoperative stage; categories not named here or above
			// get no stage check.
			if(caseOverview.CaseCategory == LungeCaseCategory.CategoryONN)
			{
				string postopStadium = xmlCase.Diagnose.Postop_Stadium.Trim();
				if(postopStadium == "IV")
				{
					string fieldName = "Postop. UICC-Stadium";
					string comment = $"Das postth. UICC-Stadium \"IV\" ist für eine Zuordnung zu den Basisdaten nicht ausreichend. Es ist \"IVA\" oder \"IVB\" zu dokumentieren.";

					caseOverview.Problems.Add(
						new CaseProblem
						{
							ProblemType = ProblemType.Warning,
							Comments = comment,
							FieldNames = fieldName,
							XmlValues = postopStadium ?? ""
						}
					);
				}
			}

			#endregion Postop_Stadium
		}
	}
}
