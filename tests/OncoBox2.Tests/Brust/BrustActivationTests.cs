using OncoBox2.Core;
using OncoBox2.Features.Brust;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.KeyIndicators;
using OncoBox2.Features.Brust._Shared.Services.XmlLoading;
using OncoBox2.Xml.Brust;
using Xunit;

namespace OncoBox2.Tests.Brust;

/// <summary>
/// The services MainApp builds, on the sample file (BrustSample).
/// </summary>
public class BrustActivationTests : IDisposable
{
	private const int IndicatorYear = BrustSample.IndicatorYear;
	private readonly BrustSample _sample = new();

	private static string DataFile(string name) => BrustSample.DataFile(name);

	private Task<MainApp> Activate(string file = "tds_brust.xml") => _sample.Activate(file);

	public void Dispose() => _sample.Dispose();

	[Fact]
	public async Task LoadsCasesAndGivesCategoriesAndProblems()
	{
		var app = await Activate();
		var data = app.DataService;

		Assert.Equal("TestDoku", data.ImportInfoXml!.NameTudokusys);
		Assert.Equal(8, data.Cases.Count);
		var categories = data.Cases.ToDictionary(c => c.Id, c => c.CaseCategory);
		Assert.Equal(BrustCaseCategory.ONN, categories["F1"]);
		Assert.Equal(BrustCaseCategory.ONV, categories["F2"]);
		Assert.Equal(BrustCaseCategory.NO, categories["F3"]);
		Assert.Equal(BrustCaseCategory.R, categories["F4"]);
		Assert.Equal(BrustCaseCategory.F, categories["F5"]);
		Assert.Equal(BrustCaseCategory.NONE, categories["F6"]);

		// No category: not usable; the histology dated before the diagnosis: a warning.
		var f6 = data.Cases.Single(c => c.Id == "F6");
		Assert.True(f6.IsNotUsable);
		Assert.Contains(f6.Problems, p => p.ProblemType == ProblemType.NotUsable && p.FieldNames == "Fallkategorie");
		var f1 = data.Cases.Single(c => c.Id == "F1");
		Assert.Equal(1, f1.TotalWarnings);
		Assert.False(f1.IsNotUsable);

		// The to-do list shows every problem of every case.
		var todo = new Features.Brust.TodoList.Models.ViewModel();
		app.TodoService.UpdateViewModel(todo);
		Assert.Equal(data.Cases.Sum(c => c.Problems.Count), todo.TodoItems.Count);
		Assert.Contains(todo.TodoItems, t => t.FallId == "F6" && t.Category == "Nicht-verwertbar");
	}

	[Fact]
	public void InvalidFileIsRefusedWithItsLine()
	{
		MainApp.Instance.DataService.NewFile();
		var loader = new TdsXmlLoader();
		Assert.False(loader.ValidateAndLoadFile(DataFile("tds_brust_invalid.xml")));
		Assert.Contains(loader.ValidationProblems, p => p.LineNumber == 9 && p.Message.Contains("Zertifizierung"));
	}

	[Fact]
	public async Task IndicatorsCountTheirCases()
	{
		var app = await Activate();
		var model = new Features.Brust.Indicators.Models.ViewModel(IndicatorYear);
		model.Indicators = new(app.IndicatorService.GetIndicators());
		app.IndicatorService.UpdateViewModel(model);
		var byType = model.Indicators.ToDictionary(m => m.Indicator.GetType(), m => m.Indicator);

		// Primary cases (Primärfall, PräDCIS: NO, ONV, ONN); only F1 has a dated postoperative board.
		var kn01 = byType[typeof(Kn01_PostoperativeTumourBoard)];
		Assert.Equal((1, 3), (kn01.Numerator, kn01.Denominator));
		// Primary, recurrence and metastasis cases of 2025; distress screening "J" in F1 and F4.
		var kn09 = byType[typeof(Kn09_PsychooncologicalDistressScreening)];
		Assert.Equal((2, 5), (kn09.Numerator, kn09.Denominator));
		// Cases of 2022 and the case without category stay out of the indicator year.
		Assert.Equal(5, model.MatchingCases);
		Assert.Equal("13a", model.Indicators.Single(m => m.Indicator is Kn13a_PrimaryCasesBreastCancer).Key);
		// Primary cases (F1-F3) in 13a, the recurrence F4 and the metastasis F5 in 13b.
		Assert.Equal((3, 2), (byType[typeof(Kn13a_PrimaryCasesBreastCancer)].Numerator, byType[typeof(Kn13b_PatientsWith1stLocalRecurrence)].Numerator));
		// Histological confirmation and revision surgeries: the operated primary cases F1 (ONN) and F2 (ONV).
		foreach (var kn in new[] { byType[typeof(Kn12_PretherapeuticHistologicalConfirmation)], byType[typeof(Kn19_RevisionSurgeries)] })
			Assert.Equal(["F1", "F2"], kn.GetDenominatorCases().Select(c => c.Id).OrderBy(id => id));
	}

	[Fact]
	public async Task BasicDataCountsPrimaryCasesByStageAndGender()
	{
		var app = await Activate();
		var model = new Features.Brust.BasicData.Models.ViewModel(IndicatorYear: IndicatorYear);
		app.BasicDataService.UpdateViewModel(model);

		Assert.Equal(5, model.MatchingCases);
		Assert.Equal(4, model.MatchingPatients);
		// Primary cases: F1 (ONN, postop pT1c), F2 (ONV, cN1) and F3 (NO, cN1).
		var primary = model.BasicData.BasicUpperDataBindingList[0];
		Assert.Equal(("1", "2", "3"), (primary.T1, primary.NPlus, primary.Gesamt));
		// Not yet operated, with a neoadjuvant systemic therapy and surgery recommended by the board:
		// only F3. Operated (BET F1, mastectomy F2), and operated after a neoadjuvant therapy: F2.
		var rows = model.BasicData.BasicUpperDataBindingList;
		Assert.Equal("1", rows[1].Gesamt);
		Assert.Equal("F3", rows[1].BasicDataUpper["Gesamt"].Single().Id);
		Assert.Equal(("2", "1", "1"), (rows[2].Gesamt, rows[3].T1, rows[4].NPlus));
		Assert.Equal("F2", rows[5].BasicDataUpper["Gesamt"].Single().Id);
		var total = model.BasicData.BasicMiddleDataBindingList.Last();
		Assert.Equal(("2", "1", "3"), (total.PatientsWomen, total.PatientsMen, total.PrimaryCasesTotal));
		Assert.Single(model.BasicData.PatientsWithNewRezidiv);
	}

	[Fact]
	public async Task OverviewCountsCasesPerCaseAge()
	{
		var app = await Activate();
		var model = new Features.Brust.Overview.Models.ViewModel(IndicatorYear);
		app.OverviewService.UpdateViewModel(model);

		// Audit year 2026: the cases of 2025 are one year old, those of 2022 four; F6 has no case date.
		var total = model.Overview.Rows[0];
		Assert.Equal((5, 2, 1, 8), ((int)total["Year1"], (int)total["Year4"], (int)total["NoYear"], (int)total["Gesamt"]));
		Assert.Equal(1, (int)model.Overview.Rows[3]["NoYear"]);
		Assert.Equal(8, model.OverviewCases[0, model.Overview.Columns.Count - 1].Count);
		Assert.Equal((2, 2), ((int)model.Tumors.Rows[0]["Gesamt"], (int)model.Tumors.Rows[2]["Gesamt"]));
	}

	[Fact]
	public async Task EQPerformanceGivesTheFollowUpRate()
	{
		var app = await Activate();
		var model = new Features.Brust.MatrixEQ.EQPerformance.Models.ViewModel(IndicatorYear);
		app.EQPerformanceService.UpdateViewModel(model);

		// 2022: two primary cases, one with an active follow-up report.
		var row2022 = model.MatrixBindingList!.Single(r => r.FalldatumIn == "2022");
		Assert.Equal(("2", "1", "1"), (row2022.GrundgesamtheitFollowUp, row2022.FollowUpKlinischesRegisterAktiv, row2022.KeineRueckmeldung));
		Assert.Equal(50m, row2022.FollowUpQuote);
		// The average covers 2021 to 2023.
		Assert.Equal(Features.Brust.MatrixEQ.EQPerformance.Services.EQPerformanceService.FormatFollowUpQuote(50m / 3),
			model.MatrixBindingList!.Last().FollowUpQuoteProzent);

		// F7 (ONN, R0) has a follow-up report one year after the diagnosis: tumour-free and alive,
		// without event; none three years after.
		var f7 = app.DataService.Cases.Single(c => c.Id == "F7");
		Assert.Equal((BrustCaseEQClinicalCategory.PT_L_OE_1, BrustCaseEQClinicalCategory.None),
			(f7.CaseEQClinicalCategoryAfter1Year, f7.CaseEQClinicalCategoryAfter3Years));
		var eqModel = new Features.Brust.MatrixEQ.EQIndicators.Models.ViewModel(IndicatorYear);
		eqModel.Indicators = new(app.EQIndicatorService.GetEQIndicators());
		app.EQIndicatorService.UpdateViewModel(eqModel);
		var followUpRate = eqModel.Indicators.Single(m => m.Key == "1").Indicator;
		Assert.Equal((1, 2), (followUpRate.Numerator, followUpRate.Denominator));
	}

	[Fact]
	public async Task EnteredStudiesAreKeptAndCancelRestoresThem()
	{
		var app = await Activate();
		var kn11 = (Kn11_PatientsEnrolledInAStudy)app.DataService.GetIndicator(typeof(Kn11_PatientsEnrolledInAStudy))!;

		kn11.BeginEdit();
		kn11.Studies[0].NameOfStudy = "GAIN";
		kn11.Studies[0].PatientsEnrolledAtOwnCenter = 2;
		kn11.Studies[1].PatientsEnrolledAfterReferral = 1;
		kn11.EndEdit();
		Assert.Equal(3, kn11.Numerator);

		kn11.BeginEdit();
		kn11.Studies[0].PatientsEnrolledAtOwnCenter = 9;
		kn11.Explanation = "draft";
		kn11.CancelEdit();
		Assert.Equal((2, ""), (kn11.Studies[0].PatientsEnrolledAtOwnCenter, kn11.Explanation));

		app.StorageService.SaveIndicatorData(app.DataService.GetAllIndicators().ToArray());

		app = await Activate();
		var loaded = (Kn11_PatientsEnrolledInAStudy)app.DataService.GetIndicator(typeof(Kn11_PatientsEnrolledInAStudy))!;
		Assert.NotSame(kn11, loaded);
		Assert.Equal(("GAIN", 2, 1), (loaded.Studies[0].NameOfStudy, loaded.Studies[0].PatientsEnrolledAtOwnCenter, loaded.Studies[1].PatientsEnrolledAfterReferral));
		Assert.Equal(3, loaded.Numerator);
	}
}
