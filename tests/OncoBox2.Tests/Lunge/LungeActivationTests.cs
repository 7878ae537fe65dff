/*
 * These tests drive the Lunge module from its XML inputs to its results and exports on the shared
 * MainApp.Instance singleton. Activate points XDG_CONFIG_HOME at a temporary folder, starts a new
 * data file and loads the TDS file before the DigiNet file. It then opens storage for a centre
 * key, runs the evaluators and indicator calculation, and finally applies stored indicator data.
 * Each test then checks cases, indicator view models, overview tables, the result-quality matrix,
 * the Excel export or the DigiNet zip. Dispose restores the variable and deletes the folder after
 * every test, so stored data survives only within one test.
 */
using System.IO.Compression;
using OncoBox2.Core;
using OncoBox2.Features.Lunge;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;
using OncoBox2.Features.Lunge._Shared.Services.XmlLoading;
using OncoBox2.Features.Lunge.DigiNet.Services;
using OncoBox2.Features.Lunge.Export.Models;
using OncoBox2.Features.Lunge.Export.Services;
using OncoBox2.Features.Lunge.Indicators.Models;
using OncoBox2.Xml.Lunge;
using IndicatorViewModel = OncoBox2.Features.Lunge.Indicators.Models.ViewModel;
using Xunit;

namespace OncoBox2.Tests.Lunge;

/// <summary>
/// The Lunge activation as FrmLogin.ActivateLunge runs it, on the hand-made files in Data/Lunge:
/// P001 primary not operated (NO), P002 recurrence (R), P003 distant metastasis only (F) and a
/// case that is no centre case, P004 a primary case without pre-therapeutic staging.
/// </summary>
public class LungeActivationTests : IDisposable
{
	/// <summary>
	/// Read once when the type is initialised, so Dispose can restore the value each test found. A
	/// null here makes SetEnvironmentVariable remove the variable again.
	/// </summary>
	private static readonly string? ConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
	/// <summary>
	/// The sample files are looked up next to the test assembly, so they must be copied to the
	/// output folder.
	/// </summary>
	private static readonly string DataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Lunge");

	/// <summary>
	/// The per-centre LiteDB files go to %AppData%, which Mono takes from XDG_CONFIG_HOME.
	/// </summary>
	private static readonly string StorageFolder = Path.Combine(Path.GetTempPath(), "obx2-lunge-" + Guid.NewGuid().ToString("N"));

	/// <summary>
	/// xUnit creates and disposes one instance per test. StorageFolder is static, so every test
	/// reuses the same path, and this delete leaves it empty for the next test.
	/// </summary>
	public void Dispose()
	{
		Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigHome);
		if (Directory.Exists(StorageFolder))
			Directory.Delete(StorageFolder, true);
	}

	/// <summary>
	/// The steps run in a fixed order: storage location, fresh data, TDS, DigiNet, evaluation,
	/// indicators, then stored values. A tdsFile given as an absolute path still works, because
	/// Path.Combine returns its second argument when that argument is rooted.
	/// </summary>
	internal static async Task<MainApp> Activate(string centerKey, string tdsFile = "tds_valid.xml")
	{
		// This must happen before StorageService.Init, so the per-centre files are created under
		// the temporary folder rather than the real configuration folder.
		Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", StorageFolder);
		var app = MainApp.Instance;
		app.Module = ModuleInfo.DigiNet;
		app.DataService.AuditYear = 2025;
		app.DataService.CenterInfo = new CenterInfo { Organ = OrganSystem.Lunge, RegistrationNumber = "LU-0815", FirstRegistration = new DateTime(2019, 1, 1) };
		// Each load goes into a new file on the shared singleton.
		// DigiNetPatientsMustBeInTheTdsFile shows that after NewFile alone no TDS patients are
		// known.
		app.DataService.NewFile();

		var tdsLoader = new TdsXmlLoader();
		// The assertion message joins the loader's validation problems, so a failing sample file
		// names its problems in the test output.
		Assert.True(tdsLoader.ValidateAndLoadFile(Path.Combine(DataFolder, tdsFile)), string.Join("\n", tdsLoader.ValidationProblems));
		var digiNetLoader = new DigiNetXmlLoader();
		// The DigiNet file is loaded only after the TDS file, because its loader rejects patients
		// that are missing from the TDS data.
		Assert.True(digiNetLoader.ValidateAndLoadFile(Path.Combine(DataFolder, "diginet.xml")), string.Join("\n", digiNetLoader.ValidationProblems));

		app.StorageService.Init(centerKey);
		await app.DataService.RunEvaluators();
		await app.DataService.CalculateIndicators();
		// Stored values are applied after CalculateIndicators, so entered numbers and explanations
		// saved earlier overwrite the freshly calculated indicators. The second Activate in
		// EnteredIndicatorValuesAreSavedAndLoadedBack depends on this.
		app.StorageService.LoadIndicatorData(app.DataService.GetAllIndicators());
		return app;
	}

	/// <summary>
	/// Builds the indicator view model for the data's indicator year. UpdateViewModel then fills in
	/// MatchingCases and each indicator's counts.
	/// </summary>
	private static IndicatorViewModel EvaluateIndicators(MainApp app)
	{
		var model = new IndicatorViewModel(app.DataService.IndicatorYear);
		model.Indicators = new System.ComponentModel.BindingList<IndicatorModel>(app.IndicatorService.GetIndicators());
		app.IndicatorService.UpdateViewModel(model);
		return model;
	}

	/// <summary>
	/// Single throws if no indicator, or more than one, has the type T.
	/// </summary>
	private static KeyIndicatorBase Indicator<T>(IndicatorViewModel model) =>
		model.Indicators.Single(i => i.Indicator is T).Indicator;

	[Fact]
	public async Task ActivationLoadsEvaluatesAndCountsTheSampleFile()
	{
		var app = await Activate("activation");
		var data = app.DataService;

		Assert.Equal("Testsystem", data.ImportInfoXml?.NameTudokusys);
		// Five cases belong to four patients, so one patient has two cases.
		Assert.Equal(["F001", "F002", "F003", "F004", "F005"], data.Cases.Select(c => c.Id));
		Assert.Equal(4, data.Cases.Select(c => c.PatientId).Distinct().Count());
		Assert.Single(data.OperativeExpertise);
		Assert.Equal(["P001", "P002"], data.DigiNetData.Keys.OrderBy(k => k));

		CaseOverview Case(string id) => data.Cases.Single(c => c.Id == id);
		Assert.Equal(LungeCaseCategory.NO, Case("F001").CaseCategory);
		Assert.Equal(LungeCaseCategory.R, Case("F002").CaseCategory);
		Assert.Equal(LungeCaseCategory.F, Case("F003").CaseCategory);
		Assert.True(Case("F004").IsNotRelevant);
		Assert.Equal(new DateTime(2024, 3, 10), Case("F001").CaseDate);
		Assert.Equal(new DateTime(2024, 2, 1), Case("F003").CaseDate);

		// No category for the unstaged primary: not usable, plus its date deficit.
		var f005 = Case("F005");
		Assert.Equal(LungeCaseCategory.Unknown, f005.CaseCategory);
		Assert.True(f005.IsNotUsable);
		Assert.Null(f005.CaseDate);
		Assert.Equal(1, f005.TotalDeficits);
		Assert.Contains(f005.Problems, p => p.ProblemType == ProblemType.NotUsable && p.FieldNames == "Fallkategorie");
		Assert.Contains(data.TodoItems, t => t.FallId == "F005" && t.Category == "Defizit" && t.FieldNames.StartsWith("Diagnosedatum"));
		Assert.Empty(Case("F001").Problems);
		// Result-quality matrix: pre-therapeutic stage IB of the primary case, the recurrence as
		// non-primary case.
		Assert.True(Case("F001").MatrixEQ.IsUICC_I && Case("F001").MatrixEQ.IsPrimaerfaelleGesamt);
		Assert.True(Case("F002").MatrixEQ.IsNichtPrimaerfaelleGesamt);
		Assert.Equal(2024, Case("F002").MatrixEQ.Year);

		var model = EvaluateIndicators(app);
		// Three matching cases agrees with the five cases less F004, which is not relevant, and
		// F005, which is not usable.
		Assert.Equal(3, model.MatchingCases);
		Assert.Equal(1, Indicator<Kn01a_PrimaryCases>(model).Numerator);
		Assert.Equal(2, Indicator<Kn01b_PatientsWithRecurrence>(model).Numerator);
		var distress = Indicator<Kn05_PsychooncologicalDistressScreening>(model);
		// The denominator of 3 equals the three matching cases.
		Assert.Equal((2, 3), (distress.Numerator, distress.Denominator));
		var tumourBoard = Indicator<Kn02a_PretherapeuticTumorBoard>(model);
		Assert.Equal((1, 1), (tumourBoard.Numerator, tumourBoard.Denominator));
		// The primary case not operated and the recurrence count in neither the resections of
		// operated primary cases nor the board after surgery.
		Assert.Equal(0, Indicator<Kn11a_LungResections>(model).Numerator);
		var postopBoard = Indicator<Kn03_TumourBoardAfterSurgicalTreatment>(model);
		Assert.Equal((0, 0), (postopBoard.Numerator, postopBoard.Denominator));
	}

	[Fact]
	public async Task OverviewCountsCasesByCaseYearAndManifestation()
	{
		var app = await Activate("overview");
		var model = new OncoBox2.Features.Lunge.Overview.Models.ViewModel(app.DataService.IndicatorYear);

		app.OverviewService.UpdateViewModel(model);

		// The cast assumes each cell holds a boxed int; any other type throws.
		int Cell(System.Data.DataTable table, int row, string column) => (int)table.Rows[row][column];
		// The 2024 cases sit one year before the audit year 2025, the two without category have no
		// case date.
		Assert.Equal((3, 2, 5), (Cell(model.Overview, 0, "year1"), Cell(model.Overview, 0, "noyear"), Cell(model.Overview, 0, "total")));
		Assert.Equal([1, 1, 3, 3, 1, 0], Enumerable.Range(1, 6).Select(row => Cell(model.Overview, row, "total")));
		// Primary tumour (cat0) and distant metastases (cat2) of the relevant cases; last row counts patients.
		Assert.Equal([2, 1, 3, 3], Enumerable.Range(0, 4).Select(row => Cell(model.Tumors, row, "cat0")));
		Assert.Equal([0, 1, 1, 1], Enumerable.Range(0, 4).Select(row => Cell(model.Tumors, row, "cat2")));
		Assert.Equal(4, Cell(model.Tumors, 3, "total"));
		// Unlike the indicator model, which reports three matching cases, the overview counts all
		// five cases, including the not relevant and the not usable one.
		Assert.Equal((5, 4), (model.MatchingCases, model.MatchingPatients));
	}

	[Fact]
	public async Task ResultQualityFollowsTheFollowUps()
	{
		// One operated primary case (2022, R0, pT1b N0 M0) with tumour-free follow-ups reported
		// actively by the clinical cancer registry.
		var app = MainApp.Instance;
		// This test does not use Activate: it sets no centre info, opens no storage, loads no
		// DigiNet file and leaves XDG_CONFIG_HOME unchanged.
		app.Module = ModuleInfo.ALVARELZert;
		app.DataService.AuditYear = 2025;
		app.DataService.NewFile();
		Assert.True(new TdsXmlLoader().ValidateAndLoadFile(Path.Combine(DataFolder, "tds_followup.xml")));
		await app.DataService.RunEvaluators();
		await app.DataService.CalculateIndicators();

		// Single also checks that the follow-up file holds exactly one case.
		var c = app.DataService.Cases.Single();
		Assert.Equal(LungeCaseCategory.CategoryONN, c.CaseCategory);
		Assert.Equal(LungeCaseEQCategory.PrimaerPt_Lebend_OhneEreignis, c.CaseEQCategory);
		Assert.Equal(LungeCaseEQClinicalCategory.PT_L_OE_1, c.CaseEQClinicalCategoryAfter1Year);
		Assert.Empty(c.Problems);
		Assert.True(c.MatrixEQ.IsUICC_I && c.MatrixEQ.IsFollowUpKlinischesRegisterAktiv && c.MatrixEQ.IsDavonPostthTumorfrei);
		Assert.False(c.MatrixEQ.IsKeineRueckmeldung);

		var model = new OncoBox2.Features.Lunge.MatrixEQ.EQIndicators.Models.ViewModel(app.DataService.IndicatorYear);
		model.Indicators = new System.ComponentModel.BindingList<OncoBox2.Features.Lunge.MatrixEQ.EQIndicators.Models.EQIndicatorModel>(app.EQIndicatorService.GetEQIndicators());
		app.EQIndicatorService.UpdateViewModel(model);
		// EQ indicators are found by their string key. Single throws if the key is absent.
		var followUpRate = model.Indicators.Single(i => i.Key == "1").Indicator;
		Assert.Equal((1, 1), (followUpRate.Numerator, followUpRate.Denominator));
		var diseaseFree = model.Indicators.Single(i => i.Key == "3").Indicator;
		Assert.Equal((1, 1), (diseaseFree.Numerator, diseaseFree.Denominator));
	}

	[Fact]
	public async Task DataSheetExportFillsTheTemplate()
	{
		var app = await Activate("excel");
		var model = EvaluateIndicators(app);
		var site = ((KeyExpertiseIndicator)Indicator<Kn08a_FlexibleBronchoscopy>(model)).SubIndicators[0];
		// The clinic is set on the live model before the export, and the workbook is expected to
		// show it at Expertise_Lunge I11.
		site.Clinic = "Lungenklinik Nord";
		var file = Path.Combine(StorageFolder, "eb.xlsx");

		// The workbook is written into StorageFolder, so Dispose removes it.
		new ExcelService().ExportEBExcelDE(file, new DataSheetExportLunge { ContactPerson = "Dr. Test" });

		using var package = new OfficeOpenXml.ExcelPackage(new FileInfo(file));
		var sheets = package.Workbook.Worksheets;
		// Checks that B7 shows the registration number set in CenterInfo by Activate.
		Assert.Equal("LU-0815", sheets["Basisdaten_Lunge"].Cells["B7"].Text);
		Assert.Equal("Dr. Test", sheets["Basisdaten_Lunge"].Cells["B17"].Text);
		Assert.Equal("Lungenklinik Nord", sheets["Expertise_Lunge"].Cells[11, 9].Text);
		// KB_Lunge: three rows per indicator from row 10, numerator and denominator in column O.
		var kb = sheets["KB_Lunge"];
		// EPPlus cell indexes start at 1, so column 15 is column O. Row 10 is the first block,
		// showing Kn01a's numerator of 1.
		Assert.Equal("1", kb.Cells[10, 15].Text);
		// With three rows per indicator from row 10, row 28 starts block (28 − 10) / 3 + 1 = 7.
		// Its numerator and denominator, 2 and 3, are the distress screening counts.
		Assert.Equal(("2", "3"), (kb.Cells[28, 15].Text, kb.Cells[29, 15].Text));
		Assert.Equal("2024", sheets["Matrix_EQ_2.0"].Cells[32, 3].Text);
	}

	[Fact]
	public async Task AMetastasisWithoutItsLocationIsListedAsUnusable()
	{
		// The folder is created here because this test writes its input file before Activate runs.
		Directory.CreateDirectory(StorageFolder);
		var file = Path.Combine(StorageFolder, "tds_no_location.xml");
		// If the element text does not match exactly, Replace changes nothing and the case keeps
		// its location.
		File.WriteAllText(file, File.ReadAllText(Path.Combine(DataFolder, "tds_valid.xml"))
			.Replace("<Fernmetastase_Lokalisation>OSS</Fernmetastase_Lokalisation>", ""));

		var app = await Activate("no-location", file);

		var metastasisCase = app.DataService.Cases.Single(c => c.Id == "F003");
		Assert.True(metastasisCase.IsNotUsable);
		Assert.Contains(metastasisCase.Problems, p => p.FieldNames == "Tumormanifestation; Lokalisation Fernmetastase");
	}

	[Fact]
	public void SchemaErrorIsReportedWithItsLine()
	{
		MainApp.Instance.DataService.NewFile();
		var loader = new TdsXmlLoader();

		Assert.False(loader.ValidateAndLoadFile(Path.Combine(DataFolder, "tds_schema_error.xml")));
		var problem = loader.ValidationProblems.First();
		// The reported line number refers to the line in the sample file itself.
		Assert.Equal(24, problem.LineNumber);
		Assert.Contains("Zertifizierung", problem.Message);
	}

	[Fact]
	public void DigiNetPatientsMustBeInTheTdsFile()
	{
		MainApp.Instance.DataService.NewFile();
		var loader = new DigiNetXmlLoader();

		// No TDS file is loaded after NewFile, so both DigiNet patients are unknown and the
		// message lists them separated by commas.
		Assert.False(loader.ValidateAndLoadFile(Path.Combine(DataFolder, "diginet.xml")));
		Assert.Contains("P001,P002", loader.ValidationProblems.Single().Message);
	}

	[Fact]
	public async Task EnteredIndicatorValuesAreSavedAndLoadedBack()
	{
		var app = await Activate("storage");
		var model = EvaluateIndicators(app);
		// Kn08a's count is the sum of what its partner sites enter.
		var bronchoscopy = (KeyExpertiseIndicator)Indicator<Kn08a_FlexibleBronchoscopy>(model);
		var site = bronchoscopy.SubIndicators[0];
		site.BeginEdit();
		// The entered value is committed by EndEdit; it becomes the expertise indicator's sum of
		// 420.
		site.SetNumerator(420);
		site.Clinic = "Lungenklinik Nord";
		site.EndEdit();
		// A cancelled edit leaves the sum of the sites as it was.
		bronchoscopy.BeginEdit();
		site.SetNumerator(999);
		// Cancelling the parent's edit also rolls back the change made to its site, so the sum
		// stays 420.
		bronchoscopy.CancelEdit();
		Assert.Equal(420, bronchoscopy.Numerator);
		bronchoscopy.BeginEdit();
		bronchoscopy.Explanation = "Zählung aus dem Endoskopiebuch";
		bronchoscopy.EndEdit();
		var studies = (Kn07_ShareOfStudyPatients)Indicator<Kn07_ShareOfStudyPatients>(model);
		// The numerator 6 checked after reloading is 4 patients included at the own location plus
		// 2 from another centre.
		studies.UpdateStudies([new StudyKN07Model(1) { NameOfStudy = "LuStudy", IncludedAtOwnLocation_col3 = 4, IncludedFromOtherCenter_col5 = 2 }]);
		app.StorageService.SaveIndicatorData(app.DataService.GetAllIndicators().ToArray());

		// The second activation uses the same key without Dispose in between. It therefore reads
		// the values saved just above into a newly evaluated data set.
		app = await Activate("storage");
		model = EvaluateIndicators(app);
		bronchoscopy = (KeyExpertiseIndicator)Indicator<Kn08a_FlexibleBronchoscopy>(model);
		Assert.Equal(420, bronchoscopy.SubIndicators[0].Numerator);
		Assert.Equal("Lungenklinik Nord", bronchoscopy.SubIndicators[0].Clinic);
		Assert.Equal(420, bronchoscopy.Numerator);
		Assert.Equal("Zählung aus dem Endoskopiebuch", bronchoscopy.Explanation);
		studies = (Kn07_ShareOfStudyPatients)Indicator<Kn07_ShareOfStudyPatients>(model);
		Assert.Equal(6, studies.Numerator);
		Assert.Equal("LuStudy", studies.Studies.Single().NameOfStudy);
	}

	[Fact]
	public async Task StudyEditCancelRestoresTheStudies()
	{
		var app = await Activate("kn07");
		// The indicator is taken straight from the data service, without a view model.
		var studies = (Kn07_ShareOfStudyPatients)app.DataService.GetAllIndicators().Single(i => i is Kn07_ShareOfStudyPatients);
		studies.BeginEdit();
		studies.Studies = [new StudyKN07Model(1) { NameOfStudy = "A", IncludedAtOwnLocation_col3 = 3 }];
		studies.Explanation = "first";
		studies.EndEdit();

		studies.BeginEdit();
		// The study is changed in place, so the restore after CancelEdit requires that the state
		// saved at BeginEdit does not share this study object.
		studies.Studies[0].NameOfStudy = "B";
		studies.Studies[0].IncludedAtOwnLocation_col3 = 9;
		studies.Explanation = "second";
		studies.CancelEdit();

		Assert.Equal("A", studies.Studies.Single().NameOfStudy);
		Assert.Equal(3, studies.Numerator);
		Assert.Equal("first", studies.Explanation);
	}

	[Fact]
	public async Task DigiNetExportWritesOneSealedEntryPerPatient()
	{
		var app = await Activate("diginet");
		var zipFile = Path.Combine(StorageFolder, "diginet.zip");

		var count = await new DigiNetXmlExportService().ExportDigiNet(zipFile, app.DataService);

		// One entry is written for each of the two DigiNet patients, P001 and P002.
		Assert.Equal(2, count);
		using var zip = ZipFile.OpenRead(zipFile);
		Assert.Equal(["_P001.xml", "_P002.xml"], zip.Entries.Select(e => e.Name).OrderBy(n => n));
		string Read(string name)
		{
			using var reader = new StreamReader(zip.GetEntry(name)!.Open());
			return reader.ReadToEnd();
		}
		var p001 = Read("_P001.xml");
		// If the element is missing, the group value is empty and decodes to zero bytes, so the
		// length check below fails.
		var sealedIdentity = System.Text.RegularExpressions.Regex.Match(p001, "<encrypted-patient>([^<]+)</encrypted-patient>").Groups[1].Value;
		// A sealed box is 48 bytes longer than its message and never holds the plain name.
		Assert.True(Convert.FromBase64String(sealedIdentity).Length > 48);
		Assert.DoesNotContain("Muster", p001);
		// Only usable cases with the DigiNet study go into the medical part.
		Assert.Contains("<FallID>F001</FallID>", p001);
		Assert.DoesNotContain("<FallID>", Read("_P002.xml"));
	}
}
