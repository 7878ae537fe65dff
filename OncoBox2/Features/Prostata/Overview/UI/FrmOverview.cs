using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Prostata._Shared.UserControls.PatientList;
using OncoBox2.Features.Prostata.Overview.Models;
using OncoBox2.Features.Prostata.Overview.Services;

namespace OncoBox2.Features.Prostata.Overview.UI;

/// <summary>
/// The overview counts of the loaded file: cases per audit-year bracket and per tumour
/// manifestation. A click on a count lists the cases behind it.
/// </summary>
public partial class FrmOverview : XtraForm
{
	private readonly ViewModel _view;
	private readonly OverviewService _overviewService;
	private readonly int _auditYear;

	/// <summary>
	/// Set while ResetFilters writes the model into the editors, whose change events would
	/// otherwise apply the filter once per editor.
	/// </summary>
	private bool _filterReset;

	public FrmOverview()
	{
		InitializeComponent();
		FormHelper.DisableLayoutsCustomization(this);
		defaultLookAndFeel1.LookAndFeel.SetSkinStyle(DevExpress.LookAndFeel.SkinStyle.WXICompact);

		_overviewService = MainApp.Instance.OverviewService;
		// The year brackets count back from the audit year, so the filter ends with it.
		_auditYear = MainApp.Instance.DataService.AuditYear;
		_view = new ViewModel(_auditYear);

		InitGrids();
		ResetFilters();

		gridViewOverview.RowCellClick += GridView_RowCellClick;
		gridViewTumors.RowCellClick += GridView_RowCellClick;
	}

	private void InitGrids()
	{
		AddColumn(gridViewOverview, nameof(OverviewRow.Description), "Falldatensätze", 220).ColumnEdit = repositoryItemHtmlText;
		AddColumn(gridViewOverview, nameof(OverviewRow.AuditYear), _auditYear.ToString());
		AddColumn(gridViewOverview, nameof(OverviewRow.AuditYearMinus1), (_auditYear - 1).ToString());
		AddColumn(gridViewOverview, nameof(OverviewRow.AuditYearMinus2), (_auditYear - 2).ToString());
		AddColumn(gridViewOverview, nameof(OverviewRow.AuditYearMinus3), (_auditYear - 3).ToString());
		AddColumn(gridViewOverview, nameof(OverviewRow.AuditYearMinus4), (_auditYear - 4).ToString());
		AddColumn(gridViewOverview, nameof(OverviewRow.FiveToNineYearsBeforeAudit), $"{_auditYear - 9} - {_auditYear - 5}");
		AddColumn(gridViewOverview, nameof(OverviewRow.MoreThanNineYearsBeforeAudit), $"bis {_auditYear - 10}");
		AddColumn(gridViewOverview, nameof(OverviewRow.UnknownDate), "ohne Datum");
		AddColumn(gridViewOverview, nameof(OverviewRow.Total), "Gesamt");

		AddColumn(gridViewTumors, nameof(TumorRow.Description), "Tumormanifestation", 220);
		AddColumn(gridViewTumors, nameof(TumorRow.PrimaryTumor), "Primärtumor");
		AddColumn(gridViewTumors, nameof(TumorRow.LymphNodes), "Lymphknoten");
		AddColumn(gridViewTumors, nameof(TumorRow.Metastasis), "Fernmetastasen");
		AddColumn(gridViewTumors, nameof(TumorRow.Total), "Gesamt");
	}

	private static DevExpress.XtraGrid.Columns.GridColumn AddColumn(GridView view, string fieldName, string caption, int width = 80)
	{
		var column = new DevExpress.XtraGrid.Columns.GridColumn { FieldName = fieldName, Caption = caption, Width = width, Visible = true };
		column.AppearanceHeader.Options.UseTextOptions = true;
		column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		// The counts are centred; the description stays left-aligned.
		if (fieldName != "Description")
		{
			column.AppearanceCell.Options.UseTextOptions = true;
			column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		}
		view.Columns.Add(column);
		return column;
	}

	private void GridView_RowCellClick(object? sender, RowCellClickEventArgs e)
	{
		if (sender is not GridView view || e.Column == null)
			return;

		var row = view.GetRow(e.RowHandle);
		var casesByColumn = row switch
		{
			OverviewRow overviewRow => overviewRow.CasesByColumn,
			TumorRow tumorRow => tumorRow.CasesByColumn,
			_ => null,
		};

		// The description column has no case list; a count of zero opens nothing.
		if (casesByColumn == null || !casesByColumn.TryGetValue(e.Column.FieldName, out var cases) || cases.Count == 0)
			return;

		// The patients row lists one case per patient, so only the patient is shown.
		var onlyPatients = row is TumorRow { RowType: TumorRowType.TotalPatients };
		ShowPatientList(new PatientListOptions
		{
			Cases = cases,
			ShowCaseID = !onlyPatients,
			ShowCaseCategory = !onlyPatients,
			ShowReasonNotRelevant = row is OverviewRow { RowType: OverviewRowType.NotRelevant },
		});
	}

	private void ShowPatientList(PatientListOptions options)
	{
		var action = new FlyoutAction { Caption = "Trefferliste", Description = "Trefferliste" };
		action.Commands.Add(new FlyoutCommand { Text = "OK", Result = DialogResult.OK });

		var properties = new FlyoutProperties { Style = FlyoutStyle.Popup };

		// FlyoutDialog.Show is modal, so the list is disposed after the popup is closed.
		using var content = new UcPatientList(options);
		FlyoutDialog.Show(this, content, action, properties);
	}

	private void On_FilterValueChanged(object? sender, EventArgs e) => ApplyFilters();

	private void BtnResetFilter_Click(object? sender, EventArgs e) => ResetFilters();

	private void ResetFilters()
	{
		_filterReset = true;
		_view.Filter.Reset(_auditYear);
		var filter = _view.Filter;
		dateEditFrom.DateTime = filter.FromDate;
		dateEditTo.DateTime = filter.ToDate;
		cbCasesWithoutDate.Checked = filter.ShowCasesWithoutDate;
		cbPrimaryCases.Checked = filter.UsePrimaryCase;
		cbNonPrimaryCases.Checked = filter.UseNonPrimaryCase;
		cbOnlyDocumentationDone.Checked = filter.OnlyDocumentationDone;
		_filterReset = false;
		ApplyFilters();
	}

	private void ApplyFilters()
	{
		if (_filterReset)
			return;

		var filter = _view.Filter;
		filter.FromDate = dateEditFrom.DateTime;
		filter.ToDate = dateEditTo.DateTime;
		filter.ShowCasesWithoutDate = cbCasesWithoutDate.Checked;
		filter.UsePrimaryCase = cbPrimaryCases.Checked;
		filter.UseNonPrimaryCase = cbNonPrimaryCases.Checked;
		filter.OnlyDocumentationDone = cbOnlyDocumentationDone.Checked;

		_overviewService.UpdateViewModel(_view);

		lblCounts.Text = $"Fälle gesamt: {_view.TotalCases}\nFälle im Filter: {_view.MatchingCases}\nPatienten im Filter: {_view.MatchingPatients}";

		// The service builds new row lists on every update, so the grids are bound again.
		gridControlOverview.DataSource = _view.OverviewRows;
		gridControlTumors.DataSource = _view.TumorRows;
	}
}
