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
public class FrmEQClinical : FrmEQScreen
{
	private readonly ViewModel _view = new(IndicatorYear);
	private readonly EQClinicalService _service = MainApp.Instance.EQClinicalService;

	public FrmEQClinical() : base("EQ Klinisch")
	{
		// Only these counts are filled by the service.
		EQMatrixColumns.Add(gridView1, nameof(EQRow.FollowUpStichtagsbetrachtung), nameof(EQRow.FalldatumIn), nameof(EQRow.Gesamt),
			nameof(EQRow.PrimaerfaelleGesamt), nameof(EQRow.NichtPrimaerfaelleGesamt), nameof(EQRow.VerstorbenMitEreignis), nameof(EQRow.VerstorbenOhneEreignis));
		BrustScreen.OpenPatientListOnDoubleClick(gridView1, (row, column) =>
			gridView1.GetRow(row) is EQRow eqRow && eqRow.MatrixData.TryGetValue(column.FieldName, out var cases)
				? new PatientListOptions { Cases = cases, ShowCaseID = true, ShowCaseEQCategoryClinical = true, EQCorridor = eqRow.EQCorridor }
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
