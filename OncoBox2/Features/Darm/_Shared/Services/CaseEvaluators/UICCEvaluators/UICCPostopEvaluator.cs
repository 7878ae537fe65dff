/*
 * Derives the postoperative UICC stage from the case's Postop_T, Postop_N and Postop_M codes and
 * stores it on the case overview. Evaluate computes the stage first. Only when debug mode is on
 * does it also add an Info problem that shows the trimmed raw codes next to the stage's name and
 * value. GetPostopUICCStadium walks an ordered rule table in which the first matching rule
 * returns, so moving a rule can change the stage that a code triple gets.
 */
using OncoBox2.Core;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.UICCEvaluators;

public class UICCPostopEvaluator : ICaseEvaluator
{
	public int Priority => 20;

	public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
	{
		// Set before the debug message so the message can read the stored stage back; an Unknown
		// result shows as a blank name with value -1.
		caseOverview.UICCPostop = GetPostopUICCStadium(xmlCase);

		if (AppConstants.IsDebugModeON)
		{
			OncoBoxDarmPatientFallDiagnose diagnose = xmlCase.Diagnose;
			caseOverview.Problems.Add(new()
			                          {
			                              ProblemType = ProblemType.Info,
			                              FieldNames  = "UICC-Stadium (postoperativ)",
			                              XmlValues
				                          = $"Postop_T={diagnose.Postop_T?.Trim()}, Postop_N={diagnose.Postop_N?.Trim()}, Postop_M={diagnose.Postop_M?.Trim()}",
			                              Comments
				                          = $"Postoperatives UICC-Stadium: {caseOverview.UICCPostop.Name} ({caseOverview.UICCPostop.Value})"
			                          });
		}
	}

	private static UICCStadium GetPostopUICCStadium(OncoBoxDarmPatientFall xmlCase)
	{
		OncoBoxDarmPatientFallDiagnose diag     = xmlCase.Diagnose;

		// Any missing or whitespace-only code yields Unknown at once, so every later rule sees
		// three non-blank values; TNM.Is also trims before comparing, so "T3 " matches "T3".
		if (string.IsNullOrWhiteSpace(diag.Postop_T) ||
		    string.IsNullOrWhiteSpace(diag.Postop_N) ||
		    string.IsNullOrWhiteSpace(diag.Postop_M))
			return UICCStadium.Unknown;

		// Stadium 0
		if (TNM.Is(diag.Postop_T, "Tis") &&
		    TNM.Is(diag.Postop_N, "N0") &&
		    TNM.Is(diag.Postop_M, "M0"))
			return UICCStadium._0;

		// Stadium I
		if (TNM.Is(diag.Postop_T, "T1", "T2") &&
		    TNM.Is(diag.Postop_N, "N0") &&
		    TNM.Is(diag.Postop_M, "M0"))
			return UICCStadium.I;

		// Stadium II
		if (TNM.Is(diag.Postop_T, "T4") &&
		    TNM.Is(diag.Postop_N, "N0") &&
		    TNM.Is(diag.Postop_M, "M0")) return UICCStadium.II;
		if (TNM.Is(diag.Postop_T, "T3") &&
		    TNM.Is(diag.Postop_N, "N0") &&
		    TNM.Is(diag.Postop_M, "M0")) return UICCStadium.IIA;
		if (TNM.Is(diag.Postop_T, "T4a") &&
		    TNM.Is(diag.Postop_N, "N0") &&
		    TNM.Is(diag.Postop_M, "M0")) return UICCStadium.IIB;
		if (TNM.Is(diag.Postop_T, "T4b") &&
		    TNM.Is(diag.Postop_N, "N0") &&
		    TNM.Is(diag.Postop_M, "M0")) return UICCStadium.IIC;

		// Stadium III
		if (TNM.Is(diag.Postop_T, "T4") &&
		    TNM.Is(diag.Postop_N,
		           "N1", "N1a", "N1b", "N1c",
		           "N2", "N2a", "N2b") &&
		    TNM.Is(diag.Postop_M, "M0")) return UICCStadium.III;
		if (TNM.Is(diag.Postop_T, "T1") &&
		    TNM.Is(diag.Postop_N, "N2") &&
		    TNM.Is(diag.Postop_M, "M0")) return UICCStadium.III;
		if (TNM.Is(diag.Postop_T, "T2") &&
		    TNM.Is(diag.Postop_N, "N2") &&
		    TNM.Is(diag.Postop_M, "M0")) return UICCStadium.III;
		if (TNM.Is(diag.Postop_T, "T3") &&
		    TNM.Is(diag.Postop_N, "N2") &&
		    TNM.Is(diag.Postop_M, "M0")) return UICCStadium.III;
		if (TNM.Is(diag.Postop_T, "T4a") &&
		    TNM.Is(diag.Postop_N, "N2") &&
		    TNM.Is(diag.Postop_M, "M0")) return UICCStadium.III;
		// T1 or T2 with any N1 variant is IIIA here, but T1 or T2 with plain N2 has already
		// returned III above.
		if (TNM.Is(diag.Postop_T, "T1", "T2") &&
		    TNM.Is(diag.Postop_N, "N1", "N1a", "N1b", "N1c") &&
		    TNM.Is(diag.Postop_M, "M0")) return UICCStadium.IIIA;
		if (TNM.Is(diag.Postop_T, "T1") &&
		    TNM.Is(diag.Postop_N, "N2a") &&
		    TNM.Is(diag.Postop_M, "M0")) return UICCStadium.IIIA;
		// Its T1 and T2 N1 or N2a cases have already matched earlier, so in effect it adds N2b
		// with M0.
		if (TNM.Is(diag.Postop_T, "T1", "T2") &&
		    TNM.Is(diag.Postop_N,
		           "N1", "N1a", "N1b", "N1c",
		           "N2", "N2a", "N2b") &&
		    TNM.Is(diag.Postop_M, "M0")) return UICCStadium.IIIB;
		if (TNM.Is(diag.Postop_T, "T2", "T3") &&
		    TNM.Is(diag.Postop_N, "N2a") &&
		    TNM.Is(diag.Postop_M, "M0")) return UICCStadium.IIIB;
		// Example: T3, N1a, M0 fails every earlier rule, since none of them pairs T3 with an N1
		// variant, and lands here as IIIB.
		if (TNM.Is(diag.Postop_T, "T3", "T4a") &&
		    TNM.Is(diag.Postop_N, "N1", "N1a", "N1b", "N1c") &&
		    TNM.Is(diag.Postop_M, "M0")) return UICCStadium.IIIB;
		if (TNM.Is(diag.Postop_T, "T3", "T4a") &&
		    TNM.Is(diag.Postop_N, "N2b") &&
		    TNM.Is(diag.Postop_M, "M0")) return UICCStadium.IIIC;
		if (TNM.Is(diag.Postop_T, "T4a") &&
		    TNM.Is(diag.Postop_N, "N2a") &&
		    TNM.Is(diag.Postop_M, "M0")) return UICCStadium.IIIC;
		if (TNM.Is(diag.Postop_T, "T4b") &&
		    TNM.Is(diag.Postop_N,
		           "N1", "N1a", "N1b", "N1c",
		           "N2", "N2a", "N2b") &&
		    TNM.Is(diag.Postop_M, "M0")) return UICCStadium.IIIC;

		// Stadium IV
		if (TNM.Is(diag.Postop_T, OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.Postop_T.Postop_T_values.All) &&
		    TNM.Is(diag.Postop_N, OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.Postop_N.Postop_N_values.All))
		{
			// Reached only when T and N are both among the listed field values; M is then compared
			// exactly, so T3, N1, M1b gives IVB, and M0 or any other M code falls through to
			// Unknown.
			if (TNM.Is(diag.Postop_M, "M1")) return UICCStadium.IV;
			if (TNM.Is(diag.Postop_M, "M1a")) return UICCStadium.IVA;
			if (TNM.Is(diag.Postop_M, "M1b")) return UICCStadium.IVB;
			if (TNM.Is(diag.Postop_M, "M1c")) return UICCStadium.IVC;
		}

		// Also reached for complete codes the table does not cover, such as Tis with N1 and M0, or
		// T codes outside the listed set.
		return UICCStadium.Unknown;
	}
}
