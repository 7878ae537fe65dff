using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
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
public class FrmEQPerformance : XtraForm
{
	private readonly ViewModel _view;
	private readonly EQPerformanceService _service;

	private UcEQFilter ucEQFilter = null!;
	private CustomGridControl gridControl1 = null!;
	private GridView gridView1 = null!;

	public FrmEQPerformance()
	{
		InitializeComponent();
		FormHelper.DisableLayoutsCustomization(this);
		Text = "EQ Performance";

		_service = MainApp.Instance.EQPerformanceService;
		var indicatorYear = MainApp.Instance.DataService.IndicatorYear;
		_view = new ViewModel(indicatorYear);

		// MatrixData holds each count's cases under the column's field name.
		BrustScreen.OpenPatientListOnDoubleClick(gridView1, (row, column) =>
			gridView1.GetRow(row) is EQRow eqRow && eqRow.MatrixData.TryGetValue(column.FieldName, out var cases)
				? new PatientListOptions { Cases = cases, ShowCaseID = true, ShowCaseCategory = true }
				: null);
		ucEQFilter.FilterChanged += (_, _) => ApplyFilters();
		ucEQFilter.Bind(_view.Filter, indicatorYear);
	}

	private void ApplyFilters()
	{
		gridControl1.DataSource = null;
		_service.UpdateViewModel(_view);
		ucEQFilter.ShowCounts(_view.TotalCases, _view.MatchingCases, _view.MatchingPatients);
		gridControl1.DataSource = _view.MatrixBindingList;
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		ucEQFilter = new UcEQFilter();
		gridControl1 = BrustScreen.CreateGrid(out gridView1);
		EQMatrixColumns.Add(gridView1);

		Controls.Add(gridControl1);
		Controls.Add(ucEQFilter);
		ClientSize = new Size(1200, 700);
		Name = "FrmEQPerformance";
		ResumeLayout(false);
		PerformLayout();
	}
}
