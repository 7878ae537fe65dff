/*
 * Shows two grids of case counts below one filter bar, by case year above and by tumour
 * manifestation below. Both are bound once at construction, so updates only refill the view model
 * through OverviewService and make the grids re-read it.
 */
using System.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.UserControls;
using OncoBox2.Features.Lunge.Overview.Models;
using OncoBox2.Features.Lunge.Overview.Services;

namespace OncoBox2.Features.Lunge.Overview.UI;

/// <summary>
/// Gesamtbetrachtung: the case counts per case age (upper grid) and per tumour manifestation; a
/// double-click on a count opens the cases behind it.
/// </summary>
public class FrmOverview : LungeScreenForm
{
	private readonly ViewModel _view;
	private readonly OverviewService _overviewService;
	private CustomGridControl gridControlOverview = null!;
	private GridView gridViewOverview = null!;

	public FrmOverview()
	{
		_overviewService = MainApp.Instance.OverviewService;
		_view = new ViewModel(IndicatorYear);
		InitializeComponent();
		LungeScreen.OpenPatientListOnDoubleClick(gridViewOverview, (row, column) => CasesAt(_view.OverviewCases, gridViewOverview, row, column));
		LungeScreen.OpenPatientListOnDoubleClick(GridView, (row, column) => CasesAt(_view.TumorCases, GridView, row, column));
		ResetFilters();
	}

	/// <summary>
	/// The cells' case lists are indexed like the table: row and column ordinal (column 0 is the
	/// row name and holds no cases).
	/// </summary>
	private static List<CaseOverview>? CasesAt(List<CaseOverview>[,] cells, GridView view, int rowHandle, GridColumn column)
	{
		if (view.GetRow(rowHandle) is not DataRowView row) return null;
		// Row position is taken from the DataTable, so it matches the array even if the grid sorts
		// rows; an unknown field gives -1 and thus null.
		var colIndex = row.Row.Table.Columns.IndexOf(column.FieldName);
		return colIndex < 1 ? null : cells[row.Row.Table.Rows.IndexOf(row.Row), colIndex];
	}

	protected override void ResetFilter() => _view.Filter.Reset(IndicatorYear);

	protected override (int, int, int) UpdateView()
	{
		_overviewService.UpdateViewModel(_view);
		gridControlOverview.RefreshDataSource();
		GridControl.RefreshDataSource();
		return (_view.MatchingCases, _view.TotalCases, _view.MatchingPatients);
	}

	/// <summary>
	/// Sending the filter bar to the back after the grid makes it dock first, so it sits at the
	/// very top with the overview grid below it. Year headers count back from the audit year: with
	/// 2024 they read 2024 to 2020, then 2015–2019 and vor 2015.
	/// </summary>
	private void InitializeComponent()
	{
		SuspendLayout();
		InitScreen("Gesamtbetrachtung", _view.Filter, [LungeScreen.From, LungeScreen.To, ("ShowCasesWithoutDate", "Fälle ohne Datum"),
			("UsePrimaryCase", "Primärfälle"), ("UseNonPrimaryCase", "Nicht-Primärfälle"), LungeScreen.OnlyDocumentationDone]);
		gridControlOverview = LungeScreen.CreateGrid(this, out gridViewOverview, DockStyle.Top);
		gridControlOverview.Height = 260;
		gridControlOverview.SendToBack();
		FilterBar.SendToBack();

		// Year0 is the audit year, each further column one year earlier.
		var auditYear = MainApp.Instance.DataService.AuditYear;
		LungeScreen.AddColumn(gridViewOverview, "description", "Falldatensätze", 220, true);
		for (var i = 0; i < 5; i++)
		{
			LungeScreen.AddColumn(gridViewOverview, $"year{i}", (auditYear - i).ToString());
		}
		LungeScreen.AddColumn(gridViewOverview, "year5", $"{auditYear - 9}–{auditYear - 5}");
		LungeScreen.AddColumn(gridViewOverview, "year6", $"vor {auditYear - 9}");
		LungeScreen.AddColumn(gridViewOverview, "noyear", "ohne Falldatum");
		LungeScreen.AddColumn(gridViewOverview, "total", "Gesamt");
		gridControlOverview.DataSource = _view.Overview;

		LungeScreen.AddColumn(GridView, "description", "Relevante Fälle", 220);
		LungeScreen.AddColumn(GridView, "cat0", "Primärtumor / Lokalrezidiv");
		LungeScreen.AddColumn(GridView, "cat1", "Regionäre Lymphknoten");
		LungeScreen.AddColumn(GridView, "cat2", "Fernmetastasen");
		LungeScreen.AddColumn(GridView, "total", "Gesamt");
		GridControl.DataSource = _view.Tumors;
		ResumeLayout(false);
	}
}
