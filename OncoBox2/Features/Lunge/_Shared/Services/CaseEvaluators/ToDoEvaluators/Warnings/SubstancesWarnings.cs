/*
 * Warns about system therapy substances that are not in the known value lists. Each system therapy
 * entry is checked in turn for its chemotherapy substance list, its TKI substance and its
 * antibody/immunotherapy substance. Every unknown value adds its own Warning problem. Matching
 * ignores case, and the 1-based entry number is appended to each message so the entry can be
 * located. These warnings leave the case's not-usable flag unchanged.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Systemtherapie.CHT_Substanzen;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Systemtherapie.TKI_Substanz;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Systemtherapie.IM_Substanz;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.ToDoEvaluators.Warnings
{
	public class SubstancesWarnings : ICaseEvaluator
	{
	    public int Priority => 0;

		public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
		{
			CheckSubstancesatSystemtherapie(caseOverview, xmlCase);
		}

		private void CheckSubstancesatSystemtherapie(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
		{
			for(var i = 0; i < xmlCase.Systemtherapie.Length; i++)
			{
				// The index i is used only to pick the entry and number the messages.
				CheckCHTSubstance(caseOverview, xmlCase, i);
				CheckTKISubstance(caseOverview, xmlCase, i);
				CheckIMSubstance(caseOverview, xmlCase, i);
			}
		}

		private static void CheckCHTSubstance(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase, int i)
		{
			var CHTSubstances = xmlCase.Systemtherapie[i].CHT_Substanzen;
			// A chemotherapy list that is empty or holds only blank values is skipped without any
			// warning.
			if(CHTSubstances.Length == 0 || CHTSubstances.All(s => string.IsNullOrWhiteSpace(s)))
			{
				return;
			}

			string fieldName = "Chemotherapie Substanzen";
			string comments = "Ungültige Ausprägung im Feld \"Chemotherapie Substanzen\"";

			foreach(var CHTSubstance in CHTSubstances)
			{
				// Each listed substance is checked on its own, so two unknown names in one entry
				// give two warnings; null or empty items are passed over.
				if(!string.IsNullOrEmpty(CHTSubstance) && !CHT_Substanzen_values.All.Contains(CHTSubstance, StringComparer.OrdinalIgnoreCase))
				{
					caseOverview.Problems.Add(
						new CaseProblem
						{
							ProblemType = ProblemType.Warning,
							FieldNames = fieldName,
							Comments = $"{comments} ({i + 1})",
							XmlValues = CHTSubstance ?? ""
						}
					);
				}
			}
		}

		private static void CheckTKISubstance(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase, int i)
		{
			var TKISubstance = xmlCase.Systemtherapie[i].TKI_Substanz;
			if(string.IsNullOrEmpty(TKISubstance))
			{
				return;
			}

			string fieldName = "TKI-Therapie Substanzen";
			string comments = "Ungültige Ausprägung im Feld \"TKI-Therapie Substanzen\"";

			// The single TKI value is compared case-insensitively, so a lower-case spelling of a
			// listed value passes.
			if(!TKI_Substanz_values.All.Contains(TKISubstance, StringComparer.OrdinalIgnoreCase))
			{
				caseOverview.Problems.Add(
					new CaseProblem
					{
						ProblemType = ProblemType.Warning,
						FieldNames = fieldName,
						Comments = $"{comments} ({i + 1})",
						XmlValues = TKISubstance ?? ""
					}
				);
			}
		}

		private static void CheckIMSubstance(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase, int i)
		{
			var IMSubstance = xmlCase.Systemtherapie[i].IM_Substanz;
			if(string.IsNullOrEmpty(IMSubstance))
			{
				return;
			}

			string fieldName = "Antikörper-/Immuntherapie Substanzen";
			string comments = "Ungültige Ausprägung im Feld \"Antikörper-/Immuntherapie Substanzen\"";

			// The same rule applies here as for TKI: only a non-empty value missing from the IM
			// list warns.
			if(!IM_Substanz_values.All.Contains(IMSubstance, StringComparer.OrdinalIgnoreCase))
			{
				caseOverview.Problems.Add(
					new CaseProblem
					{
						ProblemType = ProblemType.Warning,
						FieldNames = fieldName,
						Comments = $"{comments} ({i + 1})",
						XmlValues = IMSubstance ?? ""
					}
				);
			}
		}
	}
}
