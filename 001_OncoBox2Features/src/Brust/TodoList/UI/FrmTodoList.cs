using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.UserControls;
using OncoBox2.Features.Brust.TodoList.Models;

namespace OncoBox2.Features.Brust.TodoList.UI;

/// <summary>
/// Every problem the evaluators found (deficits, warnings, not usable), one row each.
/// </summary>
public class FrmTodoList : XtraForm
{
	private readonly ViewModel _view = new();

	private LabelControl lblCount = null!;
	private CustomGridControl gridControl1 = null!;
	private GridView gridView1 = null!;

	public FrmTodoList()
	{
		InitializeComponent();
		FormHelper.DisableLayoutsCustomization(this);
		Text = "Todo-Liste";

		MainApp.Instance.TodoService.UpdateViewModel(_view);
		gridControl1.DataSource = _view.TodoItems;
		lblCount.Text = "Einträge: " + _view.TodoItems.Count;
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		gridControl1 = BrustScreen.CreateGrid(out gridView1);
		BrustScreen.AddColumn(gridView1, nameof(CaseTodoItem.OncoboxId), "OncoBox-ID", 90);
		BrustScreen.AddColumn(gridView1, nameof(CaseTodoItem.FallId), "Fall-ID", 70);
		BrustScreen.AddColumn(gridView1, nameof(CaseTodoItem.BirthYear), "Geburtsjahr", 70);
		BrustScreen.AddColumn(gridView1, nameof(CaseTodoItem.DianosisDateXml), "Diagnosedatum", 90);
		BrustScreen.AddColumn(gridView1, nameof(CaseTodoItem.Category), "Kategorie", 100);
		BrustScreen.AddColumn(gridView1, nameof(CaseTodoItem.FieldNames), "Felder", 200);
		BrustScreen.AddColumn(gridView1, nameof(CaseTodoItem.XmlValues), "Werte", 200);
		BrustScreen.AddColumn(gridView1, nameof(CaseTodoItem.Comments), "Hinweis", 400);
		gridView1.OptionsView.ColumnAutoWidth = true;
		FormHelper.AddSearchFunctionalityToGrid(gridView1);

		lblCount = new LabelControl { Dock = DockStyle.Top, Padding = new Padding(6) };
		Controls.Add(gridControl1);
		Controls.Add(lblCount);
		ClientSize = new Size(1200, 700);
		Name = "FrmTodoList";
		ResumeLayout(false);
		PerformLayout();
	}
}
