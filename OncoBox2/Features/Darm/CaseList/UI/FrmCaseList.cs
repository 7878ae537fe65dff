/*
 * Shows every field of the filtered cases in a read-only grid whose columns are generated from the
 * bound CaseData list. On construction and on each "Anwenden" of the filter panel, UpdateData runs
 * the case-list service on the shared view model. It then rebinds the grid, re-captions the
 * columns in the current language and refreshes the counts. A left double-click on a data cell
 * opens that row's case profile.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.UserControls;
using OncoBox2.Features.Darm.CaseList.Models;
using OncoBox2.Features.Darm.CaseProfile.Models;
using OncoBox2.Features.Darm.CaseProfile.UI;

namespace OncoBox2.Features.Darm.CaseList.UI
{
	/// <summary>
	/// Fall-Liste: every field of the filtered cases, one column per CaseData field.
	/// Double-clicking a row opens its case profile.
	/// </summary>
	public class FrmCaseList : XtraForm
	{
		private readonly ViewModel _view;
		private readonly int _indicatorYear;

		private UcFilterPanel filterPanel = null!;
		private GridControl gridControlCases = null!;
		private GridView gridViewCases = null!;

		public FrmCaseList()
		{
			_indicatorYear = MainApp.Instance.DataService.IndicatorYear;
			_view = new ViewModel(_indicatorYear);
			InitializeComponent();
			FormHelper.AddCopyFunctionalityToGrid(gridViewCases);
			gridViewCases.DoubleClick += GridViewCases_DoubleClick;
			// The panel writes its editors into _view.Filter before raising FilterApplied, so
			// UpdateData already sees the new values.
			filterPanel.FilterApplied += (_, _) => UpdateData();
			UpdateData();
		}

		private void UpdateData()
		{
			MainApp.Instance.CaseListService.UpdateViewModel(_view);
			gridControlCases.DataSource = _view.CaseList;
			// Captions are applied after binding because the columns only exist once the list is
			// bound. Fields without an entry in the dictionary keep their generated caption.
			var captions = Core.LanguageHelper.GetCurrentLanguage() == Core.Language.German ? CaseProfileMetadata.Captions_DE : CaseProfileMetadata.Captions_EN;
			gridViewCases.BeginUpdate();
			foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridViewCases.Columns)
				if (captions.TryGetValue(column.FieldName, out var caption))
					column.Caption = caption;
			gridViewCases.EndUpdate();
			// Fits the widths after the captions change, because a longer caption can widen its
			// column.
			gridViewCases.BestFitColumns();
			filterPanel.SetCounts(_view.TotalCases, _view.MatchingCases, _view.MatchingPatients);
		}

		private void GridViewCases_DoubleClick(object? sender, EventArgs e)
		{
			// Ignores double-clicks that are not from the left mouse button.
			if (e is not DXMouseEventArgs ea || ea.Button != MouseButtons.Left)
				return;
			var hi = gridViewCases.CalcHitInfo(ea.Location);
			// Clicks on headers or empty space are not InRowCell and open nothing.
			if (hi.InRowCell && gridViewCases.GetRow(hi.RowHandle) is CaseData caseData)
				UcCaseProfile.ShowFlyout(this, caseData);
		}

		private void InitializeComponent()
		{
			filterPanel = new UcFilterPanel(_view.Filter, _indicatorYear);
			gridControlCases = new GridControl { Dock = DockStyle.Fill, Name = "gridControlCases" };
			gridViewCases = new GridView(gridControlCases);
			gridControlCases.MainView = gridViewCases;
			// The columns come from the CaseData properties when the list is bound; each keeps the
			// width of its content and the grid scrolls sideways.
			gridViewCases.OptionsBehavior.Editable = false;
			gridViewCases.OptionsView.ColumnAutoWidth = false;
			Controls.Add(gridControlCases);
			Controls.Add(filterPanel);
			ClientSize = new Size(1200, 700);
			Text = "Fall-Liste";
		}
	}
}
