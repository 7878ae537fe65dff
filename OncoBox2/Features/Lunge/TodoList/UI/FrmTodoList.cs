using System.ComponentModel;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.UserControls;
using OncoBox2.Features.Lunge.CaseProfile.UI;
using OncoBox2.Features.Lunge.TodoList.Models;
using OncoBox2.Features.Lunge.TodoList.Services;

namespace OncoBox2.Features.Lunge.TodoList.UI;

/// <summary>
/// To-Do-Liste: the deficits and warnings of the cases that pass the filter; a double-click opens
/// the case's profile.
/// </summary>
public class FrmTodoList : LungeScreenForm
{
	private readonly ViewModel _view;
	private readonly TodoService _todoService;

	public FrmTodoList()
	{
		_todoService = MainApp.Instance.TodoService;
		// This must run before InitializeComponent, which hands _view.Filter to InitScreen.
		_view = new ViewModel(IndicatorYear);
		InitializeComponent();
		GridView.DoubleClick += (_, _) =>
		{
			// Only rows that are CaseTodoItem with a non-null OriginalCase.CompleteData open the
			// flyout; other rows do nothing.
			if (GridView.GetRow(GridView.FocusedRowHandle) is CaseTodoItem { OriginalCase.CompleteData: { } data })
				UcCaseProfile.ShowFlyout(this, data);
		};
		ResetFilters();
	}

	protected override void ResetFilter() => _view.Filter.Reset(IndicatorYear);

	/// <summary>
	/// The service marks the items of the cases that pass the filter; the grid shows those.
	/// </summary>
	protected override (int, int, int) UpdateView()
	{
		_todoService.UpdateViewModel(_view);
		GridControl.DataSource = new BindingList<CaseTodoItem>(_view.TodoList.Where(t => t.MatchesFilter).ToList());
		return (_view.MatchingCases, _view.TotalCases, _view.MatchingPatients);
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		InitScreen("To-Do-Liste", _view.Filter, [LungeScreen.From, LungeScreen.To, ("ShowCasesWithoutDate", "Fälle ohne Datum"),
			("ShowPrimaryCases", "Primärfälle"), ("ShowNonPrimaryCases", "Nicht-Primärfälle"), ("ShowUsableCases", "Verwertbare Fälle"),
			("ShowNonUsableCases", "Nicht verwertbare Fälle"), ("ShowOnlyDocumentationDone", "Nur abgeschlossene Dokumentation")]);
		LungeScreen.AddColumn(GridView, nameof(CaseTodoItem.OncoboxId), "OncoBox-ID");
		LungeScreen.AddColumn(GridView, nameof(CaseTodoItem.FallId), "Fall-ID");
		LungeScreen.AddColumn(GridView, nameof(CaseTodoItem.BirthYear), "Geburtsjahr");
		LungeScreen.AddColumn(GridView, nameof(CaseTodoItem.DianosisDateXml), "Diagnosedatum");
		LungeScreen.AddColumn(GridView, nameof(CaseTodoItem.Category), "Kategorie");
		LungeScreen.AddColumn(GridView, nameof(CaseTodoItem.FieldNames), "Feld(er)", 200);
		LungeScreen.AddColumn(GridView, nameof(CaseTodoItem.XmlValues), "Wert(e)", 160);
		LungeScreen.AddColumn(GridView, nameof(CaseTodoItem.Comments), "Hinweis", 360);
		ResumeLayout(false);
	}
}
