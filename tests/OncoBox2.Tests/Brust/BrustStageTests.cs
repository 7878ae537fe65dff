/*
 * Stages a bare Brust case with the pretherapeutic and postoperative UICC evaluators. Node
 * subcategories such as N1a and N1mi must give the same stage as N1.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.UICCEvaluators;
using OncoBox2.Xml.Brust;
using Xunit;

namespace OncoBox2.Tests.Brust;

public class BrustStageTests
{
	/// <summary>
	/// The same T and N go into the pretherapeutic and postoperative fields, with M0 in both, and
	/// each evaluator runs directly on the case without the loader.
	/// </summary>
	private static CaseOverview Staged(string t, string n)
	{
		var xmlCase = new OncoBoxBrustPatientFall
		{
			Fallinformation = new() { FallID = "F" },
			Diagnose = new() { Praeth_T = t, Praeth_N = n, Praeth_M = "M0", Postop_T = t, Postop_N = n, Postop_M = "M0" }
		};
		var patient = new PatientOverview(new OncoBoxBrustPatient { Stammdaten = new() { OncoBoxID = "P" } });
		var caseOverview = new CaseOverview(2026, patient, xmlCase);
		new UICCPraethEvaluator().Evaluate(caseOverview, xmlCase);
		new UICCPostopEvaluator().Evaluate(caseOverview, xmlCase);
		return caseOverview;
	}

	[Fact]
	public void NodeSubcategoriesStageLikeTheirNodeCategory()
	{
		var t1 = Staged("T1c", "N1a");
		// T1 with N1 stages as IIA, so T1c N1a must stage as IIA too, both before therapy and
		// after surgery.
		Assert.Equal((UICCStadium.IIA, UICCStadium.IIA), (t1.UICCPraeth, t1.UICCPostop));
		var t2 = Staged("T2", "N1mi");
		// T2 with N1 stages as IIB, and N1mi must follow N1.
		Assert.Equal((UICCStadium.IIB, UICCStadium.IIB), (t2.UICCPraeth, t2.UICCPostop));
	}
}
