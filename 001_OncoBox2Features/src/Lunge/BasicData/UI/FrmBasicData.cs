using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Lunge._Shared.UserControls;
using OncoBox2.Features.Lunge.BasicData.Models;
using OncoBox2.Features.Lunge.BasicData.Services;

namespace OncoBox2.Features.Lunge.BasicData.UI;

/// <summary>
/// Basisdaten: the cases of the period by stage (a double-click on a count opens its cases) and,
/// beside them, the period's surgical expertise operations.
/// </summary>
public class FrmBasicData : XtraForm
{
	private readonly ViewModel _view;
	private readonly BasicDataService _basicDataService;
	private readonly int _indicatorYear;
	private bool _filterReset;

	private FlowLayoutPanel filterBar = null!;
	private DateEdit dateEditVon = null!;
	private DateEdit dateEditBis = null!;
	private CheckEdit cbOnlyDocumentationDone = null!;
	private LabelControl lblMatching = null!;
	private CustomGridControl gridControlBasicData = null!;
	private GridView gridViewBasicData = null!;
	private PanelControl panelSurgicalExpertise = null!;
	private UcSurgicalExpertiseList? ucSurgicalExpertiseList;

	public FrmBasicData()
	{
		_basicDataService = MainApp.Instance.BasicDataService;
		_indicatorYear = MainApp.Instance.DataService.IndicatorYear;
		_view = new ViewModel(_indicatorYear);
		InitializeComponent();
		FormHelper.DisableLayoutsCustomization(this);
		LungeScreen.OpenPatientListOnDoubleClick(gridViewBasicData, (row, column) =>
			gridViewBasicData.GetRow(row) is BDUpperRow data && data.BasicDataUpper.TryGetValue(column.FieldName, out var cases) ? cases : null);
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
		ApplyFilters();
	}

	private void ApplyFilters()
	{
		if (_filterReset) return;
		_view.Filter.FromDate = dateEditVon.DateTime;
		_view.Filter.ToDate = dateEditBis.DateTime;
		_view.Filter.OnlyDocumentationDone = cbOnlyDocumentationDone.Checked;
		_basicDataService.UpdateViewModel(_view);
		gridControlBasicData.DataSource = _view.BasicData.BasicUpperDataBindingList;

		// The list copies its rows when built, so each filter change builds a new one.
		ucSurgicalExpertiseList?.Dispose();
		ucSurgicalExpertiseList = new UcSurgicalExpertiseList(_view.BasicData.SurgicalExpertises) { Dock = DockStyle.Fill };
		panelSurgicalExpertise.Controls.Add(ucSurgicalExpertiseList);
		lblMatching.Text = $"Fälle: {_view.MatchingCases} von {_view.TotalCases}, Patienten: {_view.MatchingPatients}, " +
		                   $"Operative Expertise: {_view.BasicData.SurgicalExpertises.Count}";
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		Text = "Basisdaten";
		Size = new Size(1200, 640);
		gridControlBasicData = LungeScreen.CreateGrid(this, out gridViewBasicData);
		panelSurgicalExpertise = new PanelControl { Dock = DockStyle.Right, Width = 300 };
		Controls.Add(panelSurgicalExpertise);
		filterBar = LungeScreen.CreateFilterBar(this);
		EventHandler changed = (_, _) => ApplyFilters();
		dateEditVon = LungeScreen.AddDate(filterBar, "Falldatum von", changed);
		dateEditBis = LungeScreen.AddDate(filterBar, "bis", changed);
		cbOnlyDocumentationDone = LungeScreen.AddCheck(filterBar, "Nur abgeschlossene Dokumentation", changed);
		LungeScreen.AddButton(filterBar, "Filter zurücksetzen", (_, _) => ResetFilters());
		lblMatching = LungeScreen.AddLabel(filterBar, string.Empty);

		LungeScreen.AddColumn(gridViewBasicData, nameof(BDUpperRow.DescriptionText), "Basisdaten", 260);
		foreach (var stage in new[] { nameof(BDUpperRow.IA), nameof(BDUpperRow.IB), nameof(BDUpperRow.IIA), nameof(BDUpperRow.IIB), nameof(BDUpperRow.IIIA),
			         nameof(BDUpperRow.IIIB), nameof(BDUpperRow.IIIC), nameof(BDUpperRow.IVA), nameof(BDUpperRow.IVB) })
		{
			LungeScreen.AddColumn(gridViewBasicData, stage, stage);
		}
		LungeScreen.AddColumn(gridViewBasicData, nameof(BDUpperRow.PrimaryTotal), "Primärfälle gesamt");
		LungeScreen.AddColumn(gridViewBasicData, nameof(BDUpperRow.NonPrimary), "Nicht-Primärfälle");
		LungeScreen.AddColumn(gridViewBasicData, nameof(BDUpperRow.Gesamt), "Gesamt");
		ResumeLayout(false);
	}
}
