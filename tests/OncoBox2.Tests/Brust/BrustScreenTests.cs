/*
 * Drives the Brust screens as a user would. Each test loads the sample, shows a form and reads its
 * DevExpress grids by walking the control tree. Double-clicks are raised on the DataGridView
 * inside a GridControl. A double-click that opens a modal flyout does not return until the flyout
 * closes, so OnFlyout starts a timer first. The timer's ticks find the dialog, act in it and close
 * it. Values on screen are compared with what the data and indicator services computed.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features.Brust;
using OncoBox2.Features.Brust._Shared.Services.KeyIndicators;
using OncoBox2.Features.Brust.Indicators.Models;
using OncoBox2.Features.Brust.Indicators.UI;
using Xunit;

namespace OncoBox2.Tests.Brust;

/// <summary>
/// The screens FrmMain opens for Brust, shown (under Xvfb) after the sample file is loaded.
/// </summary>
public class BrustScreenTests : IDisposable
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test gets its own sample centre, and
	/// Dispose deletes that centre's storage file.
	/// </summary>
	private readonly BrustSample _sample = new();

	/// <summary>
	/// The test thread runs no message loop, so a load awaited after a form was made must not
	/// resume on the Windows Forms context the first control would install.
	/// </summary>
	public BrustScreenTests() => WindowsFormsSynchronizationContext.AutoInstall = false;

	public void Dispose() => _sample.Dispose();

	private static T Show<T>() where T : Form, new()
	{
		var form = new T();
		form.Show();
		// DoEvents handles the messages queued by Show, because no message loop runs on the test
		// thread.
		Application.DoEvents();
		return form;
	}

	/// <summary>The grid views of a form, top to bottom as they were added.</summary>
	private static List<GridView> Grids(Control control) =>
		control.Controls.Cast<Control>().Reverse()
			.SelectMany(c => c is GridControl grid ? [(GridView)grid.MainView] : Grids(c)).ToList();

	/// <summary>
	/// Gives one display string per row, for handles 0 to RowCount - 1, formatted as the grid shows
	/// it.
	/// </summary>
	private static List<string> Column(GridView view, string fieldName) =>
		Enumerable.Range(0, view.RowCount).Select(i => view.GetRowCellDisplayText(i, fieldName)).ToList();

	/// <summary>The controls of a type in a form, top to bottom as they were added.</summary>
	private static List<T> Find<T>(Control control) where T : Control =>
		control.Controls.Cast<Control>().Reverse().SelectMany(c => c is T t ? [t] : Find<T>(c)).ToList();

	/// <summary>
	/// Once the flyout the next call shows is open, does what the user does there; the flyout is
	/// closed in any case. Gives what went wrong there, if anything.
	/// </summary>
	private static Func<Exception?> OnFlyout(Action<Form> user)
	{
		// The tick sets this, and the returned function reads it after the modal call has
		// returned.
		Exception? failure = null;
		// A Windows Forms timer ticks on this thread only while messages are pumped, and the open
		// flyout's modal loop does that. Every 100 ms the timer looks for the dialog.
		var timer = new System.Windows.Forms.Timer { Interval = 100 };
		timer.Tick += (_, _) =>
		{
			// Ticks that come before the flyout is open do nothing.
			if (Application.OpenForms.OfType<FlyoutDialog>().FirstOrDefault() is not { } dialog) return;
			// The timer is disposed at the first open flyout, so the user action runs once.
			timer.Dispose();
			// An exception is kept for the test to assert on. The finally block sets DialogResult
			// to Abort when the action set none, which closes the flyout so the call that opened
			// it returns.
			try { user(dialog); }
			catch (Exception e) { failure = e; }
			finally { if (dialog.DialogResult == DialogResult.None) dialog.DialogResult = DialogResult.Abort; }
		};
		// The timer starts before the call that opens the flyout, because that call returns only
		// after the flyout closes.
		timer.Start();
		return () => failure;
	}

	/// <summary>A left double-click in the middle of a cell, as the mouse gives it.</summary>
	private static void DoubleClickCell(GridView view, int rowHandle, string fieldName)
	{
		// The GridControl holds a single DataGridView whose columns carry their GridColumn in Tag,
		// and the column is picked by field name.
		var surface = Find<DataGridView>(view.GridControl).Single();
		var column = surface.Columns.Cast<DataGridViewColumn>().Single(c => ((GridColumn)c.Tag).FieldName == fieldName);
		// The row handle serves as the DataGridView row index. Passing false gives the whole cell
		// rectangle, not only its visible part.
		var cell = surface.GetCellDisplayRectangle(column.Index, rowHandle, false);
		// This is a left-button double-click at the cell's centre. For example, a 100 x 20 cell at
		// (40, 60) is hit at (90, 70).
		var click = new MouseEventArgs(MouseButtons.Left, 2, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
		// OnMouseDoubleClick is protected, so it is called through reflection on the surface
		// control.
		typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(surface, [click]);
	}

	private static int Kn11Row(GridView grid) =>
		Enumerable.Range(0, grid.RowCount).Single(i => grid.GetRow(i) is IndicatorModel { Indicator: Kn11_PatientsEnrolledInAStudy });

	[Fact]
	public async Task AnIndicatorEditedOnItsScreenIsSavedAndComesBackAfterANewLoad()
	{
		await _sample.Activate();
		using (var form = Show<FrmIndicators>())
		{
			// FrmIndicators has a single grid.
			var grid = Grids(form).Single();
			// Two studies: 2 patients at the own centre and 1 after referral; an explanation.
			var failure = OnFlyout(dialog =>
			{
				// The flyout's study grid is bound to a BindingList of StudyKN11Model, and the
				// test edits the bound items instead of typing in the cells.
				var studies = (BindingList<StudyKN11Model>)Find<GridControl>(dialog).Single().DataSource;
				studies[0].NameOfStudy = "GAIN";
				studies[0].PatientsEnrolledAtOwnCenter = 2;
				studies[1].PatientsEnrolledAfterReferral = 1;
				Find<MemoEdit>(dialog).Single(m => m.Name == "memoCause").Text = "Studienzentrum im Aufbau";
				// Speichern stores the entries. If the flyout is still open afterwards, OnFlyout
				// closes it.
				Find<Button>(dialog).Single(b => b.Text == "Speichern").PerformClick();
			});
			var kn11 = Kn11Row(grid);
			// This opens the Kn11 flyout and returns only once the flyout is closed.
			DoubleClickCell(grid, kn11, "Definition");
			Assert.Null(failure());
			// 2 patients at the own centre plus 1 after referral give the numerator 3.
			Assert.Equal("3", grid.GetRowCellDisplayText(kn11, "Numerator"));
		}

		// With the same sample and the same centre key, this second activation reads back what the
		// first one stored.
		await _sample.Activate();
		using (var form = Show<FrmIndicators>())
		{
			var grid = Grids(form).Single();
			// The row is read from the bound model rather than from the display text, so the
			// explanation and the study list can be checked as well.
			var kn11 = (IndicatorModel)grid.GetRow(Kn11Row(grid))!;
			Assert.Equal(("3", "Studienzentrum im Aufbau"), (kn11.Numerator, kn11.Explanation));
			var studies = ((Kn11_PatientsEnrolledInAStudy)kn11.Indicator).Studies;
			Assert.Equal(("GAIN", 2, 1), (studies[0].NameOfStudy, studies[0].PatientsEnrolledAtOwnCenter, studies[1].PatientsEnrolledAfterReferral));
		}
	}

	[Fact]
	public async Task AnIndicatorWithACustomDenominatorTakesItTypedInItsFlyout()
	{
		await _sample.Activate();
		using var form = Show<FrmIndicators>();
		var grid = Grids(form).Single();
		// Single fails unless exactly one row holds Kn18.
		var kn18 = Enumerable.Range(0, grid.RowCount).Single(i => grid.GetRow(i) is IndicatorModel { Indicator: Kn18_IntraoperativeSampleRadiographySonography });
		var failure = OnFlyout(dialog =>
		{
			// Kn18 takes its numerator and denominator as typed in the flyout.
			Find<TextEdit>(dialog).Single(t => t.Name == "tbNumerator").Text = "5";
			Find<TextEdit>(dialog).Single(t => t.Name == "tbDenominator").Text = "8";
			Find<Button>(dialog).Single(b => b.Text == "Speichern").PerformClick();
		});
		DoubleClickCell(grid, kn18, "Definition");
		Assert.Null(failure());
		Assert.Equal(("5", "8"), (grid.GetRowCellDisplayText(kn18, "Numerator"), grid.GetRowCellDisplayText(kn18, "Denominator")));
		// With both values entered, the row's data quality is not shown as incomplete.
		Assert.NotEqual("Unvollständig", grid.GetRowCellDisplayText(kn18, "DataQuality"));
	}

	[Fact]
	public async Task EachScreenShowsTheRowsItsServiceComputed()
	{
		var app = await _sample.Activate();
		var data = app.DataService;

		using (var form = Show<Features.Brust.Overview.UI.FrmOverview>())
		{
			var grids = Grids(form);
			// The first overview grid has seven rows, and its first row counts all 8 cases of the
			// file.
			Assert.Equal(7, grids[0].RowCount);
			Assert.Equal(("Fälle gesamt", "8"), (grids[0].GetRowCellDisplayText(0, "Name"), grids[0].GetRowCellDisplayText(0, "Gesamt")));
			// The second grid's Gesamt column, row by row. Row 2 counts the 2 ONN cases listed
			// below.
			Assert.Equal(new[] { "2", "1", "2", "1", "1", "1" }, Column(grids[1], "Gesamt"));

			// A double-click on a count lists its cases: all eight, and the two ONN cases.
			foreach (var (grid, row, listed) in new[] { (grids[0], 0, new[] { "F1", "F2", "F3", "F4", "F5", "F6", "F7", "F8" }), (grids[1], 2, ["F1", "F7"]) })
			{
				var shown = new List<string>();
				var failure = OnFlyout(dialog =>
				{
					var list = Grids(dialog).Single();
					shown = Column(list, "Id");
					// OK closes the list flyout.
					dialog.DialogResult = DialogResult.OK;
				});
				DoubleClickCell(grid, row, "Gesamt");
				Assert.Null(failure());
				Assert.Equal(listed, shown);
			}
		}

		using (var form = Show<Features.Brust.TodoList.UI.FrmTodoList>())
		{
			var grid = Grids(form).Single();
			// The grid has one row for each to-do item of the data service.
			Assert.Equal(data.TodoItems.Count, grid.RowCount);
			Assert.Contains("Nicht-verwertbar", Column(grid, "Category"));
		}

		using (var form = Show<Features.Brust.CaseList.UI.FrmCaseList>())
		{
			var grid = Grids(form).Single();
			// The grid shows the same IDs in the same order as DataService.Cases.
			Assert.Equal(data.Cases.Select(c => c.Id), Column(grid, "Id"));
			Assert.Equal("ONN", grid.GetRowCellDisplayText(0, "CaseCategory"));
		}

		using (var form = Show<Features.Brust.BasicData.UI.FrmBasicData>())
		{
			var grids = Grids(form);
			// The first row of the upper grid has 1 in T1, 2 in N+ and 3 in total.
			Assert.Equal(("1", "2", "3"), (grids[0].GetRowCellDisplayText(0, "T1"), grids[0].GetRowCellDisplayText(0, "NPlus"), grids[0].GetRowCellDisplayText(0, "Gesamt")));
			// The last row of the second grid carries the primary-case total, 3.
			Assert.Equal("3", grids[1].GetRowCellDisplayText(grids[1].RowCount - 1, "PrimaryCasesTotal"));
		}

		using (var form = Show<FrmIndicators>())
		{
			var grid = Grids(form).Single();
			// The grid has one row for each indicator the service gives.
			Assert.Equal(app.IndicatorService.GetIndicators().Count, grid.RowCount);
			var kn01 = Enumerable.Range(0, grid.RowCount).Single(i => grid.GetRowCellDisplayText(i, "Key") == "1");
			// The row keyed "1" counts 1 of 3 cases.
			Assert.Equal(("1", "3"), (grid.GetRowCellDisplayText(kn01, "Numerator"), grid.GetRowCellDisplayText(kn01, "Denominator")));
		}

		using (var form = Show<Features.Brust.MatrixEQ.EQPerformance.UI.FrmEQPerformance>())
		{
			var grid = Grids(form).Single();
			// The grid has nine rows. The row for cases dated 2022 has 2 in the follow-up base and
			// 1 with active follow-up from the clinical register.
			Assert.Equal(9, grid.RowCount);
			var row2022 = Column(grid, "FalldatumIn").IndexOf("2022");
			Assert.Equal(("2", "1"), (grid.GetRowCellDisplayText(row2022, "GrundgesamtheitFollowUp"), grid.GetRowCellDisplayText(row2022, "FollowUpKlinischesRegisterAktiv")));
		}

		using (var form = Show<Features.Brust.MatrixEQ.EQClinical.UI.FrmEQClinical>())
		{
			// The test fills its own view model for the indicator year and compares it with the
			// grid.
			var model = new Features.Brust.MatrixEQ.EQClinical.Models.ViewModel(BrustSample.IndicatorYear);
			app.EQClinicalService.UpdateViewModel(model);
			var grid = Grids(form).Single();
			// Each row's case year and Gesamt are joined into one string, so both columns are
			// compared row by row and in order.
			Assert.Equal(model.MatrixBindingList.Select(r => r.FalldatumIn + r.Gesamt), Column(grid, "FalldatumIn").Zip(Column(grid, "Gesamt"), string.Concat));
		}

		using (var form = Show<Features.Brust.MatrixEQ.EQIndicators.UI.FrmEQIndicators>())
		{
			var grid = Grids(form).Single();
			var followUpRate = Column(grid, "Key").IndexOf("1");
			// The row keyed "1" has numerator 1 and denominator 2.
			Assert.Equal(("1", "2"), (grid.GetRowCellDisplayText(followUpRate, "Numerator"), grid.GetRowCellDisplayText(followUpRate, "Denominator")));
		}
	}
}
