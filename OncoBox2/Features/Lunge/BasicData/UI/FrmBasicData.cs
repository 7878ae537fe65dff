/*
 * Shows the case counts of the chosen period per tumour stage in a grid, with the period's
 * surgical expertise list docked in a panel on the right. The constructor builds a view model for
 * the indicator year, lays out the screen and wires the double-click. UpdateView has the service
 * refill that view model, rebinds the grid and rebuilds the expertise list.
 */
using DevExpress.XtraEditors;
using OncoBox2.Features.Lunge._Shared.UserControls;
using OncoBox2.Features.Lunge.BasicData.Models;
using OncoBox2.Features.Lunge.BasicData.Services;

namespace OncoBox2.Features.Lunge.BasicData.UI;

/// <summary>
/// Basisdaten: the cases of the period by stage (a double-click on a count opens its cases) and,
/// beside them, the period's surgical expertise operations.
/// </summary>
public class FrmBasicData : LungeScreenForm
{
	private readonly ViewModel _view;
	private readonly BasicDataService _basicDataService;
	private PanelControl panelSurgicalExpertise = null!;
	private UcSurgicalExpertiseList? ucSurgicalExpertiseList;

	public FrmBasicData()
	{
		_basicDataService = MainApp.Instance.BasicDataService;
		// The view model must exist before InitializeComponent, because InitScreen there receives
		// its Filter.
		_view = new ViewModel(IndicatorYear);
		InitializeComponent();
		// The clicked column's field name selects that row's cases; a non-BDUpperRow row or a
		// column without an entry gives null.
		LungeScreen.OpenPatientListOnDoubleClick(GridView, (row, column) =>
			GridView.GetRow(row) is BDUpperRow data && data.BasicDataUpper.TryGetValue(column.FieldName, out var cases) ? cases : null);
		ResetFilters();
	}

	protected override void ResetFilter() => _view.Filter.Reset(IndicatorYear);

	protected override (int, int, int) UpdateView()
	{
		_basicDataService.UpdateViewModel(_view);
		GridControl.DataSource = _view.BasicData.BasicUpperDataBindingList;

		// The list copies its rows when built, so each filter change builds a new one.
		ucSurgicalExpertiseList?.Dispose();
		ucSurgicalExpertiseList = new UcSurgicalExpertiseList(_view.BasicData.SurgicalExpertises) { Dock = DockStyle.Fill };
		panelSurgicalExpertise.Controls.Add(ucSurgicalExpertiseList);
		return (_view.MatchingCases, _view.TotalCases, _view.MatchingPatients);
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		InitScreen("Basisdaten", _view.Filter, [LungeScreen.From, LungeScreen.To, LungeScreen.OnlyDocumentationDone]);
		panelSurgicalExpertise = new PanelControl { Dock = DockStyle.Right, Width = 300 };
		Controls.Add(panelSurgicalExpertise);
		panelSurgicalExpertise.SendToBack();
		FilterBar.SendToBack();

		LungeScreen.AddColumn(GridView, nameof(BDUpperRow.DescriptionText), "Basisdaten", 360, true);
		foreach (var stage in new[] { nameof(BDUpperRow.IA), nameof(BDUpperRow.IB), nameof(BDUpperRow.IIA), nameof(BDUpperRow.IIB), nameof(BDUpperRow.IIIA),
			         nameof(BDUpperRow.IIIB), nameof(BDUpperRow.IIIC), nameof(BDUpperRow.IVA), nameof(BDUpperRow.IVB) })
		{
			LungeScreen.AddColumn(GridView, stage, stage);
		}
		LungeScreen.AddColumn(GridView, nameof(BDUpperRow.PrimaryTotal), "Primärfälle gesamt");
		LungeScreen.AddColumn(GridView, nameof(BDUpperRow.NonPrimary), "Nicht-Primärfälle");
		LungeScreen.AddColumn(GridView, nameof(BDUpperRow.Gesamt), "Gesamt");
		// The row names take several lines.
		GridView.OptionsView.RowAutoHeight = true;
		ResumeLayout(false);
	}
}
