/*
 * Shows the clinical result-quality matrix. The screen is set up with the common filter fields and
 * matrix columns, and each update lets EQClinicalService rebuild the view model before the new row
 * list is bound to the grid.
 */
using OncoBox2.Features.Lunge._Shared.UserControls;
using OncoBox2.Features.Lunge.MatrixEQ.EQClinical.Models;
using OncoBox2.Features.Lunge.MatrixEQ.EQClinical.Services;

namespace OncoBox2.Features.Lunge.MatrixEQ.EQClinical.UI;

/// <summary>
/// Matrix Ergebnisqualität klinisch: one row per case year with the clinical follow-up counts; a
/// double-click on a count opens its cases.
/// </summary>
public class FrmEQClinical : LungeScreenForm
{
	private readonly ViewModel _view;
	private readonly EQClinicalService _service;

	public FrmEQClinical()
	{
		_service = MainApp.Instance.EQClinicalService;
		_view = new ViewModel(IndicatorYear);
		SuspendLayout();
		InitScreen("Matrix Ergebnisqualität klinisch", _view.Filter, LungeScreen.EQFilterFields);
		LungeScreen.AddEQMatrixColumns(GridView);
		// The lookup returns the stored cases for the clicked column, or null for columns without
		// an entry, such as label columns or any cell of a row with empty MatrixData.
		LungeScreen.OpenPatientListOnDoubleClick(GridView, (row, column) =>
			GridView.GetRow(row) is EQRow data && data.MatrixData.TryGetValue(column.FieldName, out var cases) ? cases : null);
		ResumeLayout(false);
		ResetFilters();
	}

	protected override void ResetFilter() => _view.Filter.Reset(IndicatorYear);

	protected override (int, int, int) UpdateView()
	{
		_service.UpdateViewModel(_view);
		GridControl.DataSource = _view.MatrixClinicalDataGesamt;
		return (_view.MatchingCases, _view.TotalCases, _view.MatchingPatients);
	}
}
