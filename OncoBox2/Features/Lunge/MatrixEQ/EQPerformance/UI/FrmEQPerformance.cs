/*
 * Shows the result-quality matrix from EQPerformanceService with the same filter fields, matrix
 * columns and double-click lookup as the clinical matrix; each update rebuilds the view model and
 * binds its MatrixBindingList anew.
 */
using OncoBox2.Features.Lunge._Shared.UserControls;
using OncoBox2.Features.Lunge.MatrixEQ.EQPerformance.Models;
using OncoBox2.Features.Lunge.MatrixEQ.EQPerformance.Services;

namespace OncoBox2.Features.Lunge.MatrixEQ.EQPerformance.UI;

/// <summary>
/// Matrix Ergebnisqualität: one row per case year with the follow-up counts; a double-click on a
/// count opens its cases.
/// </summary>
public class FrmEQPerformance : LungeScreenForm
{
	private readonly ViewModel _view;
	private readonly EQPerformanceService _service;

	public FrmEQPerformance()
	{
		_service = MainApp.Instance.EQPerformanceService;
		_view = new ViewModel(IndicatorYear);
		SuspendLayout();
		InitScreen("Matrix Ergebnisqualität", _view.Filter!, LungeScreen.EQFilterFields);
		LungeScreen.AddEQMatrixColumns(GridView);
		// A double-click opens the cases stored under the clicked column's field name in the row's
		// MatrixData; columns without an entry yield null.
		LungeScreen.OpenPatientListOnDoubleClick(GridView, (row, column) =>
			GridView.GetRow(row) is EQRow data && data.MatrixData.TryGetValue(column.FieldName, out var cases) ? cases : null);
		ResumeLayout(false);
		ResetFilters();
	}

	protected override void ResetFilter() => _view.Filter!.Reset(IndicatorYear);

	protected override (int, int, int) UpdateView()
	{
		_service.UpdateViewModel(_view);
		GridControl.DataSource = _view.MatrixBindingList;
		return (_view.MatchingCases, _view.TotalCases, _view.MatchingPatients);
	}
}
