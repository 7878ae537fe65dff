/*
 * Opens the prostate overview and to-do forms after activating the sample and checks that their
 * DevExpress grids show what the services computed. The test fills the overview model itself. Each
 * form is shown and pumped once with Application.DoEvents before its grid is read.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features.Prostata.Overview.Models;
using OncoBox2.Features.Prostata.Overview.UI;
using OncoBox2.Features.Prostata.TodoList.UI;
using Xunit;
using MainApp = OncoBox2.Features.Prostata.MainApp;

namespace OncoBox2.Tests.Prostata;

public class ProstataScreenTests
{
	/// <summary>
	/// Finds a GridControl by name anywhere in the form's control tree and returns its main view.
	/// Single() fails if the name is missing or repeated.
	/// </summary>
	private static GridView Grid(Form form, string name) => (GridView)((GridControl)form.Controls.Find(name, true).Single()).MainView;

	[Fact]
	public async Task OverviewAndTodoScreensShowTheRowsTheirServicesComputed()
	{
		await ProstataSample.ActivateAsync();
		var model = new ViewModel(2025);
		MainApp.Instance.OverviewService.UpdateViewModel(model);

		using (var overview = new FrmOverview())
		{
			overview.Show();
			Application.DoEvents();

			var grid = Grid(overview, "gridControlOverview");
			Assert.Equal(model.OverviewRows.Count, grid.RowCount);
			// Compares every value column plus Total as display text, so each cell must read the
			// same as the value's ToString().
			for (var i = 0; i < model.OverviewRows.Count; i++)
				foreach (var column in OverviewRow.ValueColumns.Append("Total"))
					Assert.Equal(model.OverviewRows[i].GetValue(column).ToString(), grid.GetRowCellDisplayText(i, column));

			var tumors = Grid(overview, "gridControlTumors");
			Assert.Equal(model.TumorRows.Count, tumors.RowCount);
			for (var i = 0; i < model.TumorRows.Count; i++)
				foreach (var column in TumorRow.ValueColumns)
					Assert.Equal(model.TumorRows[i].GetValue(column).ToString(), tumors.GetRowCellDisplayText(i, column));
		}

		using (var todo = new FrmTodoList())
		{
			todo.Show();
			Application.DoEvents();

			var grid = Grid(todo, "gridControlTodo");
			// FrmTodoList is given no model, yet its grid lists U-1 then M-1, the items the
			// service test finds matching.
			Assert.Equal(new[] { "U-1", "M-1" }, Enumerable.Range(0, grid.RowCount).Select(i => grid.GetRowCellDisplayText(i, "FallId")));
			Assert.Equal("Nicht-verwertbar", grid.GetRowCellDisplayText(0, "Category"));
		}
	}
}
