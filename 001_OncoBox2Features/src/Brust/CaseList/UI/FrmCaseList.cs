using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.UserControls;
using OncoBox2.Features.Brust.CaseList.Models;

namespace OncoBox2.Features.Brust.CaseList.UI;

/// <summary>
/// Every loaded case with what the evaluators set for it, one row each.
/// </summary>
public class FrmCaseList : XtraForm
{
	private readonly ViewModel _view = new();

	private LabelControl lblCount = null!;
	private CustomGridControl gridControl1 = null!;
	private GridView gridView1 = null!;

	public FrmCaseList()
	{
		InitializeComponent();
		FormHelper.DisableLayoutsCustomization(this);
		Text = "Fallliste";

		MainApp.Instance.CaseListService.UpdateViewModel(_view);
		gridControl1.DataSource = _view.Cases;
		lblCount.Text = "Fälle: " + _view.Cases.Count;
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		gridControl1 = BrustScreen.CreateGrid(out gridView1);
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
		gridView1.OptionsView.ColumnAutoWidth = true;
		FormHelper.AddSearchFunctionalityToGrid(gridView1);

		lblCount = new LabelControl { Dock = DockStyle.Top, Padding = new Padding(6) };
		Controls.Add(gridControl1);
		Controls.Add(lblCount);
		ClientSize = new Size(1200, 700);
		Name = "FrmCaseList";
		ResumeLayout(false);
		PerformLayout();
	}
}
