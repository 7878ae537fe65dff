using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Brust._Shared.UserControls;
using OncoBox2.Features.Brust._Shared.UserControls.PatientList;
using OncoBox2.Features.Brust.MatrixEQ._Shared.UI;
using OncoBox2.Features.Brust.MatrixEQ.EQClinical.Models;
using OncoBox2.Features.Brust.MatrixEQ.EQClinical.Services;

namespace OncoBox2.Features.Brust.MatrixEQ.EQClinical.UI;

/// <summary>
/// The clinical EQ matrix: per follow-up point and case year the cases and the deceased with and
/// without event, each count opening its cases with their clinical category at that point.
/// </summary>
public class FrmEQClinical : XtraForm
{
	private readonly ViewModel _view;
	private readonly EQClinicalService _service;

	private UcEQFilter ucEQFilter = null!;
	private CustomGridControl gridControl1 = null!;
	private GridView gridView1 = null!;

	public FrmEQClinical()
	{
		InitializeComponent();
		FormHelper.DisableLayoutsCustomization(this);
		Text = "EQ Klinisch";

		_service = MainApp.Instance.EQClinicalService;
		var indicatorYear = MainApp.Instance.DataService.IndicatorYear;
		_view = new ViewModel(indicatorYear);

		BrustScreen.OpenPatientListOnDoubleClick(gridView1, (row, column) =>
			gridView1.GetRow(row) is EQRow eqRow && eqRow.MatrixData.TryGetValue(column.FieldName, out var cases)
				? new PatientListOptions { Cases = cases, ShowCaseID = true, ShowCaseEQCategoryClinical = true, EQCorridor = eqRow.EQCorridor }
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
		// Only these counts are filled by the service.
		EQMatrixColumns.Add(gridView1, nameof(EQRow.FollowUpStichtagsbetrachtung), nameof(EQRow.FalldatumIn), nameof(EQRow.Gesamt),
			nameof(EQRow.PrimaerfaelleGesamt), nameof(EQRow.NichtPrimaerfaelleGesamt), nameof(EQRow.VerstorbenMitEreignis), nameof(EQRow.VerstorbenOhneEreignis));

		Controls.Add(gridControl1);
		Controls.Add(ucEQFilter);
		ClientSize = new Size(1200, 700);
		Name = "FrmEQClinical";
		ResumeLayout(false);
		PerformLayout();
	}
}
