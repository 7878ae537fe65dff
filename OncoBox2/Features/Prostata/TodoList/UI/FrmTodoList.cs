using System.ComponentModel;
using DevExpress.XtraEditors;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Prostata._Shared.Models;
using OncoBox2.Features.Prostata.TodoList.Models;
using OncoBox2.Features.Prostata.TodoList.Services;

namespace OncoBox2.Features.Prostata.TodoList.UI;

/// <summary>
/// The to-do list: one row per problem of the cases that match the filter.
/// </summary>
public partial class FrmTodoList : XtraForm
{
	private readonly ViewModel _view;
	private readonly TodoService _todoService;
	private readonly int _auditYear;

	/// <summary>
	/// Set while ResetFilters writes the model into the editors, whose change events would
	/// otherwise apply the filter once per editor.
	/// </summary>
	private bool _filterReset;

	public FrmTodoList()
	{
		InitializeComponent();
		FormHelper.DisableLayoutsCustomization(this);
		defaultLookAndFeel1.LookAndFeel.SetSkinStyle(DevExpress.LookAndFeel.SkinStyle.WXICompact);

		// The service and the audit year are read from MainApp.Instance once, when the form is
		// built.
		_todoService = MainApp.Instance.TodoService;
		_auditYear = MainApp.Instance.DataService.AuditYear;
		_view = new ViewModel(_auditYear);

		AddColumn(nameof(CaseTodoItem.OncoboxId), "OncoBox-ID");
		AddColumn(nameof(CaseTodoItem.FallId), "Fall-ID");
		AddColumn(nameof(CaseTodoItem.BirthYear), "Geburtsjahr");
		AddColumn(nameof(CaseTodoItem.DianosisDateXml), "Diagnosedatum");
		AddColumn(nameof(CaseTodoItem.Category), "Kategorie");
		AddColumn(nameof(CaseTodoItem.FieldNames), "Feld");
		AddColumn(nameof(CaseTodoItem.XmlValues), "Wert");
		// With ColumnAutoWidth on, widths act as shares, so Kommentar gets three times the room of
		// each other column.
		AddColumn(nameof(CaseTodoItem.Comments), "Kommentar", 300);

		FormHelper.AddCopyFunctionalityToGrid(gridViewTodo);
		FormHelper.AddSearchFunctionalityToGrid(gridViewTodo);

		// Fills the editors with the defaults and loads the grid for the first time.
		ResetFilters();
	}

	private void AddColumn(string fieldName, string caption, int width = 100)
	{
		// FieldName must match a CaseTodoItem property; the nameof calls in the constructor keep
		// the two in step.
		var column = new DevExpress.XtraGrid.Columns.GridColumn { FieldName = fieldName, Caption = caption, Width = width, Visible = true };
		column.AppearanceHeader.Options.UseTextOptions = true;
		column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		gridViewTodo.Columns.Add(column);
	}

	private void On_FilterValueChanged(object? sender, EventArgs e) => ApplyFilters();

	private void BtnResetFilter_Click(object? sender, EventArgs e) => ResetFilters();

	private void ResetFilters()
	{
		_filterReset = true;
		_view.Filter.Reset(_auditYear);
		var filter = _view.Filter;
		dateEditFrom.DateTime = filter.FromDate;
		dateEditTo.DateTime = filter.ToDate;
		cbCasesWithoutDate.Checked = filter.ShowCasesWithoutDate;
		cbPrimaryCases.Checked = filter.ShowPrimaryCases;
		cbNonPrimaryCases.Checked = filter.ShowNonPrimaryCases;
		cbUsableCases.Checked = filter.ShowUsableCases;
		cbNonUsableCases.Checked = filter.ShowNonUsableCases;
		cbOnlyDocumentationDone.Checked = filter.ShowOnlyDocumentationDone;
		// Cleared before the call below, because ApplyFilters returns at once while it is set.
		_filterReset = false;
		ApplyFilters();
	}

	private void ApplyFilters()
	{
		if (_filterReset)
			return;

		var filter = _view.Filter;
		// The editors are the source here: every change overwrites the whole filter model from
		// them.
		filter.FromDate = dateEditFrom.DateTime;
		filter.ToDate = dateEditTo.DateTime;
		filter.ShowCasesWithoutDate = cbCasesWithoutDate.Checked;
		filter.ShowPrimaryCases = cbPrimaryCases.Checked;
		filter.ShowNonPrimaryCases = cbNonPrimaryCases.Checked;
		filter.ShowUsableCases = cbUsableCases.Checked;
		filter.ShowNonUsableCases = cbNonUsableCases.Checked;
		filter.ShowOnlyDocumentationDone = cbOnlyDocumentationDone.Checked;

		_todoService.UpdateViewModel(_view);

		lblCounts.Text = $"Fälle gesamt: {_view.TotalCases}\nFälle im Filter: {_view.MatchingCases}\nPatienten im Filter: {_view.MatchingPatients}";

		// The service marks each item with MatchesFilter; the grid shows the marked ones.
		gridControlTodo.DataSource = new BindingList<CaseTodoItem>(_view.TodoList.Where(t => t.MatchesFilter).ToList());
	}
}
