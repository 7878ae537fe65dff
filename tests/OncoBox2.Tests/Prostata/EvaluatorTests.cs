/*
 * Checks the prostate case evaluators end to end, one case at a time. Evaluate builds a fixed
 * baseline case and lets the test's lambda alter it. It then loads the case into its own
 * DataService for audit year 2025, runs the evaluators and returns the single resulting
 * CaseOverview. Each test then asserts category, risk class, UICC stages or usability at the edges
 * of their rules. No state carries from one call to the next.
 */
using OncoBox2.Features.Prostata._Shared.Models;
using OncoBox2.Features.Prostata._Shared.Services;
using OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.UICCEvaluators;
using OncoBox2.Xml.Prostata;
using Xunit;
using Zertifizierung = OncoBox2.Xml.Prostata.OncoBoxProstataPatientFallDiagnoseZertifizierung;
using Manifestation = OncoBox2.Xml.Prostata.tumormanifestation_mehrfachtypWert;

namespace OncoBox2.Tests.Prostata;

/// <summary>
/// Each case starts as a complete category 1 case (cT1c N0 M0, PSA 5, Gleason 3+3, active
/// surveillance), is changed, then evaluated through DataService.RunEvaluators.
/// </summary>
public class EvaluatorTests
{
	/// <summary>
	/// The change runs after the baseline is built and before loading, so it can replace whole
	/// lists or null out single fields. Single() fails the test if anything other than exactly one
	/// case comes out.
	/// </summary>
	private static CaseOverview Evaluate(Action<OncoBoxProstataPatientFall> change)
	{
		var fall = new OncoBoxProstataPatientFall
		{
			Fallinformation = new() { FallID = "T-1", Falldokumentation = "A" },
			Diagnose = new()
			{
				Zertifizierung = Zertifizierung.N, Tumormanifestation = [Manifestation.PC], Diagnosedatum = "2025-03-01",
				Alter = "70", Version = "10", ICD_10 = "C61", PSA_Wert = "5", Praeth_T = "T1c", Praeth_N = "N0", Praeth_M = "M0",
			},
			Histologie = [new() { Zeitpunkt_Gleason = "praeth", Gleason_Score1 = "3", Gleason_Score2 = "3" }],
			Systemtherapie = [new() { Systemtherapie_Therapieart = "AS", Systemtherapie_Beginn = "2025-03-10" }],
		};
		change(fall);
		// Each call makes its own DataService, so Cases holds only the case built here. Audit year
		// 2025 matches the year of the baseline's dates.
		var data = new DataService { AuditYear = 2025 };
		data.ProcessPatient(new OncoBoxProstataPatient { Stammdaten = new() { OncoBoxID = "1" }, Fall = [fall] });
		data.RunEvaluators();
		return data.Cases.Single();
	}

	/// <summary>
	/// Builds one operation with a single OPS code and the given Zufallsbefund flag, always on the
	/// same fixed date.
	/// </summary>
	private static OncoBoxProstataPatientFallOperation Operation(string ops, string zufallsbefund) =>
		new() { OP_Datum = "2025-04-01", OPS = [ops], Zufallsbefund = zufallsbefund };

	/// <summary>
	/// Each assertion takes away or contradicts one requirement and expects NotDefined. The
	/// exception is the complete incidental-finding case, which shows that setup reaches Z before
	/// its PSA date is removed.
	/// </summary>
	[Fact]
	public void CategoriesRejectCasesMissingARequirement()
	{
		// Active surveillance next to another therapy group is no longer category 1.
		Assert.Equal(ProstataCaseCategory.NotDefined,
			Evaluate(f => f.Systemtherapie = [.. f.Systemtherapie, new() { Systemtherapie_Therapieart = "HO" }]).CaseCategory);
		// One incidental finding among the operations rules out category 2.
		Assert.Equal(ProstataCaseCategory.NotDefined,
			Evaluate(f => { f.Systemtherapie = []; f.Operation = [Operation("5-604.1", "N"), Operation("5-604.2", "J")]; }).CaseCategory);

		// An incidental finding at cystoprostatectomy needs a dated PSA.
		void Incidental(OncoBoxProstataPatientFall f)
		{
			// Clears the therapies so only the operation decides the category, then supplies the
			// postoperative Gleason time, the pTNM and the PSA date that this path reads.
			f.Systemtherapie = [];
			f.Operation = [Operation("5-576.20", "J")];
			f.Histologie[0].Zeitpunkt_Gleason = "postop";
			f.Diagnose.Postop_T = "T2";
			f.Diagnose.Postop_N = "N0";
			f.Diagnose.Postop_M = "M0";
			f.Diagnose.Datum_PSA = "2025-03-01";
		}
		Assert.Equal(ProstataCaseCategory.Z, Evaluate(Incidental).CaseCategory);
		// The same case with only Datum_PSA cleared, so losing Z is due to the missing PSA date
		// alone.
		Assert.Equal(ProstataCaseCategory.NotDefined, Evaluate(f => { Incidental(f); f.Diagnose.Datum_PSA = null; }).CaseCategory);

		// Zertifizierung R together with Version 9 meets no category in this setup.
		Assert.Equal(ProstataCaseCategory.NotDefined,
			Evaluate(f => { f.Diagnose.Zertifizierung = Zertifizierung.R; f.Diagnose.Version = "9"; }).CaseCategory);
		// Distant metastasis only, but no manifestation given.
		Assert.Equal(ProstataCaseCategory.NotDefined, Evaluate(f =>
		{
			// With Zertifizierung ja and an empty manifestation list, a dated OSS metastasis alone
			// still gives no category.
			f.Diagnose.Zertifizierung = Zertifizierung.ja;
			f.Diagnose.Tumormanifestation = [];
			f.Fernmetastase = [new() { Fernmetastase_Lokalisation = "OSS", Fernmetastase_Diagnosedatum = "2025-03-01" }];
		}).CaseCategory);
	}

	/// <summary>
	/// Each assertion moves one input from the low-risk baseline (PSA 5, Gleason 3+3, cT1c N0 M0)
	/// just across a boundary.
	/// </summary>
	[Fact]
	public void RiskClassBoundaries()
	{
		ProstataRiskClass Risk(Action<OncoBoxProstataPatientFall> change) => Evaluate(change).RiskClass;

		// PSA 10 is still low risk, so that bound includes 10. The comma value 10,5 is read as
		// above 10 and gives medium.
		Assert.Equal(ProstataRiskClass._1_LocRisikoGering, Risk(f => f.Diagnose.PSA_Wert = "10"));
		Assert.Equal(ProstataRiskClass._2_LocRisikoMittel, Risk(f => f.Diagnose.PSA_Wert = "10,5"));
		// PSA 20 stays medium and 20.1 is high, so this bound includes 20, and a dot works as
		// decimal separator as well as a comma.
		Assert.Equal(ProstataRiskClass._2_LocRisikoMittel, Risk(f => f.Diagnose.PSA_Wert = "20"));
		Assert.Equal(ProstataRiskClass._3_LocRisikoHoch, Risk(f => f.Diagnose.PSA_Wert = "20.1"));
		// Gleason 3+4 gives medium, and a first score of 5 (5+3) gives high.
		Assert.Equal(ProstataRiskClass._2_LocRisikoMittel, Risk(f => f.Histologie[0].Gleason_Score2 = "4"));
		Assert.Equal(ProstataRiskClass._3_LocRisikoHoch, Risk(f => f.Histologie[0].Gleason_Score1 = "5"));
		// T3a, N1 and M1b each outrank the low PSA and Gleason values and give classes 4, 5 and 6
		// in turn.
		Assert.Equal(ProstataRiskClass._4_LokalFortgeschritten, Risk(f => f.Diagnose.Praeth_T = "T3a"));
		Assert.Equal(ProstataRiskClass._5_LokalFortgeschrittenN1, Risk(f => f.Diagnose.Praeth_N = "N1"));
		Assert.Equal(ProstataRiskClass._6_AdvEv, Risk(f => f.Diagnose.Praeth_M = "M1b"));
	}

	[Fact]
	public void UiccStagesFromTnm()
	{
		// Reads UICCPraeth after one change to the clinical cT1c N0 M0.
		UICCStadium Praeth(Action<OncoBoxProstataPatientFall> change) => Evaluate(change).UICCPraeth;
		Assert.Equal(UICCStadium._0, Praeth(f => f.Diagnose.Praeth_T = "T0"));
		Assert.Equal(UICCStadium.II, Praeth(f => f.Diagnose.Praeth_T = "T2c"));
		Assert.Equal(UICCStadium.III, Praeth(f => f.Diagnose.Praeth_T = "T3b"));
		// N1 or M1 gives IV even with the baseline T1c.
		Assert.Equal(UICCStadium.IV, Praeth(f => f.Diagnose.Praeth_N = "N1"));
		Assert.Equal(UICCStadium.IV, Praeth(f => f.Diagnose.Praeth_M = "M1c"));
		// A blank M gives Unknown rather than a stage.
		Assert.Equal(UICCStadium.Unknown, Praeth(f => f.Diagnose.Praeth_M = " "));
		// A postoperative pT2 gives II before the clinical T3 is looked at.
		Assert.Equal(UICCStadium.II, Praeth(f => { f.Diagnose.Praeth_T = "T3"; f.Diagnose.Postop_T = "T2"; }));

		// Sets all three postoperative values. M defaults to null, so most calls leave it absent.
		UICCStadium Postop(string t, string n, string? m = null) =>
			Evaluate(f => { f.Diagnose.Postop_T = t; f.Diagnose.Postop_N = n; f.Diagnose.Postop_M = m; }).UICCPostop;
		Assert.Equal(UICCStadium.II, Postop("T2", "N0"));
		Assert.Equal(UICCStadium.III, Postop("T3a", "N0"));
		Assert.Equal(UICCStadium.IV, Postop("T4", "N1"));
		// An empty postoperative N is enough to make the stage Unknown.
		Assert.Equal(UICCStadium.Unknown, Postop("T2", ""));
		// Stage 0 reads the postoperative M, the other stages the clinical one.
		Assert.Equal(UICCStadium.Unknown, Postop("T0", "N0"));
		// pT0 pN0 needs a postoperative M0 to reach stage 0, while the previous call with M null
		// gave Unknown.
		Assert.Equal(UICCStadium._0, Postop("T0", "N0", "M0"));
		// A clinical M1a makes pT2 pN0 stage IV.
		Assert.Equal(UICCStadium.IV,
			Evaluate(f => { f.Diagnose.Praeth_M = "M1a"; f.Diagnose.Postop_T = "T2"; f.Diagnose.Postop_N = "N0"; f.Diagnose.Postop_M = "M1a"; }).UICCPostop);
	}

	[Fact]
	public void UsabilityNeedsAgeDiagnosisDateAndALocatedMetastasis()
	{
		// Age 0 is accepted while -1 and text are not, so zero lies inside the accepted range.
		Assert.False(Evaluate(f => f.Diagnose.Alter = "0").IsNotUsable);
		Assert.True(Evaluate(f => f.Diagnose.Alter = "-1").IsNotUsable);
		Assert.True(Evaluate(f => f.Diagnose.Alter = "x").IsNotUsable);
		Assert.True(Evaluate(f => f.Diagnose.Diagnosedatum = null).IsNotUsable);
		// A metastasis entry without a location does not count (and does not stop the load).
		Assert.True(Evaluate(f =>
		{
			// Adds Manifestation.Item2 together with a metastasis entry that has a date but no
			// Fernmetastase_Lokalisation, which leaves the case not usable.
			f.Diagnose.Tumormanifestation = [Manifestation.PC, Manifestation.Item2];
			f.Fernmetastase = [new() { Fernmetastase_Diagnosedatum = "2025-03-01" }];
		}).IsNotUsable);
	}
}
