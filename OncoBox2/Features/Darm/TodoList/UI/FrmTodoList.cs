/*
 * Lists one row per deficit, warning or non-usable reason of the cases. Only items the service has
 * marked as matching the filter are shown. Each update runs the to-do service on the view model,
 * then rebinds a new filtered list and shows the counts. A left double-click on a data cell opens
 * the case profile of the row's original case.
 */
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.UserControls;
using OncoBox2.Features.Darm.CaseProfile.UI;
using OncoBox2.Features.Darm.TodoList.Models;

namespace OncoBox2.Features.Darm.TodoList.UI
{
	/// <summary>
	/// To-do list: one row per deficit, warning and non-usable reason of the filtered cases.
	/// Double-clicking a row opens the case profile of its case.
	/// </summary>
	public class FrmTodoList : XtraForm
	{
		private readonly ViewModel _view;
		private readonly int _indicatorYear;

		private UcFilterPanel filterPanel = null!;
		private GridControl gridControlTodo = null!;
		private GridView gridViewTodo = null!;

		public FrmTodoList()
		{
			_indicatorYear = MainApp.Instance.DataService.IndicatorYear;
			_view = new ViewModel(_indicatorYear);
			InitializeComponent();
			// Adds copying of grid content.
			FormHelper.AddCopyFunctionalityToGrid(gridViewTodo);
			gridViewTodo.DoubleClick += GridViewTodo_DoubleClick;
			filterPanel.FilterApplied += (_, _) => UpdateData();
			UpdateData();
		}

		private void UpdateData()
		{
			MainApp.Instance.TodoService.UpdateViewModel(_view);
			// The service marks the items of the cases that pass the filter; the grid shows those.
			gridControlTodo.DataSource = new BindingList<CaseTodoItem>(_view.TodoList.Where(t => t.MatchesFilter).ToList());
			filterPanel.SetCounts(_view.TotalCases, _view.MatchingCases, _view.MatchingPatients);
		}

		private void GridViewTodo_DoubleClick(object? sender, EventArgs e)
		{
			if (e is not DXMouseEventArgs ea || ea.Button != MouseButtons.Left)
				return;
			var hi = gridViewTodo.CalcHitInfo(ea.Location);
			// The profile opens on the complete data of the item's original case, not on the to-do
			// row.
			if (hi.InRowCell && gridViewTodo.GetRow(hi.RowHandle) is CaseTodoItem item)
				UcCaseProfile.ShowFlyout(this, item.OriginalCase.CompleteData);
		}

		private void InitializeComponent()
		{
			filterPanel = new UcFilterPanel(_view.Filter, _indicatorYear);
			gridControlTodo = new GridControl { Dock = DockStyle.Fill, Name = "gridControlTodo" };
			gridViewTodo = new GridView(gridControlTodo);
			gridControlTodo.MainView = gridViewTodo;
			UcFilterPanel.SetColumns(gridViewTodo,
				(nameof(CaseTodoItem.OncoboxId), "OncoBox-ID"),
				(nameof(CaseTodoItem.FallId), "Fall-ID"),
				(nameof(CaseTodoItem.BirthYear), "Geburtsjahr"),
				(nameof(CaseTodoItem.DianosisDateXml), "Diagnosedatum"),
				(nameof(CaseTodoItem.Category), "Art"),
				(nameof(CaseTodoItem.FieldNames), "Felder"),
				(nameof(CaseTodoItem.XmlValues), "Werte in der XML"),
				(nameof(CaseTodoItem.Comments), "Hinweis"));
			Controls.Add(gridControlTodo);
			Controls.Add(filterPanel);
			ClientSize = new Size(1200, 700);
			Text = "To-Do";
		}
	}
}
