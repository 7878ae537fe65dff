/*
 * Shows the result-quality indicators in the shared indicator grid. The indicator list is fetched
 * once from EQIndicatorService when the form is built, and each update lets the service recompute
 * the view model against the current filter.
 */
using System.ComponentModel;
using OncoBox2.Features.Lunge._Shared.UserControls;
using OncoBox2.Features.Lunge.Indicators.UI;
using OncoBox2.Features.Lunge.MatrixEQ.EQIndicators.Models;
using OncoBox2.Features.Lunge.MatrixEQ.EQIndicators.Services;

namespace OncoBox2.Features.Lunge.MatrixEQ.EQIndicators.UI;

/// <summary>
/// EQ-Kennzahlen: the result-quality indicators (follow-up rates, survival) of the period; a
/// double-click opens the indicator as on the Kennzahlenbogen.
/// </summary>
public class FrmEQIndicators : LungeScreenForm
{
	private readonly ViewModel _view;
	private readonly EQIndicatorService _service;

	public FrmEQIndicators()
	{
		_service = MainApp.Instance.EQIndicatorService;
		_view = new ViewModel(IndicatorYear) { Indicators = new BindingList<EQIndicatorModel>(_service.GetEQIndicators()) };
		SuspendLayout();
		InitScreen("EQ-Kennzahlen", _view.Filter, LungeScreen.EQFilterFields);
		LungeScreen.AddIndicatorColumns(GridView);
		ResumeLayout(false);
		FrmIndicators.OpenOnDoubleClick(this, GridView);
		ResetFilters();
	}

	protected override void ResetFilter() => _view.Filter.Reset(IndicatorYear);

	protected override (int, int, int) UpdateView()
	{
		_service.UpdateViewModel(_view);
		// The grid is told to re-read its rows after binding, since the bound list may be the same
		// object as before the update.
		GridControl.DataSource = _view.Indicators;
		GridControl.RefreshDataSource();
		return (_view.MatchingCases, _view.TotalCases, _view.MatchingPatients);
	}
}
