using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Lunge._Shared.UserControls;
using OncoBox2.Features.Lunge.MatrixEQ.EQIndicators.Models;
using OncoBox2.Features.Lunge.MatrixEQ.EQIndicators.Services;

namespace OncoBox2.Features.Lunge.MatrixEQ.EQIndicators.UI;

/// <summary>
/// EQ-Kennzahlen: the result-quality indicators (follow-up rates, survival) of the period.
/// </summary>
public class FrmEQIndicators : XtraForm
{
	private readonly ViewModel _view;
	private readonly EQIndicatorService _service;
	private readonly int _indicatorYear;

	private FlowLayoutPanel filterBar = null!;
	private LabelControl lblMatching = null!;
	private Action _showFilter = null!;
	private CustomGridControl gridControlIndicators = null!;
	private GridView gridViewIndicators = null!;

	public FrmEQIndicators()
	{
		_service = MainApp.Instance.EQIndicatorService;
		_indicatorYear = MainApp.Instance.DataService.IndicatorYear;
		_view = new ViewModel(_indicatorYear) { Indicators = new BindingList<EQIndicatorModel>(_service.GetEQIndicators()) };
		InitializeComponent();
		FormHelper.DisableLayoutsCustomization(this);
		ResetFilters();
	}

	private void ResetFilters()
	{
		_view.Filter.Reset(_indicatorYear);
		_showFilter();
		ApplyFilters();
	}

	private void ApplyFilters()
	{
		_service.UpdateViewModel(_view);
		gridControlIndicators.DataSource = _view.Indicators;
		gridControlIndicators.RefreshDataSource();
		lblMatching.Text = $"Fälle: {_view.MatchingCases} von {_view.TotalCases}, Patienten: {_view.MatchingPatients}";
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		Text = "EQ-Kennzahlen";
		Size = new Size(1200, 640);
		gridControlIndicators = LungeScreen.CreateGrid(this, out gridViewIndicators);
		filterBar = LungeScreen.CreateFilterBar(this);
		_showFilter = LungeScreen.BindFilter(filterBar, _view.Filter, LungeScreen.EQFilterFields, ApplyFilters);
		LungeScreen.AddButton(filterBar, "Filter zurücksetzen", (_, _) => ResetFilters());
		lblMatching = LungeScreen.AddLabel(filterBar, string.Empty);
		LungeScreen.AddIndicatorColumns(gridViewIndicators);
		ResumeLayout(false);
	}
}
