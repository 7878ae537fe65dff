using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.UserControls;
using OncoBox2.Features.Lunge.Overview.Models;
using OncoBox2.Features.Lunge.Overview.Services;

namespace OncoBox2.Features.Lunge.Overview.UI;

/// <summary>
/// Gesamtbetrachtung: the case counts per case age and per tumour manifestation; a double-click on
/// a count opens the cases behind it.
/// </summary>
public class FrmOverview : XtraForm
{
	private readonly ViewModel _view;
	private readonly OverviewService _overviewService;
	private readonly int _indicatorYear;
	private bool _filterReset;

	private FlowLayoutPanel filterBar = null!;
	private DateEdit dateEditVon = null!;
	private DateEdit dateEditBis = null!;
	private CheckEdit cbShowCasesWithoutDate = null!;
	private CheckEdit cbPrimaryCases = null!;
	private CheckEdit cbNonPrimaryCases = null!;
	private CheckEdit cbOnlyDocumentationDone = null!;
	private LabelControl lblMatching = null!;
	private CustomGridControl gridControlOverview = null!;
	private GridView gridViewOverview = null!;
	private CustomGridControl gridControlTumors = null!;
	private GridView gridViewTumors = null!;

	public FrmOverview()
	{
		_overviewService = MainApp.Instance.OverviewService;
		_indicatorYear = MainApp.Instance.DataService.IndicatorYear;
		_view = new ViewModel(_indicatorYear);
		InitializeComponent();
		FormHelper.DisableLayoutsCustomization(this);

		LungeScreen.OpenPatientListOnDoubleClick(gridViewOverview, (row, column) => CasesAt(_view.OverviewCases, gridViewOverview, row, column));
		LungeScreen.OpenPatientListOnDoubleClick(gridViewTumors, (row, column) => CasesAt(_view.TumorCases, gridViewTumors, row, column));
		ResetFilters();
	}

	/// <summary>
	/// The cells' case lists are indexed like the table: row and column ordinal (column 0 is the
	/// row name and holds no cases).
	/// </summary>
	private static List<CaseOverview>? CasesAt(List<CaseOverview>[,] cells, GridView view, int rowHandle, GridColumn column)
	{
		if (view.GetRow(rowHandle) is not DataRowView row) return null;
		var rowIndex = row.Row.Table.Rows.IndexOf(row.Row);
		var colIndex = row.Row.Table.Columns.IndexOf(column.FieldName);
		return colIndex < 1 ? null : cells[rowIndex, colIndex];
	}

	private void ResetFilters()
	{
		_filterReset = true;
		_view.Filter.Reset(_indicatorYear);
		dateEditVon.DateTime = _view.Filter.FromDate;
		dateEditBis.DateTime = _view.Filter.ToDate;
		cbShowCasesWithoutDate.Checked = _view.Filter.ShowCasesWithoutDate;
		cbPrimaryCases.Checked = _view.Filter.UsePrimaryCase;
		cbNonPrimaryCases.Checked = _view.Filter.UseNonPrimaryCase;
		cbOnlyDocumentationDone.Checked = _view.Filter.OnlyDocumentationDone;
		_filterReset = false;
		ApplyFilters();
	}

	private void ApplyFilters()
	{
		if (_filterReset) return;
		_view.Filter.FromDate = dateEditVon.DateTime;
		_view.Filter.ToDate = dateEditBis.DateTime;
		_view.Filter.ShowCasesWithoutDate = cbShowCasesWithoutDate.Checked;
		_view.Filter.UsePrimaryCase = cbPrimaryCases.Checked;
		_view.Filter.UseNonPrimaryCase = cbNonPrimaryCases.Checked;
		_view.Filter.OnlyDocumentationDone = cbOnlyDocumentationDone.Checked;
		_overviewService.UpdateViewModel(_view);
		gridControlOverview.RefreshDataSource();
		gridControlTumors.RefreshDataSource();
		lblMatching.Text = $"Fälle: {_view.MatchingCases} von {_view.TotalCases}, Patienten: {_view.MatchingPatients}";
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		Text = "Gesamtbetrachtung";
		Size = new Size(1100, 640);
		gridControlTumors = LungeScreen.CreateGrid(this, out gridViewTumors);
		gridControlOverview = LungeScreen.CreateGrid(this, out gridViewOverview, DockStyle.Top);
		gridControlOverview.Height = 260;
		filterBar = LungeScreen.CreateFilterBar(this);
		EventHandler changed = (_, _) => ApplyFilters();
		dateEditVon = LungeScreen.AddDate(filterBar, "Falldatum von", changed);
		dateEditBis = LungeScreen.AddDate(filterBar, "bis", changed);
		cbShowCasesWithoutDate = LungeScreen.AddCheck(filterBar, "Fälle ohne Datum", changed);
		cbPrimaryCases = LungeScreen.AddCheck(filterBar, "Primärfälle", changed);
		cbNonPrimaryCases = LungeScreen.AddCheck(filterBar, "Nicht-Primärfälle", changed);
		cbOnlyDocumentationDone = LungeScreen.AddCheck(filterBar, "Nur abgeschlossene Dokumentation", changed);
		LungeScreen.AddButton(filterBar, "Filter zurücksetzen", (_, _) => ResetFilters());
		lblMatching = LungeScreen.AddLabel(filterBar, string.Empty);

		// Year0 is the audit year, each further column one year earlier.
		var auditYear = MainApp.Instance.DataService.AuditYear;
		LungeScreen.AddColumn(gridViewOverview, "description", "Falldatensätze", 220);
		for (var i = 0; i < 5; i++)
		{
			LungeScreen.AddColumn(gridViewOverview, $"year{i}", (auditYear - i).ToString());
		}
		LungeScreen.AddColumn(gridViewOverview, "year5", $"{auditYear - 9}–{auditYear - 5}");
		LungeScreen.AddColumn(gridViewOverview, "year6", $"vor {auditYear - 9}");
		LungeScreen.AddColumn(gridViewOverview, "noyear", "ohne Falldatum");
		LungeScreen.AddColumn(gridViewOverview, "total", "Gesamt");
		gridControlOverview.DataSource = _view.Overview;

		LungeScreen.AddColumn(gridViewTumors, "description", "Relevante Fälle", 220);
		LungeScreen.AddColumn(gridViewTumors, "cat0", "Primärtumor / Lokalrezidiv");
		LungeScreen.AddColumn(gridViewTumors, "cat1", "Regionäre Lymphknoten");
		LungeScreen.AddColumn(gridViewTumors, "cat2", "Fernmetastasen");
		LungeScreen.AddColumn(gridViewTumors, "total", "Gesamt");
		gridControlTumors.DataSource = _view.Tumors;
		ResumeLayout(false);
	}
}
