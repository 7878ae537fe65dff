using OncoBox2.Features.Brust._Shared.UserControls;
using OncoBox2.Features.Brust._Shared.UserControls.PatientList;
using OncoBox2.Features.Brust.MatrixEQ._Shared.UI;
using OncoBox2.Features.Brust.MatrixEQ.EQPerformance.Models;
using OncoBox2.Features.Brust.MatrixEQ.EQPerformance.Services;

namespace OncoBox2.Features.Brust.MatrixEQ.EQPerformance.UI;

/// <summary>
/// The EQ performance matrix: one row per case year with the case, follow-up and event counts,
/// each count opening its cases.
/// </summary>
public class FrmEQPerformance : FrmEQScreen
{
	private readonly ViewModel _view = new(IndicatorYear);
	private readonly EQPerformanceService _service = MainApp.Instance.EQPerformanceService;

	public FrmEQPerformance() : base("EQ Performance")
	{
		EQMatrixColumns.Add(gridView1);
		// MatrixData holds each count's cases under the column's field name.
		BrustScreen.OpenPatientListOnDoubleClick(gridView1, (row, column) =>
			gridView1.GetRow(row) is EQRow eqRow && eqRow.MatrixData.TryGetValue(column.FieldName, out var cases)
				? new PatientListOptions { Cases = cases, ShowCaseID = true, ShowCaseCategory = true }
				: null);
		ucEQFilter.Bind(_view.Filter, IndicatorYear);
	}

	protected override void ApplyFilters()
	{
		gridControl1.DataSource = null;
		_service.UpdateViewModel(_view);
		ucEQFilter.ShowCounts(_view.TotalCases, _view.MatchingCases, _view.MatchingPatients);
		gridControl1.DataSource = _view.MatrixBindingList;
	}
}
