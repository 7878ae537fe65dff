using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.UserControls;
using OncoBox2.Features.Brust.TodoList.Models;

namespace OncoBox2.Features.Brust.TodoList.UI;

/// <summary>
/// Every problem the evaluators found (deficits, warnings, not usable), one row each.
/// </summary>
public class FrmTodoList : FrmBrustList
{
	private readonly ViewModel _view = new();

	public FrmTodoList() : base("Todo-Liste")
	{
		BrustScreen.AddColumn(gridView1, nameof(CaseTodoItem.OncoboxId), "OncoBox-ID", 90);
		BrustScreen.AddColumn(gridView1, nameof(CaseTodoItem.FallId), "Fall-ID", 70);
		BrustScreen.AddColumn(gridView1, nameof(CaseTodoItem.BirthYear), "Geburtsjahr", 70);
		// The field name comes from nameof, so it follows the property name DianosisDateXml as it
		// is spelled.
		BrustScreen.AddColumn(gridView1, nameof(CaseTodoItem.DianosisDateXml), "Diagnosedatum", 90);
		BrustScreen.AddColumn(gridView1, nameof(CaseTodoItem.Category), "Kategorie", 100);
		BrustScreen.AddColumn(gridView1, nameof(CaseTodoItem.FieldNames), "Felder", 200);
		BrustScreen.AddColumn(gridView1, nameof(CaseTodoItem.XmlValues), "Werte", 200);
		BrustScreen.AddColumn(gridView1, nameof(CaseTodoItem.Comments), "Hinweis", 400);

		MainApp.Instance.TodoService.UpdateViewModel(_view);
		ShowRows(_view.TodoItems, "Einträge");
	}
}
