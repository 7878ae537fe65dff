/*
 * Shows the key indicators in a grid under a filter bar for the case date range and the
 * documentation-done switch. The constructor builds the controls, loads the indicator list once
 * from IndicatorService, binds it to the grid, and runs ResetFilters, which sets the filter to the
 * whole indicator year and triggers the first ApplyFilters. Each filter change copies the editor
 * values into the view model's filter, passes the view model to IndicatorService.UpdateViewModel,
 * then refreshes the count label and the grid without rebinding, so the same indicator objects
 * stay bound. A double-click on a row opens the indicator in UcIndicatorView.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Brust._Shared.UserControls;
using OncoBox2.Features.Brust.Indicators.Models;
using OncoBox2.Features.Brust.Indicators.Services;

namespace OncoBox2.Features.Brust.Indicators.UI;

/// <summary>
/// The key indicators of the filtered cases; a double-click on a row opens the indicator to look
/// at and edit (UcIndicatorView).
/// </summary>
public class FrmIndicators : XtraForm
{
	private readonly ViewModel _view;
	private readonly IndicatorService _indicatorService;
	private readonly int _indicatorYear;
	/// <summary>
	/// True while ResetFilters writes the editors, so their change events do not each run
	/// ApplyFilters on half-reset values.
	/// </summary>
	private bool _filterReset;

	private FlowLayoutPanel filterBar = null!;
	private DateEdit dateEditVon = null!;
	private DateEdit dateEditBis = null!;
	private CheckEdit cbOnlyDocumentationDone = null!;
	private LabelControl lblCounts = null!;
	private CustomGridControl gridControl1 = null!;
	private GridView gridView1 = null!;

	public FrmIndicators()
	{
		InitializeComponent();
		FormHelper.DisableLayoutsCustomization(this);
		Text = "Kennzahlen";

		_indicatorService = MainApp.Instance.IndicatorService;
		// The same year sets the initial filter and every later reset.
		_indicatorYear = MainApp.Instance.DataService.IndicatorYear;
		_view = new ViewModel(_indicatorYear);
		_view.Indicators = new(_indicatorService.GetIndicators());
		gridControl1.DataSource = _view.Indicators;

		UcIndicatorView.OpenOnDoubleClick(gridView1);
		ResetFilters();
	}

	private void ResetFilters()
	{
		_filterReset = true;
		_view.Filter.Reset(_indicatorYear);
		dateEditVon.DateTime = _view.Filter.FromDate;
		dateEditBis.DateTime = _view.Filter.ToDate;
		cbOnlyDocumentationDone.Checked = _view.Filter.OnlyDocumentationDone;
		_filterReset = false;
		// Runs once, after the flag is cleared, so the reset values reach the service in a single
		// update.
		ApplyFilters();
	}

	private void ApplyFilters()
	{
		// Skips the change events raised by ResetFilters itself.
		if (_filterReset) return;
		_view.Filter.FromDate = dateEditVon.DateTime;
		_view.Filter.ToDate = dateEditBis.DateTime;
		_view.Filter.OnlyDocumentationDone = cbOnlyDocumentationDone.Checked;
		// The filter fields must be set first; the service reads them from the view model.
		_indicatorService.UpdateViewModel(_view);
		lblCounts.Text = $"Fälle in XML: {_view.TotalCases}   Treffer Fälle: {_view.MatchingCases}   Treffer Patienten: {_view.MatchingPatients}";
		gridView1.RefreshData();
	}

	private void On_FilterValueChanged(object? sender, EventArgs e) => ApplyFilters();

	private void InitializeComponent()
	{
		SuspendLayout();
		filterBar = BrustScreen.CreateFilterBar();
		dateEditVon = BrustScreen.AddDate(filterBar, "Falldatum von", On_FilterValueChanged);
		dateEditBis = BrustScreen.AddDate(filterBar, "bis", On_FilterValueChanged);
		cbOnlyDocumentationDone = BrustScreen.AddCheck(filterBar, "Nur abgeschlossene Dokumentation", On_FilterValueChanged);
		BrustScreen.AddButton(filterBar, "Zurücksetzen", (_, _) => ResetFilters());
		lblCounts = BrustScreen.AddLabel(filterBar, "");

		gridControl1 = BrustScreen.CreateGrid(out gridView1);
		AddIndicatorColumns(gridView1);

		Controls.Add(gridControl1);
		Controls.Add(filterBar);
		ClientSize = new Size(1200, 700);
		Name = "FrmIndicators";
		ResumeLayout(false);
		PerformLayout();
	}

	/// <summary>
	/// The columns of an indicator grid (IndicatorModel rows), shared with the EQ indicators; the
	/// data quality shows in its colour.
	/// </summary>
	public static void AddIndicatorColumns(GridView view)
	{
		BrustScreen.AddColumn(view, nameof(IndicatorModel.Key), "KN", 40);
		BrustScreen.AddColumn(view, nameof(IndicatorModel.Definition), "Kennzahl", 220);
		BrustScreen.AddColumn(view, nameof(IndicatorModel.Numerator), "Zähler", 60);
		BrustScreen.AddColumn(view, nameof(IndicatorModel.Denominator), "Nenner", 60);
		BrustScreen.AddColumn(view, nameof(IndicatorModel.PercentAchieved), "Quote", 80);
		BrustScreen.AddColumn(view, nameof(IndicatorModel.TargetDescription), "Sollvorgabe", 90);
		BrustScreen.AddColumn(view, nameof(IndicatorModel.PlausabilityDescription), "Plausibilität", 90);
		BrustScreen.AddColumn(view, nameof(IndicatorModel.DataQuality), "Datenqualität", 140);
		BrustScreen.AddColumn(view, nameof(IndicatorModel.Explanation), "Begründung", 200);
		BrustScreen.AddColumn(view, nameof(IndicatorModel.PlannedActions), "Geplante Maßnahmen", 200);
		// Columns stretch to fill the view, so the widths given above act as relative sizes.
		view.OptionsView.ColumnAutoWidth = true;
		// Only the data quality cell is coloured, using the row's own colour; rows that are not
		// IndicatorModel keep the default look.
		view.RowCellStyle += (_, e) =>
		{
			if (e.Column.FieldName == nameof(IndicatorModel.DataQuality) && view.GetRow(e.RowHandle) is IndicatorModel model)
			{
				e.Appearance.BackColor = model.DataQualityColor;
			}
		};
	}
}
