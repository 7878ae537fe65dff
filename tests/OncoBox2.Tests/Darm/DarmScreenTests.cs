/*
 * Checks the Darm screens and the data sheet export against the services behind them, after a
 * login activation on the test TDS file. Each form is shown on the test thread, and its DevExpress
 * grids are found by walking the control tree with All. Their row objects are compared with view
 * models that the test fills for the indicator year. EditIndicator drives the modal indicator
 * editor through a timer, and a second activation then reads the edits back. The export test
 * writes an Excel file and reads its cells back through EPPlus.
 */
using System.ComponentModel;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using OfficeOpenXml;
using OncoBox2.Core;
using OncoBox2.Features._Shared.LoginWindow.Services;
using OncoBox2.Features._Shared.LoginWindow.Services.Strategies;
using OncoBox2.Features.Darm;
using OncoBox2.Features.Darm._Shared.Services.EQIndicators;
using OncoBox2.Features.Darm._Shared.Services.KeyIndicators;
using OncoBox2.Features.Darm.BasicData.UI;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.UserControls.PatientList;
using OncoBox2.Features.Darm.CaseList.UI;
using OncoBox2.Features.Darm.CaseProfile.UI;
using OncoBox2.Features.Darm.Export.Services;
using OncoBox2.Features.Darm.Export.UI;
using OncoBox2.Features.Darm.Indicators.UI;
using OncoBox2.Features.Darm.MatrixEQ.EQClinical.UI;
using OncoBox2.Features.Darm.MatrixEQ.EQIndicators.UI;
using OncoBox2.Features.Darm.MatrixEQ.EQPerformance.UI;
using OncoBox2.Features.Darm.Overview.UI;
using OncoBox2.Features.Darm.TodoList.UI;
using Xunit;
using IndicatorModel = OncoBox2.Features.Darm.Indicators.Models.IndicatorModel;

namespace OncoBox2.Tests.Darm;

/// <summary>
/// Opens the Darm screens FrmMain's buttons lead to, after the login activation on the hand-made
/// TDS file, and the data sheet export. Each test logs in with a centre of its own and removes
/// the storage files it created.
/// </summary>
public class DarmScreenTests : IDisposable
{
	private static readonly string DataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Darm");
	private static readonly string StorageFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "OncoBox2");

	private readonly CenterInfo _center = new() { Organ = OrganSystem.Darm, RegistrationNumber = "T" + Guid.NewGuid().ToString("N") };
	private readonly string _addOnFile;
	private readonly bool _addOnFileExisted;
	/// <summary>
	/// These are the temp files the tests write, and Dispose deletes them.
	/// </summary>
	private readonly List<string> _files = new();

	public DarmScreenTests()
	{
		using var md5 = MD5.Create();
		var addOnKey = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes("addon_" + OrganSystem.Darm.Value))).Replace("-", "").ToLowerInvariant();
		_addOnFile = Path.Combine(StorageFolder, addOnKey + ".db");
		_addOnFileExisted = File.Exists(_addOnFile);
	}

	public void Dispose()
	{
		File.Delete(Path.Combine(StorageFolder, _center.Key + ".db"));
		if (!_addOnFileExisted)
			File.Delete(_addOnFile);
		_files.ForEach(File.Delete);
	}

	private async Task Activate()
	{
		var strategy = new DarmLoginActivationStrategy();
		strategy.SetOrgan(OrganSystem.Darm);
		var result = await strategy.ActivateAsync(new LoginActivationRequest(0, 2025, _center, Path.Combine(DataFolder, "tds_darm.xml"), ""));
		// Every test needs a loaded file, so a load error stops the test here.
		Assert.Null(result.LoadErrors);
	}

	private static IEnumerable<T> All<T>(Control root) where T : Control =>
		root.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : Array.Empty<T>()).Concat(All<T>(c)));

	/// <summary>
	/// The index counts GridControls in that depth-first order.
	/// </summary>
	private static GridView Grid(Control root, int index = 0) => (GridView)All<GridControl>(root).ElementAt(index).MainView;

	/// <summary>
	/// Single fails unless exactly one grid has the name.
	/// </summary>
	private static GridView Grid(Control root, string name) => (GridView)All<GridControl>(root).Single(g => g.Name == name).MainView;

	private static T Show<T>() where T : Form, new()
	{
		var form = new T();
		form.Show();
		Application.DoEvents();
		return form;
	}

	/// <summary>
	/// Returns the row objects for handles 0 to RowCount - 1.
	/// </summary>
	private static IEnumerable<object> Rows(GridView view) => Enumerable.Range(0, view.RowCount).Select(view.GetRow);

	[Fact]
	public async Task EachScreenShowsTheRowsItsServiceComputed()
	{
		await Activate();
		var app = MainApp.Instance;
		var year = app.DataService.IndicatorYear;

		using (var form = Show<FrmOverview>())
		{
			var model = new OncoBox2.Features.Darm.Overview.Models.ViewModel(year);
			app.OverviewService.UpdateViewModel(model);
			// The grid's bound rows match the model's rows total by total, in order.
			Assert.Equal(model.OverviewRows.Select(r => r.Total), Rows(Grid(form, "gridControlOverview")).Cast<OncoBox2.Features.Darm.Overview.Models.OverviewRow>().Select(r => r.Total));
			Assert.Equal(model.TumorRows.Select(r => r.Description), Rows(Grid(form, "gridControlTumor")).Cast<OncoBox2.Features.Darm.Overview.Models.TumorRow>().Select(r => r.Description));
			Assert.Equal(model.OverviewRows[0].Total.ToString(), Grid(form, "gridControlOverview").GetRowCellDisplayText(0, "Total"));
			// What a double-click on a count opens: the list of its cases, and from there the case profile.
			var cases = model.OverviewRows[0].CasesByColumn["Total"];
			// The list is built directly, and its grid shows the cases sorted by ID.
			using var patientList = new UcPatientList(new PatientListOptions { Cases = cases, ShowCaseID = true, ShowCaseCategory = true });
			Assert.Equal(cases.Select(c => c.Id).OrderBy(i => i), Rows(Grid(patientList)).Cast<CaseOverview>().Select(c => c.Id));
			using var profile = new UcCaseProfile(cases.Single(c => c.Id == "F1-ONN").CompleteData);
			// The profile of F1-ONN has at least one follow-up row.
			Assert.True(Grid(profile, "gridControlFollowUp").RowCount > 0);
		}
		using (var form = Show<FrmTodoList>())
		{
			Assert.Equal(app.DataService.TodoItems.Count, Grid(form).RowCount);
			Assert.Contains(Rows(Grid(form)).Cast<OncoBox2.Features.Darm._Shared.Models.CaseTodoItem>(), t => t.FallId == "F9-NU" && t.Category == "Nicht-verwertbar");
			// Unticking the non-usable cases takes their rows out of the list.
			All<CheckEdit>(form).Single(c => c.Name == "ShowNonUsableCases").Checked = false;
			All<SimpleButton>(form).Single(b => b.Name == "btnApply").PerformClick();
			// After Apply, only F9's items are gone.
			Assert.Equal(app.DataService.TodoItems.Count(t => t.FallId != "F9-NU"), Grid(form).RowCount);
		}
		using (var form = Show<FrmCaseList>())
		{
			// Both sides are sorted, so only the set of IDs is compared.
			Assert.Equal(app.DataService.Cases.Select(c => c.Id).OrderBy(i => i),
				Rows(Grid(form)).Cast<OncoBox2.Features.Darm._Shared.Models.CaseData>().Select(c => c.D9_Fall_ID).OrderBy(i => i));
		}
		using (var form = Show<FrmBasicData>())
		{
			// The upper grids of Kolon, Rektum and Kolon + Rektum: primary cases in the first row.
			var uppers = All<GridControl>(form).Where(g => g.Name == "gridControlUpper").Select(g => (GridView)g.MainView).ToList();
			// These are the same 2, 3 and 5 primary cases that DarmActivationTests reads from the
			// basic data model.
			Assert.Equal(new[] { "2", "3", "5" }, uppers.Select(v => v.GetRowCellDisplayText(0, "Gesamt")));
		}
		using (var form = Show<FrmIndicators>())
		{
			var rows = Rows(Grid(form)).Cast<IndicatorModel>().ToList();
			// The grid shows the same keys in the same order as the service.
			Assert.Equal(app.IndicatorService.GetIndicators().Select(m => m.Key), rows.Select(r => r.Key));
			var kn04 = rows.Single(r => r.Indicator is Kn04_PsychooncologicalDistressScreening);
			Assert.Equal(("6", "8"), (kn04.Numerator, kn04.Denominator));
		}
		using (var form = Show<FrmEQPerformance>())
		{
			var model = new OncoBox2.Features.Darm.MatrixEQ.EQPerformance.Models.ViewModel(year);
			app.EQPerformanceService.UpdateViewModel(model);
			var views = All<GridControl>(form).Select(g => (GridView)g.MainView).ToList();
			Assert.Equal(3, views.Count);
			// Each of the three grids shows the Gesamt values of its own matrix: Kolon, then
			// Rektum, then Gesamt.
			Assert.Equal(new[] { model.MatrixDataKolon, model.MatrixDataRektum, model.MatrixDataGesamt }.Select(l => l.Select(r => r.Gesamt)),
				views.Select(v => Rows(v).Cast<OncoBox2.Features.Darm.MatrixEQ.EQPerformance.Models.EQRow>().Select(r => r.Gesamt)));
		}
		using (var form = Show<FrmEQClinical>())
		{
			var model = new OncoBox2.Features.Darm.MatrixEQ.EQClinical.Models.ViewModel(year);
			app.EQClinicalService.UpdateViewModel(model);
			var views = All<GridControl>(form).Select(g => (GridView)g.MainView).ToList();
			Assert.Equal(3, views.Count);
			Assert.Equal(new[] { model.MatrixClinicalDataKolon, model.MatrixClinicalDataRektum, model.MatrixClinicalDataGesamt }.Select(l => l.Count),
				views.Select(v => v.RowCount));
			// This keeps three empty matrices from passing the comparison above.
			Assert.True(model.MatrixClinicalDataGesamt.Count > 0);
		}
		using (var form = Show<FrmEQIndicators>())
		{
			// Kolon, Rektum, Gesamt: disease-free after one year, stage I/II of 2023 (see
			// DarmActivationTests.EQIndicatorCountsOnlyTheCasesOfItsScope).
			var dfs = All<UcEQIndicatorGridView>(form)
				.Select(g => Rows(Grid(g)).Cast<IndicatorModel>().Single(m => m.Indicator.GetType().Name.StartsWith("EQKn03")))
				.Select(m => (m.Numerator, m.Denominator));
			// Kolon has 1 of 1, Rektum 0 of 1, and Gesamt 1 of 2.
			Assert.Equal(new[] { ("1", "1"), ("0", "1"), ("1", "2") }, dfs);
		}
	}

	/// <summary>
	/// Clicks "Bearbeiten" on the row of T and, inside the modal editor, runs fill and then
	/// "Speichern".
	/// </summary>
	private static void EditIndicator<T>(FrmIndicators form, Action<UcIndicatorView> fill)
	{
		var view = Grid(form);
		// Focusing the row picks the indicator that btnEdit opens.
		view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => ((IndicatorModel)view.GetRow(h)!).Indicator is T);
		Exception? error = null;
		// The timer ticks every 50 ms while the editor's modal loop pumps messages. The editor
		// opens from the PerformClick below.
		var timer = new System.Windows.Forms.Timer { Interval = 50 };
		timer.Tick += (_, _) =>
		{
			if (Application.OpenForms.OfType<FlyoutDialog>().FirstOrDefault() is not { } dialog)
				return;
			// The timer stops at the first open flyout so that fill runs once, and it is disposed
			// only after the modal call returns.
			timer.Stop();
			try
			{
				fill(All<UcIndicatorView>(dialog).Single());
				All<Button>(dialog).Single(b => b.Text == "Speichern").PerformClick();
			}
			catch (Exception ex)
			{
				error = ex;
				// On a failure the dialog is closed, so the PerformClick below returns and the
				// error can be asserted.
				dialog.Close();
			}
		};
		timer.Start();
		// This returns only after the editor is closed.
		All<SimpleButton>(form).Single(b => b.Name == "btnEdit").PerformClick();
		timer.Dispose();
		Assert.Null(error);
	}

	[Fact]
	public async Task EditedIndicatorValueAndStudyAreSavedAndComeBack()
	{
		await Activate();
		// The first form installs the WinForms context on this thread; nothing pumps it while the
		// test awaits the second login, so the test's own context is put back before.
		var testContext = SynchronizationContext.Current;
		using (var form = Show<FrmIndicators>())
		{
			EditIndicator<Kn11_TherapeuticColoscopyComplicationRate>(form, uc =>
			{
				All<TextEdit>(uc).Single(t => t.Name == "tbNumerator").Text = "2";
				All<TextEdit>(uc).Single(t => t.Name == "tbDenominator").Text = "40";
				All<MemoEdit>(uc).Single(t => t.Name == "memoExplanation").Text = "Zwei Blutungen nach Polypektomie, beide endoskopisch versorgt.";
			});
			EditIndicator<Kn06_StudyParticipationRate>(form, uc =>
			{
				var studies = All<GridControl>(uc).Single(g => g.Name == "gridControlStudies");
				var surface = All<DataGridView>(studies).Single();
				// Finds a column index by its header text.
				int Column(string caption) => surface.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == caption).Index;
				// 3 enrolled at the own centre in row 0 and 2 in another centre in row 1 make the
				// numerator 5 shown below.
				surface.Rows[0].Cells[Column("Name der Studie")].Value = "KOLO-1";
				surface.Rows[0].Cells[Column("Eingebracht im eigenen Zentrum")].Value = 3;
				surface.Rows[1].Cells[Column("Eingebracht in anderem Zentrum")].Value = 2;
			});
			var shown = Rows(Grid(form)).Cast<IndicatorModel>().ToList();
			Assert.Equal(("2", "40"), shown.Where(m => m.Indicator is Kn11_TherapeuticColoscopyComplicationRate).Select(m => (m.Numerator, m.Denominator)).Single());
			Assert.Equal("5", shown.Single(m => m.Indicator is Kn06_StudyParticipationRate).Numerator);
		}
		// The test's own context is put back before awaiting the second activation.
		SynchronizationContext.SetSynchronizationContext(testContext);

		// The second activation reads the stored values back into new indicator objects.
		await Activate();

		var indicators = MainApp.Instance.DataService.GetAllIndicators();
		var kn11 = indicators.OfType<Kn11_TherapeuticColoscopyComplicationRate>().Single();
		Assert.Equal((2, 40), (kn11.Numerator, kn11.Denominator));
		Assert.StartsWith("Zwei Blutungen", kn11.Explanation);
		var kn06 = indicators.OfType<Kn06_StudyParticipationRate>().Single();
		Assert.Equal(5, kn06.Numerator);
		Assert.Equal(("KOLO-1", 3), (kn06.Studies[0].NameOfStudy, kn06.Studies[0].PatientsEnrolledAtOwnCenter));
	}

	[Fact]
	public async Task DataSheetExportWritesTheExpectedCells()
	{
		await Activate();
		var kn06 = MainApp.Instance.DataService.GetAllIndicators().OfType<Kn06_StudyParticipationRate>().Single();
		// One study is filled and one is left blank, and only the filled one shows up in the
		// sheet.
		kn06.UpdateStudies([new(1) { PartnerName = "Klinik A", NameOfStudy = "KOLO-1", PatientsEnrolledAtOwnCenter = 3 }, new(2)]);

		using var ucExport = new UcExportEBView();
		// These fields of the export form are set before IsValid is checked.
		All<TextEdit>(ucExport).Single(t => t.Name == "txtIKNumber").Text = "260123456";
		All<TextEdit>(ucExport).Single(t => t.Name == "txtLocationNumber").Text = "77";
		All<TextEdit>(ucExport).Single(t => t.Name == "txtContactPerson").Text = "Dr. Muster";
		All<ComboBoxEdit>(ucExport).Single(t => t.Name == "cbCollaborationKFRG").SelectedIndex = 1;
		All<ComboBoxEdit>(ucExport).Single(t => t.Name == "cbTudocSystem").SelectedIndex = 2;
		Assert.True(ucExport.IsValid());
		// The name is a unique temp file name, and Dispose deletes the file.
		var file = Path.Combine(Path.GetTempPath(), "eb_darm_" + Guid.NewGuid().ToString("N") + ".xlsx");
		_files.Add(file);

		// Writes the workbook from the data sheet values the form gives.
		new ExcelService().ExportEBExcelDE(file, ucExport.GetDSDataFromInterface());

		using var package = new ExcelPackage(new FileInfo(file));
		var basis = package.Workbook.Worksheets["Basisdaten"];
		// The header holds audit year 2025 and indicator year 2024.
		Assert.Equal("Auditjahr 2025 / Kennzahlenjahr 2024", basis.Cells["A2"].Text);
		// Cell C6 holds the registration number generated for this test's centre.
		Assert.Equal(_center.RegistrationNumber, basis.Cells["C6"].Text);
		Assert.Equal("260123456", basis.Cells["C12"].Text);
		Assert.Equal("Adjumed", basis.Cells["G25"].Text);
		// Kolon primary cases, column Gesamt (K).
		Assert.Equal(2, Convert.ToInt32(basis.Cells["K30"].Value));
		// Each row of the Kolon table stands beside its own label (row 32 stays empty).
		var basicData = new OncoBox2.Features.Darm.BasicData.Models.ViewModel(MainApp.Instance.DataService.IndicatorYear);
		MainApp.Instance.BasicDataService.UpdateViewModel(basicData);
		// The labels lose their markup tags and surrounding spaces before the comparison. Rows 30
		// to 40, less row 32, give ten labels.
		Assert.Equal(basicData.BasicData.BasicKolonUpperDataBindingList.Select(r => Regex.Replace(r.DescriptionText, "<[^>]+>", "").Trim()),
			Enumerable.Range(30, 11).Where(r => r != 32).Select(r => basis.Cells[r, 1].Text));
		var studies = package.Workbook.Worksheets["Studien"];
		// The filled study lands in row 11.
		Assert.Equal(("Klinik A", "KOLO-1", 3), (studies.Cells["A11"].Text, studies.Cells["B11"].Text, Convert.ToInt32(studies.Cells["C11"].Value)));
		// The blank second study leaves row 12 empty.
		Assert.Null(studies.Cells["A12"].Value);
		var kb = package.Workbook.Worksheets["Kennzahlenbogen_(KB)"];
		// KN rows start at row 9 and repeat every 3 rows, for up to 40 of them (rows 9 to 126).
		// Column 15 holds the numerator in the KN row and the denominator one row below. For
		// example, the third KN row is row 15 and its denominator is in row 16.
		int Row(string key) => Enumerable.Range(0, 40).Select(i => 9 + 3 * i).First(r => kb.Cells[r, 1].Text == "KN " + key);
		// KN 4 reads 6 of 8, as counted from the cases.
		Assert.Equal((6, 8), (Convert.ToInt32(kb.Cells[Row("4"), 15].Value), Convert.ToInt32(kb.Cells[Row("4") + 1, 15].Value)));
		// The code leaves KN 6's numerator to the template, which adds up the studies.
		Assert.Equal(3, Convert.ToInt32(kb.Cells[Row("6"), 15].Value));
		// Kn09-14 come after Kn27 in the service's list; the export writes them in key order.
		Assert.Equal((0, 1), (Convert.ToInt32(kb.Cells[Row("17"), 15].Value), Convert.ToInt32(kb.Cells[Row("17") + 1, 15].Value)));
		// The denominator of KN 12 is written as well.
		Assert.NotNull(kb.Cells[Row("12") + 1, 15].Value);
	}
}
