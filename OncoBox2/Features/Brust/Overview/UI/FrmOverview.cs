/*
 * Shows case counts in two grids, the overview table and the table per case category, both
 * recomputed from one filter. The constructor takes the overview service and the indicator and
 * audit years from MainApp, creates the view model and runs ResetFilters, which performs the first
 * computation. On each filter change, the editors are copied into the view model's filter,
 * OverviewService.UpdateViewModel rebuilds both tables and their case arrays, and the grids are
 * rebound. A double-click on a count maps the clicked cell back to its case-array entry and opens
 * those cases.
 */
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.UserControls;
using OncoBox2.Features.Brust._Shared.UserControls.PatientList;
using OncoBox2.Features.Brust.Overview.Models;
using OncoBox2.Features.Brust.Overview.Services;

namespace OncoBox2.Features.Brust.Overview.UI;

/// <summary>
/// Case counts per case age: the overview table and the case categories, each cell opening the
/// cases behind its count.
/// </summary>
public class FrmOverview : XtraForm
{
	private readonly ViewModel _view;
	private readonly OverviewService _overviewService;
	private readonly int _indicatorYear;
	private readonly int _auditYear;
	/// <summary>
	/// Set during ResetFilters so that the change events fired while the editors are filled do not
	/// each trigger a recompute.
	/// </summary>
	private bool _filterReset;

	private FlowLayoutPanel filterBar = null!;
	private DateEdit dateEditVon = null!;
	private DateEdit dateEditBis = null!;
	private CheckEdit cbShowCasesWithoutDate = null!;
	private CheckEdit cbPrimaryCases = null!;
	private CheckEdit cbNonPrimaryCases = null!;
	private CheckEdit cbOnlyDocumentationDone = null!;
	private CustomGridControl gridControlOverview = null!;
	private GridView gridViewOverview = null!;
	private CustomGridControl gridControlTumors = null!;
	private GridView gridViewTumors = null!;

	public FrmOverview()
	{
		InitializeComponent();
		FormHelper.DisableLayoutsCustomization(this);
		Text = "Übersicht";

		_overviewService = MainApp.Instance.OverviewService;
		_indicatorYear = MainApp.Instance.DataService.IndicatorYear;
		_auditYear = MainApp.Instance.DataService.AuditYear;
		_view = new ViewModel(_indicatorYear);

		// The lambdas read the case arrays at click time, so they see the arrays of the latest
		// computation.
		BrustScreen.OpenPatientListOnDoubleClick(gridViewOverview, (row, column) => CasesAt(_view.OverviewCases, gridViewOverview, row, column));
		BrustScreen.OpenPatientListOnDoubleClick(gridViewTumors, (row, column) => CasesAt(_view.TumorCases, gridViewTumors, row, column));

		ResetFilters();
	}

	/// <summary>
	/// The cells' case lists are indexed like the table: row and column ordinal (column 0 is the
	/// row name and holds no cases).
	/// </summary>
	private static PatientListOptions? CasesAt(List<CaseOverview>[,] cells, GridView view, int rowHandle, GridColumn column)
	{
		if (view.GetRow(rowHandle) is not DataRowView row) return null;
		// The row position comes from the DataTable, not the grid row handle, so it matches the
		// first index of the case arrays.
		var rowIndex = row.Row.Table.Rows.IndexOf(row.Row);
		var colIndex = row.Row.Table.Columns.IndexOf(column.FieldName);
		// Column 0, and any index outside the array, yields null, which opens nothing.
		if (colIndex < 1 || rowIndex >= cells.GetLength(0) || colIndex >= cells.GetLength(1)) return null;
		return new PatientListOptions { Cases = cells[rowIndex, colIndex], ShowCaseID = true, ShowCaseCategory = true };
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

		var filter = _view.Filter;
		filter.FromDate = dateEditVon.DateTime;
		filter.ToDate = dateEditBis.DateTime;
		filter.ShowCasesWithoutDate = cbShowCasesWithoutDate.Checked;
		filter.UsePrimaryCase = cbPrimaryCases.Checked;
		filter.UseNonPrimaryCase = cbNonPrimaryCases.Checked;
		filter.OnlyDocumentationDone = cbOnlyDocumentationDone.Checked;

		// Both grids are unbound before the service rebuilds the tables, and bound again
		// afterwards.
		gridControlOverview.DataSource = null;
		gridControlTumors.DataSource = null;
		_overviewService.UpdateViewModel(_view);
		BindTable(gridControlOverview, gridViewOverview, _view.Overview, "Fälle");
		BindTable(gridControlTumors, gridViewTumors, _view.Tumors, "Fallkategorie");
	}

	/// <summary>
	/// One column per table column; the case-age columns are captioned with the case years they
	/// hold (audit year minus the age).
	/// </summary>
	private void BindTable(CustomGridControl grid, GridView view, DataTable table, string nameCaption)
	{
		// Columns are created only on the first bind and reused by later binds, so every recompute
		// must keep the same column names.
		if (view.Columns.Count == 0)
		{
			foreach (DataColumn dataColumn in table.Columns)
			{
				var column = BrustScreen.AddColumn(view, dataColumn.ColumnName, ColumnCaption(dataColumn.ColumnName, nameCaption));
				if (dataColumn.Ordinal > 0) column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
				column.AppearanceCell.Options.UseTextOptions = true;
			}
		}
		grid.DataSource = table;
	}

	private string ColumnCaption(string columnName, string nameCaption)
	{
		if (columnName == "Name") return nameCaption;
		// A column name that is not a CaseAge name keeps its own name as the caption.
		if (!Enum.TryParse<OverviewService.CaseAge>(columnName, out var age)) return columnName;
		// With audit year A, Years_5_to_9 reads "A-9 to A-5", and an age whose enum value is 3
		// reads A minus 2.
		return age switch
		{
			OverviewService.CaseAge.FutureCase => "nach " + _auditYear,
			OverviewService.CaseAge.Years_5_to_9 => $"{_auditYear - 9}-{_auditYear - 5}",
			OverviewService.CaseAge.Years_after_9 => "vor " + (_auditYear - 9),
			OverviewService.CaseAge.NoYear => "ohne Datum",
			_ => (_auditYear - ((int)age - 1)).ToString(),
		};
	}

	private void On_FilterValueChanged(object? sender, EventArgs e) => ApplyFilters();

	private void InitializeComponent()
	{
		SuspendLayout();
		filterBar = BrustScreen.CreateFilterBar();
		dateEditVon = BrustScreen.AddDate(filterBar, "Falldatum von", On_FilterValueChanged);
		dateEditBis = BrustScreen.AddDate(filterBar, "bis", On_FilterValueChanged);
		cbShowCasesWithoutDate = BrustScreen.AddCheck(filterBar, "Fälle ohne Datum", On_FilterValueChanged);
		cbPrimaryCases = BrustScreen.AddCheck(filterBar, "Primärfälle", On_FilterValueChanged);
		cbNonPrimaryCases = BrustScreen.AddCheck(filterBar, "Nicht-Primärfälle", On_FilterValueChanged);
		cbOnlyDocumentationDone = BrustScreen.AddCheck(filterBar, "Nur abgeschlossene Dokumentation", On_FilterValueChanged);
		BrustScreen.AddButton(filterBar, "Zurücksetzen", (_, _) => ResetFilters());

		gridControlOverview = BrustScreen.CreateGrid(out gridViewOverview);
		gridControlOverview.Dock = DockStyle.Top;
		gridControlOverview.Height = 230;
		gridControlTumors = BrustScreen.CreateGrid(out gridViewTumors);
		gridViewOverview.OptionsView.ColumnAutoWidth = gridViewTumors.OptionsView.ColumnAutoWidth = true;

		Controls.Add(gridControlTumors);
		Controls.Add(new LabelControl { Text = "Fälle je Fallkategorie", Dock = DockStyle.Top, Padding = new Padding(6) });
		Controls.Add(gridControlOverview);
		Controls.Add(filterBar);
		ClientSize = new Size(1200, 700);
		Name = "FrmOverview";
		ResumeLayout(false);
		PerformLayout();
	}
}
