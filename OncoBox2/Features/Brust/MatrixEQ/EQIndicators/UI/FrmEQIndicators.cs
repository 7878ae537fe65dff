using OncoBox2.Features.Brust.Indicators.UI;
using OncoBox2.Features.Brust.MatrixEQ._Shared.UI;
using OncoBox2.Features.Brust.MatrixEQ.EQIndicators.Models;
using OncoBox2.Features.Brust.MatrixEQ.EQIndicators.Services;

namespace OncoBox2.Features.Brust.MatrixEQ.EQIndicators.UI;

/// <summary>
/// The EQ indicators of the filtered cases, in the grid of the key indicators; a double-click
/// opens one to look at and edit (UcIndicatorView).
/// </summary>
public class FrmEQIndicators : FrmEQScreen
{
	private readonly ViewModel _view = new(IndicatorYear);
	private readonly EQIndicatorService _service = MainApp.Instance.EQIndicatorService;

	public FrmEQIndicators() : base("EQ Kennzahlen")
	{
		FrmIndicators.AddIndicatorColumns(gridView1);
		_view.Indicators = new(_service.GetEQIndicators());
		gridControl1.DataSource = _view.Indicators;
		UcIndicatorView.OpenOnDoubleClick(gridView1);
		ucEQFilter.Bind(_view.Filter, IndicatorYear);
	}

	protected override void ApplyFilters()
	{
		_service.UpdateViewModel(_view);
		ucEQFilter.ShowCounts(_view.TotalCases, _view.MatchingCases, _view.MatchingPatients);
		gridView1.RefreshData();
	}
}
