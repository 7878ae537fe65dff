using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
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
public class FrmTodoList : XtraForm
{
	private readonly ViewModel _view;
	private readonly TodoService _todoService;
	private readonly int _indicatorYear;
	private bool _filterReset;

	private FlowLayoutPanel filterBar = null!;
	private DateEdit dateEditVon = null!;
	private DateEdit dateEditBis = null!;
	private CheckEdit cbShowCasesWithoutDate = null!;
	private CheckEdit cbPrimaryCases = null!;
	private CheckEdit cbNonPrimaryCases = null!;
	private CheckEdit cbUsableCases = null!;
	private CheckEdit cbNonUsableCases = null!;
	private CheckEdit cbOnlyDocumentationDone = null!;
	private LabelControl lblMatching = null!;
	private CustomGridControl gridControlTodo = null!;
	private GridView gridViewTodo = null!;

	public FrmTodoList()
	{
		_todoService = MainApp.Instance.TodoService;
		_indicatorYear = MainApp.Instance.DataService.IndicatorYear;
		_view = new ViewModel(_indicatorYear);
		InitializeComponent();
		FormHelper.DisableLayoutsCustomization(this);
		gridViewTodo.DoubleClick += (_, _) =>
		{
			if (gridViewTodo.GetRow(gridViewTodo.FocusedRowHandle) is CaseTodoItem { OriginalCase.CompleteData: { } data })
				UcCaseProfile.ShowFlyout(this, data);
		};
		ResetFilters();
	}

	private void ResetFilters()
	{
		_filterReset = true;
		_view.Filter.Reset(_indicatorYear);
		dateEditVon.DateTime = _view.Filter.FromDate;
		dateEditBis.DateTime = _view.Filter.ToDate;
		cbShowCasesWithoutDate.Checked = _view.Filter.ShowCasesWithoutDate;
		cbPrimaryCases.Checked = _view.Filter.ShowPrimaryCases;
		cbNonPrimaryCases.Checked = _view.Filter.ShowNonPrimaryCases;
		cbUsableCases.Checked = _view.Filter.ShowUsableCases;
		cbNonUsableCases.Checked = _view.Filter.ShowNonUsableCases;
		cbOnlyDocumentationDone.Checked = _view.Filter.ShowOnlyDocumentationDone;
		_filterReset = false;
		ApplyFilters();
	}

	/// <summary>
	/// The service marks the items of the cases that pass the filter; the grid shows those.
	/// </summary>
	private void ApplyFilters()
	{
		if (_filterReset) return;
		_view.Filter.FromDate = dateEditVon.DateTime;
		_view.Filter.ToDate = dateEditBis.DateTime;
		_view.Filter.ShowCasesWithoutDate = cbShowCasesWithoutDate.Checked;
		_view.Filter.ShowPrimaryCases = cbPrimaryCases.Checked;
		_view.Filter.ShowNonPrimaryCases = cbNonPrimaryCases.Checked;
		_view.Filter.ShowUsableCases = cbUsableCases.Checked;
		_view.Filter.ShowNonUsableCases = cbNonUsableCases.Checked;
		_view.Filter.ShowOnlyDocumentationDone = cbOnlyDocumentationDone.Checked;
		_todoService.UpdateViewModel(_view);
		gridControlTodo.DataSource = new BindingList<CaseTodoItem>(_view.TodoList.Where(t => t.MatchesFilter).ToList());
		lblMatching.Text = $"Fälle: {_view.MatchingCases} von {_view.TotalCases}, Patienten: {_view.MatchingPatients}";
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		Text = "To-Do-Liste";
		Size = new Size(1200, 640);
		gridControlTodo = LungeScreen.CreateGrid(this, out gridViewTodo);
		filterBar = LungeScreen.CreateFilterBar(this);
		EventHandler changed = (_, _) => ApplyFilters();
		dateEditVon = LungeScreen.AddDate(filterBar, "Falldatum von", changed);
		dateEditBis = LungeScreen.AddDate(filterBar, "bis", changed);
		cbShowCasesWithoutDate = LungeScreen.AddCheck(filterBar, "Fälle ohne Datum", changed);
		cbPrimaryCases = LungeScreen.AddCheck(filterBar, "Primärfälle", changed);
		cbNonPrimaryCases = LungeScreen.AddCheck(filterBar, "Nicht-Primärfälle", changed);
		cbUsableCases = LungeScreen.AddCheck(filterBar, "Verwertbare Fälle", changed);
		cbNonUsableCases = LungeScreen.AddCheck(filterBar, "Nicht verwertbare Fälle", changed);
		cbOnlyDocumentationDone = LungeScreen.AddCheck(filterBar, "Nur abgeschlossene Dokumentation", changed);
		LungeScreen.AddButton(filterBar, "Filter zurücksetzen", (_, _) => ResetFilters());
		lblMatching = LungeScreen.AddLabel(filterBar, string.Empty);

		LungeScreen.AddColumn(gridViewTodo, nameof(CaseTodoItem.OncoboxId), "OncoBox-ID");
		LungeScreen.AddColumn(gridViewTodo, nameof(CaseTodoItem.FallId), "Fall-ID");
		LungeScreen.AddColumn(gridViewTodo, nameof(CaseTodoItem.BirthYear), "Geburtsjahr");
		LungeScreen.AddColumn(gridViewTodo, nameof(CaseTodoItem.DianosisDateXml), "Diagnosedatum");
		LungeScreen.AddColumn(gridViewTodo, nameof(CaseTodoItem.Category), "Kategorie");
		LungeScreen.AddColumn(gridViewTodo, nameof(CaseTodoItem.FieldNames), "Feld(er)", 200);
		LungeScreen.AddColumn(gridViewTodo, nameof(CaseTodoItem.XmlValues), "Wert(e)", 160);
		LungeScreen.AddColumn(gridViewTodo, nameof(CaseTodoItem.Comments), "Hinweis", 360);
		ResumeLayout(false);
	}
}
