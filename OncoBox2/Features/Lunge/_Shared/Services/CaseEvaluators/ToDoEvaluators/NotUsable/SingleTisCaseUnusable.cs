/*
 * Marks a case not usable when, for its category, the only tumour finding is Tis with M set to MX
 * or M0. Categories NO and CategoryONPatientKeinGewebe are judged on the pretherapeutic T and M
 * pair. CategoryONV needs both the pretherapeutic and the postoperative pairs to match.
 * CategoryONN is judged on the postoperative pair alone. The three category tests exclude one
 * another, so one call adds at most one problem.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.ToDoEvaluators.NotUsable
{
	public class SingleTisCaseUnusable : ICaseEvaluator
	{
		public int Priority => 30;

		public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
		{
			var diagnose = xmlCase.Diagnose;
			var caseCategory = caseOverview.CaseCategory;

			if((caseCategory is LungeCaseCategory.NO or LungeCaseCategory.CategoryONPatientKeinGewebe) &&
				IsTisWithMxOrM0(diagnose.Praeth_T, diagnose.Praeth_M, "Tis", "MX", "M0"))
			{
				// Fehler: Ein Nicht_Zentrumsfall bzw. Ein Verstorben_Fall mit ausschließlich einem Tis ist nicht zählbar.
				AddProblem(caseOverview, "Präth. T; Präth. M", $"{diagnose.Praeth_T}; {diagnose.Praeth_M}");
			}

			if(caseOverview.CaseCategory == LungeCaseCategory.CategoryONV &&
				IsTisWithMxOrM0(diagnose.Praeth_T, diagnose.Praeth_M, "Tis", "MX", "M0") &&
				IsTisWithMxOrM0(diagnose.Postop_T, diagnose.Postop_M, "Tis", "MX", "M0"))
			{
				// Fehler: Ein Transfer_Fall mit ausschließlich einem Tis ist nicht zählbar.
				AddProblem(caseOverview, "Präth. T; Präth. M; Postop. T; Postop. M",
						   $"{diagnose.Praeth_T}; {diagnose.Praeth_M}; {diagnose.Postop_T}; {diagnose.Postop_M}");
			}

			if(caseOverview.CaseCategory == LungeCaseCategory.CategoryONN &&
				IsTisWithMxOrM0(diagnose.Postop_T, diagnose.Postop_M, "Tis", "MX", "M0"))
			{
				// Fehler: Ein PostOpBehandlung_Fall mit ausschließlich einem Tis ist nicht zählbar.
				AddProblem(caseOverview, "Postop. T; Postop. M", $"{diagnose.Postop_T}; {diagnose.Postop_M}");
			}
		}

		/// <summary>
		/// The match is exact and case-sensitive: "Tis" with "M0" is true, while "Tis" with "M1" or
		/// "tis" with "M0" is false.
		/// </summary>
		private static bool IsTisWithMxOrM0(string tValue, string mValue, string tisValue, string mxValue, string m0Value)
		{
			return tValue == tisValue && (mValue == mxValue || mValue == m0Value);
		}

		/// <summary>
		/// All three checks use this helper: it flags the case and records the given field names
		/// and raw values under one common message.
		/// </summary>
		private static void AddProblem(CaseOverview caseOverview, string fieldNames, string xmlValues)
		{
			caseOverview.IsNotUsable = true;
			caseOverview.Problems.Add(
				new CaseProblem
				{
					ProblemType = ProblemType.NotUsable,
					FieldNames = fieldNames,
					Comments = "Ein Fall mit einem alleinigen Tis darf nicht als Primärfall gezählt werden. Bitte ändern Sie den Fall zu einem Nicht-Zentrumsfall.",
					XmlValues = xmlValues
				}
			);
		}
	}
}
