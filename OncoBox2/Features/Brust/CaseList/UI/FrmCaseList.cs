/*
 * Shows every loaded case as one grid row. The constructor defines the columns, has
 * CaseListService fill the view model from the shared DataService, then hands the cases to the
 * base list form's ShowRows.
 */
using DevExpress.XtraEditors.Repository;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.UserControls;
using OncoBox2.Features.Brust.CaseList.Models;

namespace OncoBox2.Features.Brust.CaseList.UI;

/// <summary>
/// Every loaded case with what the evaluators set for it, one row each.
/// </summary>
public class FrmCaseList : FrmBrustList
{
	private readonly ViewModel _view = new();

	public FrmCaseList() : base("Fallliste")
	{
		// This single check editor, added to the grid's repository items, draws all three boolean
		// columns (primary case, not usable, documentation done) as check boxes.
		var checkEdit = new RepositoryItemCheckEdit();
		gridControl1.RepositoryItems.Add(checkEdit);
		BrustScreen.AddColumn(gridView1, nameof(CaseOverview.PatientId), "OncoBox-ID");
		BrustScreen.AddColumn(gridView1, nameof(CaseOverview.Id), "Fall-ID");
		BrustScreen.AddColumn(gridView1, nameof(CaseOverview.BirthYear), "Geburtsjahr");
		BrustScreen.AddColumn(gridView1, nameof(CaseOverview.Gender), "Geschlecht");
		BrustScreen.AddColumn(gridView1, nameof(CaseOverview.CaseDateFormattedStr), "Falldatum");
		BrustScreen.AddColumn(gridView1, nameof(CaseOverview.CaseCategory), "Fallkategorie");
		BrustScreen.AddColumn(gridView1, nameof(CaseOverview.IsPrimaryCase), "Primärfall").ColumnEdit = checkEdit;
		BrustScreen.AddColumn(gridView1, nameof(CaseOverview.UICCPraeth), "UICC prätherapeutisch");
		BrustScreen.AddColumn(gridView1, nameof(CaseOverview.UICCPostop), "UICC postoperativ");
		BrustScreen.AddColumn(gridView1, nameof(CaseOverview.IsNotUsable), "Nicht verwertbar").ColumnEdit = checkEdit;
		BrustScreen.AddColumn(gridView1, nameof(CaseOverview.TotalDeficits), "Defizite");
		BrustScreen.AddColumn(gridView1, nameof(CaseOverview.TotalWarnings), "Hinweise");
		BrustScreen.AddColumn(gridView1, nameof(CaseOverview.IsDocumentationDone), "Dokumentation abgeschlossen").ColumnEdit = checkEdit;

		// The rows are read once, after the columns exist, so the form shows the cases that were
		// loaded when it opened.
		MainApp.Instance.CaseListService.UpdateViewModel(_view);
		ShowRows(_view.Cases, "Fälle");
	}
}
