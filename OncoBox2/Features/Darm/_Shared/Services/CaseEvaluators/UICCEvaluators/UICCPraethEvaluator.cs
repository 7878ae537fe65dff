/*
 * Derives the pretherapeutic UICC stage from the case's Praeth_T, Praeth_N and Praeth_M codes and
 * stores it on the case overview. Evaluate stores the stage and then, in debug mode only, records
 * an Info problem that pairs the trimmed raw codes with the stage's name and value. The stage
 * comes from an ordered list of rules in which the first match returns, so the position of each
 * rule matters as much as its codes.
 */
using OncoBox2.Core;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.UICCEvaluators;

public class UICCPraethEvaluator : ICaseEvaluator
{
	public int Priority => 20;

	public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
	{
		// Stored before the debug entry is built, because the entry's comment reads the stage back
		// from the overview.
		caseOverview.UICCPraeth = GetPraethUICCStadium(xmlCase);

		if (AppConstants.IsDebugModeON)
		{
			OncoBoxDarmPatientFallDiagnose diagnose = xmlCase.Diagnose;
			caseOverview.Problems.Add(new()
			                          {
			                              ProblemType = ProblemType.Info,
			                              FieldNames  = "UICC-Stadium (prätherapeutisch)",
			                              XmlValues
				                          = $"Praeth_T={diagnose.Praeth_T?.Trim()}, Praeth_N={diagnose.Praeth_N?.Trim()}, Praeth_M={diagnose.Praeth_M?.Trim()}",
			                              Comments = $"Prätherapeutisches UICC-Stadium: {caseOverview.UICCPraeth.Name} ({caseOverview.UICCPraeth.Value})"
			                          });
		}
	}

	/// <summary>
	/// Same rule table as the postoperative evaluator; the IIIB rule below lists only N2b where the
	/// postoperative one lists every N1 and N2 variant, with the same results.
	/// </summary>
	private static UICCStadium GetPraethUICCStadium(OncoBoxDarmPatientFall xmlCase)
	{
		OncoBoxDarmPatientFallDiagnose diag     = xmlCase.Diagnose;

		// If any of the three codes is null, empty or only whitespace, no rule is tried and the
		// stage is Unknown.
		if (string.IsNullOrWhiteSpace(diag.Praeth_T) ||
		    string.IsNullOrWhiteSpace(diag.Praeth_N) ||
		    string.IsNullOrWhiteSpace(diag.Praeth_M))
			return UICCStadium.Unknown;

		// Stadium 0
		if (TNM.Is(diag.Praeth_T, "Tis") &&
		    TNM.Is(diag.Praeth_N, "N0") &&
		    TNM.Is(diag.Praeth_M, "M0"))
			return UICCStadium._0;

		// Stadium I
		if (TNM.Is(diag.Praeth_T, "T1", "T2") &&
		    TNM.Is(diag.Praeth_N, "N0") &&
		    TNM.Is(diag.Praeth_M, "M0"))
			return UICCStadium.I;

		// Stadium II
		if (TNM.Is(diag.Praeth_T, "T4") &&
		    TNM.Is(diag.Praeth_N, "N0") &&
		    TNM.Is(diag.Praeth_M, "M0")) return UICCStadium.II;
		// Plain T4 with N0 has already returned II; T3 with N0 is IIA here, while T4a and T4b with
		// N0 split into IIB and IIC below.
		if (TNM.Is(diag.Praeth_T, "T3") &&
		    TNM.Is(diag.Praeth_N, "N0") &&
		    TNM.Is(diag.Praeth_M, "M0")) return UICCStadium.IIA;
		if (TNM.Is(diag.Praeth_T, "T4a") &&
		    TNM.Is(diag.Praeth_N, "N0") &&
		    TNM.Is(diag.Praeth_M, "M0")) return UICCStadium.IIB;
		if (TNM.Is(diag.Praeth_T, "T4b") &&
		    TNM.Is(diag.Praeth_N, "N0") &&
		    TNM.Is(diag.Praeth_M, "M0")) return UICCStadium.IIC;

		// Stadium III
		if (TNM.Is(diag.Praeth_T, "T4") &&
		    TNM.Is(diag.Praeth_N,
		           "N1", "N1a", "N1b", "N1c",
		           "N2", "N2a", "N2b") &&
		    TNM.Is(diag.Praeth_M, "M0")) return UICCStadium.III;
		// Plain N2 with T1 through T4a is III; the subdivided N2a and N2b codes are handled by the
		// IIIA to IIIC rules further down.
		if (TNM.Is(diag.Praeth_T, "T1") &&
		    TNM.Is(diag.Praeth_N, "N2") &&
		    TNM.Is(diag.Praeth_M, "M0")) return UICCStadium.III;
		if (TNM.Is(diag.Praeth_T, "T2") &&
		    TNM.Is(diag.Praeth_N, "N2") &&
		    TNM.Is(diag.Praeth_M, "M0")) return UICCStadium.III;
		if (TNM.Is(diag.Praeth_T, "T3") &&
		    TNM.Is(diag.Praeth_N, "N2") &&
		    TNM.Is(diag.Praeth_M, "M0")) return UICCStadium.III;
		if (TNM.Is(diag.Praeth_T, "T4a") &&
		    TNM.Is(diag.Praeth_N, "N2") &&
		    TNM.Is(diag.Praeth_M, "M0")) return UICCStadium.III;
		if (TNM.Is(diag.Praeth_T, "T1", "T2") &&
		    TNM.Is(diag.Praeth_N, "N1", "N1a", "N1b", "N1c") &&
		    TNM.Is(diag.Praeth_M, "M0")) return UICCStadium.IIIA;
		if (TNM.Is(diag.Praeth_T, "T1") &&
		    TNM.Is(diag.Praeth_N, "N2a") &&
		    TNM.Is(diag.Praeth_M, "M0")) return UICCStadium.IIIA;
		// The postoperative table lists every N1 and N2 variant here; the rules around it give the
		// others the same stage.
		if (TNM.Is(diag.Praeth_T, "T1", "T2") &&
		    TNM.Is(diag.Praeth_N, "N2b") &&
		    TNM.Is(diag.Praeth_M, "M0")) return UICCStadium.IIIB;
		// Example: T2, N2a, M0 fails the T1-only N2a rule and the N2b-only rule above and returns
		// IIIB here.
		if (TNM.Is(diag.Praeth_T, "T2", "T3") &&
		    TNM.Is(diag.Praeth_N, "N2a") &&
		    TNM.Is(diag.Praeth_M, "M0")) return UICCStadium.IIIB;
		if (TNM.Is(diag.Praeth_T, "T3", "T4a") &&
		    TNM.Is(diag.Praeth_N, "N1", "N1a", "N1b", "N1c") &&
		    TNM.Is(diag.Praeth_M, "M0")) return UICCStadium.IIIB;
		if (TNM.Is(diag.Praeth_T, "T3", "T4a") &&
		    TNM.Is(diag.Praeth_N, "N2b") &&
		    TNM.Is(diag.Praeth_M, "M0")) return UICCStadium.IIIC;
		if (TNM.Is(diag.Praeth_T, "T4a") &&
		    TNM.Is(diag.Praeth_N, "N2a") &&
		    TNM.Is(diag.Praeth_M, "M0")) return UICCStadium.IIIC;
		// T4b with any N1 or N2 code is IIIC, whatever the N subdivision.
		if (TNM.Is(diag.Praeth_T, "T4b") &&
		    TNM.Is(diag.Praeth_N,
		           "N1", "N1a", "N1b", "N1c",
		           "N2", "N2a", "N2b") &&
		    TNM.Is(diag.Praeth_M, "M0")) return UICCStadium.IIIC;

		// Stadium IV
		if (TNM.Is(diag.Praeth_T, OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.Praeth_T.Praeth_T_values.All) &&
		    TNM.Is(diag.Praeth_N, OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.Praeth_N.Praeth_N_values.All))
		{
			// Entered only when T and N are both among the field's listed values; M then has to be
			// exactly M1 or one of M1a to M1c, so T4b, N0, M1a gives IVA.
			if (TNM.Is(diag.Praeth_M, "M1")) return UICCStadium.IV;
			if (TNM.Is(diag.Praeth_M, "M1a")) return UICCStadium.IVA;
			if (TNM.Is(diag.Praeth_M, "M1b")) return UICCStadium.IVB;
			if (TNM.Is(diag.Praeth_M, "M1c")) return UICCStadium.IVC;
		}

		// Complete but unmatched triples end here, for example any M0 case with a T or N code the
		// table never names.
		return UICCStadium.Unknown;
	}
}
