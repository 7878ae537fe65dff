/*
 * Runs the Darm login activation on the test TDS file and checks what the program derives from it.
 * This covers case categories, sites and dates, problems and to-do items, counts for key and EQ
 * indicators, basic data, and indicator values kept in storage. Activate hands a
 * DarmLoginActivationStrategy a request with an import mode, audit year 2025, this test's centre
 * and a file path, and the result carries load, storage and indicator-load errors. Results are
 * read from the MainApp.Instance services, or from view models that the test builds for the
 * indicator year and lets a service fill.
 */
using System.ComponentModel;
using System.Security.Cryptography;
using System.Text;
using OncoBox2.Core;
using OncoBox2.Features._Shared.AddOnDoku;
using OncoBox2.Features._Shared.LoginWindow.Models;
using OncoBox2.Features._Shared.LoginWindow.Services;
using OncoBox2.Features._Shared.LoginWindow.Services.Strategies;
using OncoBox2.Features.Darm;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.UICCEvaluators;
using OncoBox2.Features.Darm._Shared.Services.EQIndicators;
using OncoBox2.Features.Darm._Shared.Services.KeyIndicators;
using OncoBox2.Features.Darm._Shared.Services.Util;
using OncoBox2.Xml.Darm;
using Xunit;
using EQIndicatorsVM = OncoBox2.Features.Darm.MatrixEQ.EQIndicators.Models.ViewModel;
using IndicatorsVM = OncoBox2.Features.Darm.Indicators.Models.ViewModel;

namespace OncoBox2.Tests.Darm;

/// <summary>
/// Runs the Darm login activation on the hand-made TDS file (AuditYear 2025, so the indicator
/// year is 2024) and checks what the program derives from it. Each test logs in with a centre of
/// its own and removes the storage files it created.
/// </summary>
public class DarmActivationTests : IDisposable
{
	/// <summary>
	/// The test files are copied beside the test assembly, under Data/Darm.
	/// </summary>
	private static readonly string DataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Darm");
	/// <summary>
	/// The storage databases lie in this folder, under the user's application data.
	/// </summary>
	private static readonly string StorageFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "OncoBox2");

	/// <summary>
	/// A new GUID for each instance keeps each test's storage file, which is named by the centre
	/// key, apart from the others.
	/// </summary>
	private readonly CenterInfo _center = new() { Organ = OrganSystem.Darm, RegistrationNumber = "T" + Guid.NewGuid().ToString("N") };
	private readonly string _addOnFile;
	private readonly bool _addOnFileExisted;

	public DarmActivationTests()
	{
		using var md5 = MD5.Create();
		// The add-on file name is the lower-case hex MD5 of "addon_" plus the organ value, with
		// the dashes removed. Whether the file exists is noted now, before any activation can
		// create it.
		var addOnKey = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes("addon_" + OrganSystem.Darm.Value))).Replace("-", "").ToLowerInvariant();
		_addOnFile = Path.Combine(StorageFolder, addOnKey + ".db");
		_addOnFileExisted = File.Exists(_addOnFile);
	}

	public void Dispose()
	{
		File.Delete(Path.Combine(StorageFolder, _center.Key + ".db"));
		// Only an add-on file that this test created is removed, so one already on the machine
		// stays.
		if (!_addOnFileExisted)
			File.Delete(_addOnFile);
	}

	private async Task<LoginActivationResult> Activate(string fileName = "tds_darm.xml", int importModeIndex = 0)
	{
		var strategy = new DarmLoginActivationStrategy();
		strategy.SetOrgan(OrganSystem.Darm);
		// Import mode 0 gives module ALVARELZert and mode 1 gives EDIUM, as the first test checks.
		// 2025 is the audit year.
		return await strategy.ActivateAsync(new LoginActivationRequest(importModeIndex, 2025, _center, Path.Combine(DataFolder, fileName), ""));
	}

	/// <summary>
	/// Single fails unless exactly one loaded case has that ID.
	/// </summary>
	private static CaseOverview Case(string id) => MainApp.Instance.DataService.Cases.Single(c => c.Id == id);

	/// <summary>
	/// A null count stays null, so a count that was not computed never equals an expected number.
	/// </summary>
	private static (int? Numerator, int? Denominator) Counts(KeyIndicatorBase indicator) => (indicator.Numerator, indicator.Denominator);

	[Fact]
	public async Task ActivationLoadsEvaluatesAndFeedsEveryService()
	{
		var result = await Activate();

		Assert.Null(result.LoadErrors);
		Assert.Null(result.StorageInitError);
		Assert.Null(result.IndicatorLoadError);
		var app = MainApp.Instance;
		Assert.Equal(ModuleInfo.ALVARELZert, app.Module);
		// The system name is taken from the import information in the file.
		Assert.Equal("Testsystem", app.DataService.ImportInfoXml?.NameTudokusys);
		Assert.Equal(11, app.DataService.Cases.Count);
		// Activation points the add-on documentation at a Darm case source.
		Assert.Equal("DarmAddOnCaseSource", AddOnDokuApp.CaseSource.GetType().Name);
		Assert.Contains(app.DataService.GetAllIndicators(), i => i is Kn04_PsychooncologicalDistressScreening);
		// 15 of all the indicators are EQ indicators.
		Assert.Equal(15, app.DataService.GetAllIndicators().OfType<EQIndicatorBase>().Count());

		var year = app.DataService.IndicatorYear;
		var overview = new OncoBox2.Features.Darm.Overview.Models.ViewModel(year);
		app.OverviewService.UpdateViewModel(overview);
		var todo = new OncoBox2.Features.Darm.TodoList.Models.ViewModel(year);
		app.TodoService.UpdateViewModel(todo);
		var basicData = new OncoBox2.Features.Darm.BasicData.Models.ViewModel(year);
		app.BasicDataService.UpdateViewModel(basicData);
		// The indicator view model needs its indicator list set before the service fills it.
		var indicators = new IndicatorsVM(year) { Indicators = new BindingList<OncoBox2.Features.Darm.Indicators.Models.IndicatorModel>(app.IndicatorService.GetIndicators()) };
		app.IndicatorService.UpdateViewModel(indicators);
		var performance = new OncoBox2.Features.Darm.MatrixEQ.EQPerformance.Models.ViewModel(year);
		app.EQPerformanceService.UpdateViewModel(performance);
		var clinical = new OncoBox2.Features.Darm.MatrixEQ.EQClinical.Models.ViewModel(year);
		app.EQClinicalService.UpdateViewModel(clinical);
		// TotalCases counts all 11 cases of the file, whatever their year.
		Assert.All(new[] { basicData.TotalCases, indicators.TotalCases, performance.TotalCases, clinical.TotalCases }, n => Assert.Equal(11, n));
		// The year 2024 holds the eight usable cases F1–F8; F9 is not usable, F10/F11 are from 2023.
		Assert.Equal(8, basicData.MatchingCases);
		Assert.Equal(8, indicators.MatchingCases);

		// A second activation with import mode 1 switches the module and again holds 11 cases, not
		// 22.
		await Activate(importModeIndex: 1);
		Assert.Equal(ModuleInfo.EDIUM, app.Module);
		Assert.Equal(11, app.DataService.Cases.Count);
	}

	[Fact]
	public async Task FileAgainstTheSchemaIsRefusedWithItsProblems()
	{
		var result = await Activate("tds_darm_invalid.xml");

		Assert.NotNull(result.LoadErrors);
		// The invalid file is refused, and its schema problems name the offending elements.
		Assert.Contains(result.LoadErrors!, p => p.Message.Contains("Zertifizierung"));
		Assert.Contains(result.LoadErrors!, p => p.Message.Contains("Blutgruppe"));
		// StorageInitError stays null when the load fails.
		Assert.Null(result.StorageInitError);
	}

	[Fact]
	public async Task EvaluatorsGiveEachCaseItsCategoryAndSite()
	{
		await Activate();

		var expected = new Dictionary<string, DarmCaseCategory>
		{
			["F1-ONN"] = DarmCaseCategory.ONN, ["F2-ONV"] = DarmCaseCategory.ONV, ["F3-NO"] = DarmCaseCategory.NO,
			["F4-E"] = DarmCaseCategory.E, ["F5-WW"] = DarmCaseCategory.WW, ["F6-R"] = DarmCaseCategory.R,
			["F7-F"] = DarmCaseCategory.F, ["F8-RWW"] = DarmCaseCategory.RWW,
		};
		// F9 and the 2023 cases are left out of this table.
		foreach (var pair in expected)
			Assert.Equal(pair.Value, Case(pair.Key).CaseCategory);

		// The site lists follow the order of DataService.Cases, and the unusable F9 still counts
		// as Kolon.
		Assert.Equal(new[] { "F1-ONN", "F4-E", "F6-R", "F7-F", "F9-NU", "F10-ONN-2023" },
			MainApp.Instance.DataService.Cases.Where(c => c.IsKolon).Select(c => c.Id));
		Assert.Equal(new[] { "F2-ONV", "F3-NO", "F5-WW", "F8-RWW", "F11-ONN-2023" },
			MainApp.Instance.DataService.Cases.Where(c => c.IsRektum).Select(c => c.Id));
		Assert.Equal(new[] { "F9-NU" }, MainApp.Instance.DataService.Cases.Where(c => c.IsNotUsable).Select(c => c.Id));
		// The neoadjuvant case is staged before therapy, the operated one after surgery.
		Assert.Equal(UICCStadium.IIIB, Case("F2-ONV").UICCPraeth);
		Assert.Equal(UICCStadium.IIA, Case("F1-ONN").UICCPostop);
	}

	[Fact]
	public async Task CaseDateIsTheOperationForOperatedCasesElseTheDiagnosis()
	{
		await Activate();

		Assert.Equal(new DateTime(2024, 3, 1), CaseDateUtil.GetCaseDate(Case("F1-ONN")));
		Assert.Equal(new DateTime(2024, 4, 15), CaseDateUtil.GetCaseDate(Case("F2-ONV")));
		Assert.Equal(new DateTime(2024, 6, 1), CaseDateUtil.GetCaseDate(Case("F4-E")));
		Assert.Equal(new DateTime(2024, 4, 20), CaseDateUtil.GetCaseDate(Case("F3-NO")));
		Assert.Equal(new DateTime(2024, 2, 15), CaseDateUtil.GetCaseDate(Case("F5-WW")));
		Assert.Equal(new DateTime(2024, 8, 1), CaseDateUtil.GetCaseDate(Case("F7-F")));
		// The CaseDate on each case holds the same value that GetCaseDate computes.
		Assert.All(MainApp.Instance.DataService.Cases, c => Assert.Equal(CaseDateUtil.GetCaseDate(c), c.CaseDate));
	}

	[Fact]
	public async Task ToDoListHoldsEachProblemAndCountsDeficitsAndWarnings()
	{
		await Activate();

		var data = MainApp.Instance.DataService;
		// Every problem of every case becomes one to-do item, so the two counts match.
		Assert.Equal(data.Cases.Sum(c => c.Problems.Count), data.TodoItems.Count);
		var wwCase = Case("F5-WW");
		Assert.Equal(4, wwCase.TotalDeficits);
		Assert.Equal(1, wwCase.TotalWarnings);
		// The field names of one problem are joined by "; ".
		Assert.Contains(wwCase.Problems, p => p.ProblemType == ProblemType.Warning && p.FieldNames == "Diagnosedatum; Tumor Histologiedatum");
		// A not-usable problem names the field behind it.
		Assert.Contains(Case("F9-NU").Problems, p => p.ProblemType == ProblemType.NotUsable && p.FieldNames == "Alter bei Diagnose");
		// Only rectum primary cases are asked for the pretherapeutic imaging.
		Assert.Equal(new[] { "F2-ONV", "F3-NO", "F5-WW", "F11-ONN-2023" },
			data.Cases.Where(c => c.Problems.Any(p => p.FieldNames.EndsWith("Präth. Bildgebung"))).Select(c => c.Id));
	}

	[Fact]
	public async Task AMetastasisWithoutItsLocationIsListedAsUnusable()
	{
		// The temp file is named by the centre key so that no two tests share it. Every
		// Fernmetastase_Lokalisation element with that exact value is removed.
		var file = Path.Combine(Path.GetTempPath(), _center.Key + ".xml");
		File.WriteAllText(file, File.ReadAllText(Path.Combine(DataFolder, "tds_darm.xml"))
			.Replace("<Fernmetastase_Lokalisation>HEP</Fernmetastase_Lokalisation>", ""));
		try
		{
			var result = await Activate(file);

			// The file still passes the schema without the element, and the missing value shows up
			// as a problem instead.
			Assert.Null(result.LoadErrors);
			Assert.True(Case("F3-NO").IsNotUsable);
			Assert.Contains(Case("F3-NO").Problems, p => p.FieldNames == "Tumormanifestation; Lokalisation Fernmetastase");
		}
		finally
		{
			// The temp file is removed even when an assertion fails.
			File.Delete(file);
		}
	}

	[Fact]
	public async Task IndicatorsCountTheCasesOfTheIndicatorYear()
	{
		await Activate();
		var app = MainApp.Instance;
		var model = new IndicatorsVM(app.DataService.IndicatorYear) { Indicators = new BindingList<OncoBox2.Features.Darm.Indicators.Models.IndicatorModel>(app.IndicatorService.GetIndicators()) };
		app.IndicatorService.UpdateViewModel(model);

		// Returns the indicator of the single row whose indicator is of type T.
		KeyIndicatorBase Get<T>() => model.Indicators.Single(m => m.Indicator is T).Indicator;
		// Distress screening: primary and recurrence cases of 2024, screened ones in the numerator.
		Assert.Equal((6, 8), Counts(Get<Kn04_PsychooncologicalDistressScreening>()));
		// Anastomotic leakage colon: the elective colon resection with anastomosis, no leakage.
		Assert.Equal((0, 1), Counts(Get<Kn17_AnastomoticLeakageColon>()));
	}

	[Fact]
	public async Task EQIndicatorCountsOnlyTheCasesOfItsScope()
	{
		await Activate();
		var app = MainApp.Instance;
		var model = new EQIndicatorsVM(app.DataService.IndicatorYear);
		// Each scope gets its own indicator list from the service.
		model.IndicatorsKolon = new(app.EQIndicatorService.GetEQIndicators(EQIndicatorScope.Kolon));
		model.IndicatorsRektum = new(app.EQIndicatorService.GetEQIndicators(EQIndicatorScope.Rektum));
		model.IndicatorsGesamt = new(app.EQIndicatorService.GetEQIndicators(EQIndicatorScope.Gesamt));
		app.EQIndicatorService.UpdateViewModel(model);

		// Disease-free after one year, stage I/II of 2023: the colon case is tumour-free, the
		// rectum case has a local recurrence.
		KeyIndicatorBase Dfs(EQIndicatorScope scope) => model.GetIndicators(scope).Single(m => m.Indicator.GetType().Name.StartsWith("EQKn03")).Indicator;
		Assert.Equal((1, 1), Counts(Dfs(EQIndicatorScope.Kolon)));
		Assert.Equal((0, 1), Counts(Dfs(EQIndicatorScope.Rektum)));
		// Gesamt adds both sites: numerators 1 + 0 over denominators 1 + 1 give (1, 2).
		Assert.Equal((1, 2), Counts(Dfs(EQIndicatorScope.Gesamt)));
		// These are the one-year categories of the two 2023 cases behind the counts above.
		Assert.Equal(DarmCaseEQClinicalCategory.PT_L_OE_1, Case("F10-ONN-2023").CaseEQClinicalCategoryAfter1Year);
		Assert.Equal(DarmCaseEQClinicalCategory.PT_L_ME_1, Case("F11-ONN-2023").CaseEQClinicalCategoryAfter1Year);
	}

	[Fact]
	public async Task BasicDataCountsPrimaryCasesPerSite()
	{
		await Activate();
		var app = MainApp.Instance;
		var model = new OncoBox2.Features.Darm.BasicData.Models.ViewModel(app.DataService.IndicatorYear);
		app.BasicDataService.UpdateViewModel(model);

		var data = model.BasicData;
		Assert.Equal("2", data.BasicKolonUpperDataBindingList[0].Gesamt);
		Assert.Equal("3", data.BasicRektumUpperDataBindingList[0].Gesamt);
		// Kolon 2 and Rektum 3 add up to 5 in the combined table.
		Assert.Equal("5", data.BasicKolonAndRektumUpperDataBindingList[0].Gesamt);
	}

	[Fact]
	public async Task EnteredIndicatorValueIsKeptForTheNextLogin()
	{
		await Activate();
		var indicator = MainApp.Instance.DataService.GetAllIndicators().OfType<Kn11_TherapeuticColoscopyComplicationRate>().Single();
		// The values are set between BeginEdit and EndEdit and then saved for this centre.
		indicator.BeginEdit();
		indicator.SetDenominator(40);
		indicator.SetNumerator(2);
		indicator.Explanation = "zwei Blutungen";
		indicator.EndEdit();
		MainApp.Instance.StorageService.SaveIndicatorData([indicator]);

		// The second activation builds new indicator objects and applies the stored values to
		// them.
		var result = await Activate();

		Assert.Null(result.IndicatorLoadError);
		var reloaded = MainApp.Instance.DataService.GetAllIndicators().OfType<Kn11_TherapeuticColoscopyComplicationRate>().Single();
		// A new object shows that the values came from storage, not from the old instance.
		Assert.NotSame(indicator, reloaded);
		Assert.Equal((2, 40), Counts(reloaded));
		Assert.Equal("zwei Blutungen", reloaded.Explanation);
		// 2 of 40 is 5 percent.
		Assert.Equal(5m, reloaded.PercentAchieved);
	}
}
