/*
 * Opens each Lunge WinForms screen after the shared activation and compares what its grids display
 * with what the matching service computes. Flyout indicator dialogs are driven through timers, to
 * check that typed explanations and study lists are saved and read back. Forms are shown and
 * pumped with Application.DoEvents rather than a running message loop. The grid helpers walk the
 * control tree to find GridControl views and read their cells by field name. The constructor stops
 * automatic install of the WinForms synchronization context, and Dispose restores it and cleans up
 * the activation storage.
 */
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features.Lunge;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;
using OncoBox2.Features.Lunge.BasicData.UI;
using OncoBox2.Features.Lunge.CaseList.UI;
using OncoBox2.Features.Lunge.Export.Models;
using OncoBox2.Features.Lunge.Export.Services;
using OncoBox2.Features.Lunge.Export.UI;
using OncoBox2.Features.Lunge.Indicators.Models;
using OncoBox2.Features.Lunge.Indicators.UI;
using OncoBox2.Features.Lunge.MatrixEQ.EQClinical.UI;
using OncoBox2.Features.Lunge.MatrixEQ.EQIndicators.UI;
using OncoBox2.Features.Lunge.MatrixEQ.EQPerformance.UI;
using OncoBox2.Features.Lunge.Overview.UI;
using OncoBox2.Features.Lunge.TodoList.UI;
using Xunit;

namespace OncoBox2.Tests.Lunge;

/// <summary>
/// The screens FrmMain opens for Lunge, shown after the activation of the sample files (see
/// LungeActivationTests) as a user sees them.
/// </summary>
public class LungeScreenTests : IDisposable
{
	/// <summary>
	/// Held only so its Dispose runs here too, restoring XDG_CONFIG_HOME and deleting the shared
	/// storage folder.
	/// </summary>
	private readonly LungeActivationTests _activation = new();

	/// <summary>
	/// The first control would install the WinForms context, and the await of a new load after
	/// a screen was shown would then wait for a message loop that no longer runs.
	/// </summary>
	public LungeScreenTests() => WindowsFormsSynchronizationContext.AutoInstall = false;

	public void Dispose()
	{
		// Restores the default, so later tests get the usual WinForms behaviour.
		WindowsFormsSynchronizationContext.AutoInstall = true;
		_activation.Dispose();
	}

	/// <summary>
	/// DoEvents processes pending messages, so layout and data binding are done before the grids
	/// are read.
	/// </summary>
	private static T Show<T>(T form) where T : Form
	{
		form.Show();
		Application.DoEvents();
		return form;
	}

	/// <summary>
	/// Depth-first, with each parent before its children; the order of grids found follows the
	/// control tree, not their position on screen.
	/// </summary>
	private static IEnumerable<Control> AllControls(Control parent) =>
		parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));

	/// <summary>
	/// The cast throws if a grid uses a view other than GridView.
	/// </summary>
	private static GridView[] Grids(Control form) =>
		AllControls(form).OfType<GridControl>().Select(g => (GridView)g.MainView).ToArray();

	/// <summary>
	/// Rows are read through visible row handles in display order, after any sorting, and as
	/// display text; that is why the expected values are strings.
	/// </summary>
	private static string[] Column(GridView view, string fieldName) =>
		Enumerable.Range(0, view.RowCount).Select(row => view.GetRowCellDisplayText(view.GetVisibleRowHandle(row), fieldName)).ToArray();

	[Fact]
	public async Task EachScreenShowsTheRowsItsServiceComputed()
	{
		var app = await LungeActivationTests.Activate("screens");

		using (var overview = Show(new FrmOverview()))
		{
			// The overview table (seven lines) sits above the tumour table (four lines).
			var grids = Grids(overview).OrderBy(g => g.GridControl.Top).ToArray();
			// Same numbers as the overview service test: the total line first, then the six
			// category lines.
			Assert.Equal(["5", "1", "1", "3", "3", "1", "0"], Column(grids[0], "total"));
			Assert.Equal(["2", "1", "3", "3"], Column(grids[1], "cat0"));
		}

		using (var todo = Show(new FrmTodoList()))
		{
			var rows = Grids(todo).Single();
			// The service marks the items of the cases that pass the filter (not those of the case
			// without relevance).
			Assert.Equal(app.DataService.TodoItems.Where(t => t.MatchesFilter).Select(t => t.FallId), Column(rows, "FallId"));
			Assert.Contains("F005", Column(rows, "FallId"));
		}

		using (var caseList = Show(new FrmCaseList()))
		{
			Assert.Equal(["F001", "F002", "F003", "F004", "F005"], Column(Grids(caseList).Single(), "D9_Fall_ID"));
		}

		using (var basicData = Show(new FrmBasicData()))
		{
			var grids = Grids(basicData);
			// A separate view model is computed only to get the expected values for the grids.
			var model = new OncoBox2.Features.Lunge.BasicData.Models.ViewModel(app.DataService.IndicatorYear);
			app.BasicDataService.UpdateViewModel(model);
			// Indexing relies on the control-tree order putting the totals grid before the
			// surgical expertise grid.
			Assert.Equal(model.BasicData.BasicUpperDataBindingList.Select(r => r.Gesamt), Column(grids[0], "Gesamt"));
			// The surgical expertise list beside it holds the period's operation.
			Assert.Equal(model.BasicData.SurgicalExpertises.Select(s => s.OP_ID), Column(grids[1], "OP_ID"));
			Assert.Single(model.BasicData.SurgicalExpertises);
		}

		using (var indicators = Show(new FrmIndicators()))
		{
			var rows = Grids(indicators).Single();
			Assert.Equal(app.IndicatorService.GetIndicators().Count, rows.RowCount);
			// IndexOf returns -1 if no row has key "5", and indexing the columns with it then
			// throws.
			var kn05 = Array.IndexOf(Column(rows, "Key"), "5");
			Assert.Equal(("2", "3"), (Column(rows, "Numerator")[kn05], Column(rows, "Denominator")[kn05]));
		}

		using (var eqPerformance = Show(new FrmEQPerformance()))
		{
			var model = new OncoBox2.Features.Lunge.MatrixEQ.EQPerformance.Models.ViewModel(app.DataService.IndicatorYear);
			app.EQPerformanceService.UpdateViewModel(model);
			Assert.Equal(model.MatrixBindingList!.Select(r => r.PrimaerfaelleGesamt), Column(Grids(eqPerformance).Single(), "PrimaerfaelleGesamt"));
			Assert.NotEmpty(model.MatrixBindingList!);
		}

		using (var eqClinical = Show(new FrmEQClinical()))
		{
			var model = new OncoBox2.Features.Lunge.MatrixEQ.EQClinical.Models.ViewModel(app.DataService.IndicatorYear);
			app.EQClinicalService.UpdateViewModel(model);
			Assert.Equal(model.MatrixClinicalDataGesamt.Select(r => r.Gesamt), Column(Grids(eqClinical).Single(), "Gesamt"));
			Assert.NotEmpty(model.MatrixClinicalDataGesamt);
		}

		using (var eqIndicators = Show(new FrmEQIndicators()))
		{
			Assert.Equal(app.EQIndicatorService.GetEQIndicators().Select(i => i.Key), Column(Grids(eqIndicators).Single(), "Key"));
		}
	}

	[Fact]
	public async Task IndicatorTextEnteredInTheViewIsSavedAndLoadedBack()
	{
		await LungeActivationTests.Activate("screen-storage");
		const string text = "Die Screenings wurden im Ambulanzbuch nachgetragen.";
		using (var form = Show(new FrmIndicators()))
		{
			var view = Grids(form).Single();
			var kn05 = Array.IndexOf(Column(view, "Key"), "5");

			// The user types the explanation into the opened indicator and saves.
			var timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (_, _) =>
			{
				if (Application.OpenForms.OfType<FlyoutDialog>().FirstOrDefault() is not { } dialog) return;
				timer.Stop();
				// The first MemoEdit in the dialog is taken as the explanation field.
				AllControls(dialog).OfType<MemoEdit>().First().Text = text;
				AllControls(dialog).OfType<Button>().Single(b => b.Text == "Speichern").PerformClick();
			};
			timer.Start();
			form.OpenIndicator(view.GetVisibleRowHandle(kn05));
			// Disposed after OpenIndicator returns, so no tick is left pending for later tests.
			timer.Dispose();
		}

		// Reusing the key shows the explanation came back from storage, not from the running form.
		var app = await LungeActivationTests.Activate("screen-storage");
		var indicator = app.DataService.GetAllIndicators().Single(i => i is Kn05_PsychooncologicalDistressScreening);
		Assert.Equal(text, indicator.Explanation);
	}

	[Fact]
	public async Task AnEQIndicatorOpensOnADoubleClickOnItsRowAndKeepsItsExplanation()
	{
		await LungeActivationTests.Activate("screen-eq");
		const string text = "Das Follow-up wird mit dem Register abgeglichen.";
		using var form = Show(new FrmEQIndicators());
		var view = Grids(form).Single();
		// The timer is not stopped in this test, so a second opened dialog would raise the count
		// to 2 and fail the assertion.
		var opened = 0;
		var timer = new System.Windows.Forms.Timer { Interval = 100 };
		timer.Tick += (_, _) =>
		{
			if (Application.OpenForms.OfType<FlyoutDialog>().FirstOrDefault() is not { } dialog) return;
			opened++;
			AllControls(dialog).OfType<MemoEdit>().First().Text = text;
			AllControls(dialog).OfType<Button>().Single(b => b.Text == "Speichern").PerformClick();
		};
		timer.Start();
		// The grid's inner DataGridView receives the mouse input.
		var surface = AllControls(view.GridControl).OfType<DataGridView>().Single();
		// OnMouseDoubleClick is protected, so it is called through reflection with a two-click
		// left button at the centre of the cell.
		void DoubleClick(System.Drawing.Rectangle r) => typeof(Control).GetMethod("OnMouseDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!
			.Invoke(surface, [new MouseEventArgs(MouseButtons.Left, 2, r.X + r.Width / 2, r.Y + r.Height / 2, 0)]);
		// One on the header sorts; one on the first row opens it.
		DoubleClick(surface.GetCellDisplayRectangle(1, -1, false));
		// Lets the sort finish before the second click targets row 0.
		Application.DoEvents();
		DoubleClick(surface.GetCellDisplayRectangle(1, 0, false));
		timer.Dispose();
		// Row handle 0 after sorting is the row that was opened, so its explanation must be the
		// typed text.
		Assert.Equal((1, text), (opened, view.GetRowCellDisplayText(0, "Explanation")));
	}

	[Fact]
	public async Task StudyListOfKn07CanBeOpenedAndItsStudiesGiveTheNumerator()
	{
		var app = await LungeActivationTests.Activate("screen-kn07");
		using (var form = Show(new FrmIndicators()))
		{
			var view = Grids(form).Single();
			var kn07 = Array.IndexOf(Column(view, "Key"), "7");
			// Set inside the tick and checked after the dialog closes.
			var headerHeight = 0;
			var timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (_, _) =>
			{
				if (Application.OpenForms.OfType<FlyoutDialog>().FirstOrDefault() is not { } dialog) return;
				timer.Stop();
				// The tab strip shows the study page's header, so the user can pick it.
				var tabs = AllControls(dialog).OfType<TabControl>().Single();
				var studies = tabs.TabPages.Cast<TabPage>().Single(p => p.Text == "Liste der Studien");
				// A height above 1 shows the tab header is really drawn and can be picked.
				headerHeight = tabs.GetTabRect(tabs.TabPages.IndexOf(studies)).Height;
				tabs.SelectedTab = studies;
				var cells = AllControls(studies).OfType<DataGridView>().Single().Rows[0].Cells;
				cells[0].Value = "Uniklinik Nord";
				cells[1].Value = "LuStudy";
				// Cells 2 and 4 get 4 and 2, which sum to the numerator of 6 checked below.
				cells[2].Value = "4";
				cells[4].Value = "2";
				AllControls(dialog).OfType<Button>().Single(b => b.Text == "Speichern").PerformClick();
			};
			timer.Start();
			form.OpenIndicator(view.GetVisibleRowHandle(kn07));
			timer.Dispose();
			Assert.True(headerHeight > 1);
		}

		// No second activation: the values are read from the live state the dialog saved into.
		var indicator = (Kn07_ShareOfStudyPatients)app.DataService.GetAllIndicators().Single(i => i is Kn07_ShareOfStudyPatients);
		Assert.Equal(6, indicator.Numerator);
		Assert.Equal("LuStudy", indicator.Studies[0].NameOfStudy);
	}

	[Fact]
	public async Task DataSheetExportWritesWhatTheExportViewHolds()
	{
		var app = await LungeActivationTests.Activate("screen-excel");
		// What the user entered at the last export comes back into the view.
		app.StorageService.SaveDSExportData(new DataSheetExportLunge
		{
			TumorEntity = "nur Lungenkrebszentrum", IKNumber = "260123456", LocationNumber = "771234", ContactPerson = "Dr. Test",
			CollaborationKFRG = "Keine Auswahl zutreffend", TudocSystem = "GTDS",
		});
		// A unique temp file outside StorageFolder, deleted in finally even if an assertion fails.
		var file = Path.Combine(Path.GetTempPath(), "obx2-eb-" + Guid.NewGuid().ToString("N") + ".xlsx");
		try
		{
			using (var view = new UcExportEBView())
			{
				Assert.True(view.IsValid());
				// The export gets only what the view returns, so the cells below show what the
				// view loaded.
				new ExcelService().ExportEBExcelDE(file, view.GetDSDataFromInterface());
			}

			using var package = new OfficeOpenXml.ExcelPackage(new FileInfo(file));
			var sheet = package.Workbook.Worksheets["Basisdaten_Lunge"];
			Assert.Equal(["nur Lungenkrebszentrum", "260123456", "771234", "Dr. Test", "Keine Auswahl zutreffend", "GTDS"],
				new[] { "B5", "B13", "B15", "B17", "E25", "E28" }.Select(cell => sheet.Cells[cell].Text));
		}
		finally
		{
			// File.Delete does not throw when the file is missing, so a failed export does not
			// hide the first error.
			File.Delete(file);
		}
	}
}
