using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Brust._Shared.UserControls;
using OncoBox2.Features.Brust.Indicators.UI;
using OncoBox2.Features.Brust.MatrixEQ._Shared.UI;
using OncoBox2.Features.Brust.MatrixEQ.EQIndicators.Models;
using OncoBox2.Features.Brust.MatrixEQ.EQIndicators.Services;

namespace OncoBox2.Features.Brust.MatrixEQ.EQIndicators.UI;

/// <summary>
/// The EQ indicators of the filtered cases, in the grid of the key indicators; a double-click
/// opens one to look at and edit (UcIndicatorView).
/// </summary>
public class FrmEQIndicators : XtraForm
{
	private readonly ViewModel _view;
	private readonly EQIndicatorService _service;

	private UcEQFilter ucEQFilter = null!;
	private CustomGridControl gridControl1 = null!;
	private GridView gridView1 = null!;

	public FrmEQIndicators()
	{
		InitializeComponent();
		FormHelper.DisableLayoutsCustomization(this);
		Text = "EQ Kennzahlen";

		_service = MainApp.Instance.EQIndicatorService;
		var indicatorYear = MainApp.Instance.DataService.IndicatorYear;
		_view = new ViewModel(indicatorYear);
		_view.Indicators = new(_service.GetEQIndicators());
		gridControl1.DataSource = _view.Indicators;

		UcIndicatorView.OpenOnDoubleClick(gridView1);
		ucEQFilter.FilterChanged += (_, _) => ApplyFilters();
		ucEQFilter.Bind(_view.Filter, indicatorYear);
	}

	private void ApplyFilters()
	{
		_service.UpdateViewModel(_view);
		ucEQFilter.ShowCounts(_view.TotalCases, _view.MatchingCases, _view.MatchingPatients);
		gridView1.RefreshData();
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		ucEQFilter = new UcEQFilter();
		gridControl1 = BrustScreen.CreateGrid(out gridView1);
		FrmIndicators.AddIndicatorColumns(gridView1);

		Controls.Add(gridControl1);
		Controls.Add(ucEQFilter);
		ClientSize = new Size(1200, 700);
		Name = "FrmEQIndicators";
		ResumeLayout(false);
		PerformLayout();
	}
}
