using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Lunge._Shared.UserControls;
using OncoBox2.Features.Lunge.MatrixEQ.EQPerformance.Models;
using OncoBox2.Features.Lunge.MatrixEQ.EQPerformance.Services;

namespace OncoBox2.Features.Lunge.MatrixEQ.EQPerformance.UI;

/// <summary>
/// Matrix Ergebnisqualität: one row per case year with the follow-up counts; a double-click on a
/// count opens its cases.
/// </summary>
public class FrmEQPerformance : XtraForm
{
	private readonly ViewModel _view;
	private readonly EQPerformanceService _service;
	private readonly int _indicatorYear;

	private FlowLayoutPanel filterBar = null!;
	private LabelControl lblMatching = null!;
	private Action _showFilter = null!;
	private CustomGridControl gridControlMatrix = null!;
	private GridView gridViewMatrix = null!;

	public FrmEQPerformance()
	{
		_service = MainApp.Instance.EQPerformanceService;
		_indicatorYear = MainApp.Instance.DataService.IndicatorYear;
		_view = new ViewModel(_indicatorYear);
		InitializeComponent();
		FormHelper.DisableLayoutsCustomization(this);
		LungeScreen.OpenPatientListOnDoubleClick(gridViewMatrix, (row, column) =>
			gridViewMatrix.GetRow(row) is EQRow data && data.MatrixData.TryGetValue(column.FieldName, out var cases) ? cases : null);
		ResetFilters();
	}

	private void ResetFilters()
	{
		_view.Filter!.Reset(_indicatorYear);
		_showFilter();
		ApplyFilters();
	}

	private void ApplyFilters()
	{
		_service.UpdateViewModel(_view);
		gridControlMatrix.DataSource = _view.MatrixBindingList;
		lblMatching.Text = $"Fälle: {_view.MatchingCases} von {_view.TotalCases}, Patienten: {_view.MatchingPatients}";
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		Text = "Matrix Ergebnisqualität";
		Size = new Size(1200, 640);
		gridControlMatrix = LungeScreen.CreateGrid(this, out gridViewMatrix);
		filterBar = LungeScreen.CreateFilterBar(this);
		_showFilter = LungeScreen.BindFilter(filterBar, _view.Filter!, LungeScreen.EQFilterFields, ApplyFilters);
		LungeScreen.AddButton(filterBar, "Filter zurücksetzen", (_, _) => ResetFilters());
		lblMatching = LungeScreen.AddLabel(filterBar, string.Empty);
		LungeScreen.AddEQMatrixColumns(gridViewMatrix);
		ResumeLayout(false);
	}
}
