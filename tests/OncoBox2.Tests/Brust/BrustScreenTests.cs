using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features.Brust;
using Xunit;

namespace OncoBox2.Tests.Brust;

/// <summary>
/// The screens FrmMain opens for Brust, shown (under Xvfb) after the sample file is loaded.
/// </summary>
public class BrustScreenTests : IDisposable
{
	private readonly BrustSample _sample = new();

	public void Dispose() => _sample.Dispose();

	private static T Show<T>() where T : Form, new()
	{
		var form = new T();
		form.Show();
		Application.DoEvents();
		return form;
	}

	/// <summary>The grid views of a form, top to bottom as they were added.</summary>
	private static List<GridView> Grids(Control control) =>
		control.Controls.Cast<Control>().Reverse()
			.SelectMany(c => c is GridControl grid ? [(GridView)grid.MainView] : Grids(c)).ToList();

	private static List<string> Column(GridView view, string fieldName) =>
		Enumerable.Range(0, view.RowCount).Select(i => view.GetRowCellDisplayText(i, fieldName)).ToList();

	[Fact]
	public async Task EachScreenShowsTheRowsItsServiceComputed()
	{
		var app = await _sample.Activate();
		var data = app.DataService;

		using (var form = Show<Features.Brust.Overview.UI.FrmOverview>())
		{
			var grids = Grids(form);
			Assert.Equal(7, grids[0].RowCount);
			Assert.Equal(("Fälle gesamt", "8"), (grids[0].GetRowCellDisplayText(0, "Name"), grids[0].GetRowCellDisplayText(0, "Gesamt")));
			Assert.Equal(new[] { "2", "1", "2", "1", "1", "1" }, Column(grids[1], "Gesamt"));
		}

		using (var form = Show<Features.Brust.TodoList.UI.FrmTodoList>())
		{
			var grid = Grids(form).Single();
			Assert.Equal(data.TodoItems.Count, grid.RowCount);
			Assert.Contains("Nicht-verwertbar", Column(grid, "Category"));
		}

		using (var form = Show<Features.Brust.CaseList.UI.FrmCaseList>())
		{
			var grid = Grids(form).Single();
			Assert.Equal(data.Cases.Select(c => c.Id), Column(grid, "Id"));
			Assert.Equal("ONN", grid.GetRowCellDisplayText(0, "CaseCategory"));
		}

		using (var form = Show<Features.Brust.BasicData.UI.FrmBasicData>())
		{
			var grids = Grids(form);
			Assert.Equal(("1", "2", "3"), (grids[0].GetRowCellDisplayText(0, "T1"), grids[0].GetRowCellDisplayText(0, "NPlus"), grids[0].GetRowCellDisplayText(0, "Gesamt")));
			Assert.Equal("3", grids[1].GetRowCellDisplayText(grids[1].RowCount - 1, "PrimaryCasesTotal"));
		}
	}
}
