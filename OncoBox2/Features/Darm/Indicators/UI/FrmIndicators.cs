/*
 * Lists the key indicators evaluated on the filtered cases, and lets one row at a time be edited
 * in a flyout. The indicator list is loaded once. Each UpdateData passes the view model to the
 * indicator service, rebinds the same list, refreshes the grid and updates the counts. The
 * "Bearbeiten" button and a left double-click both lead to EditIndicator. Saving there stores the
 * Indicator of every row of the list, not only the edited one.
 */
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Darm._Shared.UserControls;
using OncoBox2.Features.Darm.Indicators.Models;

namespace OncoBox2.Features.Darm.Indicators.UI
{
	/// <summary>
	/// Kennzahlenbogen: the key indicators evaluated on the filtered cases. "Bearbeiten" or a
	/// double-click opens the indicator editor; what it saves goes to the centre's storage.
	/// </summary>
	public class FrmIndicators : XtraForm
	{
		private readonly ViewModel _view;
		private readonly int _indicatorYear;

		private UcFilterPanel filterPanel = null!;
		private GridControl gridControlIndicators = null!;
		private GridView gridViewIndicators = null!;
		private SimpleButton btnEdit = null!;

		public FrmIndicators()
		{
			_indicatorYear = MainApp.Instance.DataService.IndicatorYear;
			// The list is built only here, so edits made in the editor live on these objects until
			// the next save.
			_view = new ViewModel(_indicatorYear) { Indicators = new BindingList<IndicatorModel>(MainApp.Instance.IndicatorService.GetIndicators()) };
			InitializeComponent();
			FormHelper.AddCopyFunctionalityToGrid(gridViewIndicators);
			gridViewIndicators.DoubleClick += GridViewIndicators_DoubleClick;
			// Edits the focused row. When no row is focused, GetRow yields no IndicatorModel and
			// EditIndicator returns at once.
			btnEdit.Click += (_, _) => EditIndicator(gridViewIndicators.FocusedRowHandle);
			filterPanel.FilterApplied += (_, _) => UpdateData();
			UpdateData();
		}

		private void UpdateData()
		{
			MainApp.Instance.IndicatorService.UpdateViewModel(_view);
			gridControlIndicators.DataSource = _view.Indicators;
			// Forces the grid to re-read the rows, since the data source may be the same list
			// instance whose items changed in place.
			gridViewIndicators.RefreshData();
			filterPanel.SetCounts(_view.TotalCases, _view.MatchingCases, _view.MatchingPatients);
		}

		private void GridViewIndicators_DoubleClick(object? sender, EventArgs e)
		{
			if (e is not DXMouseEventArgs ea || ea.Button != MouseButtons.Left)
				return;
			var hi = gridViewIndicators.CalcHitInfo(ea.Location);
			if (hi.InRowCell)
				EditIndicator(hi.RowHandle);
		}

		/// <summary>
		/// Opens the editor on the row; Save keeps the editor open until its input is valid, then
		/// stores all indicators of the centre.
		/// </summary>
		private void EditIndicator(int rowHandle)
		{
			// Guards against handles of group rows, new-item rows or no row at all.
			if (gridViewIndicators.GetRow(rowHandle) is not IndicatorModel)
				return;
			// The indicators are shared with the data sheet export, which evaluates them for the whole
			// indicator year; the editor opens on this screen's filter.
			UpdateData();
			// The command handlers set this flag, and FormClosing reads it. Closing the dialog any
			// other way leaves it false, which counts as cancel.
			bool saveClicked = false;
			var action = new FlyoutAction { Caption = "", Description = "" };
			action.Commands.Add(new FlyoutCommand(() => true, () => saveClicked = true) { Text = "Speichern", Result = DialogResult.OK });
			action.Commands.Add(new FlyoutCommand(() => true, () => saveClicked = false) { Text = "Abbrechen", Result = DialogResult.Cancel });
			using var ucIndicator = new UcIndicatorView(gridViewIndicators, rowHandle);
			using var dlg = new FlyoutDialog(this, action, ucIndicator, new FlyoutProperties { Style = FlyoutStyle.MessageBox });
			dlg.FormClosing += (_, e) =>
			{
				if (!saveClicked)
				{
					ucIndicator.Cancel();
					return;
				}
				if (!ucIndicator.IsValid())
				{
					// An invalid input keeps the dialog open. The flag is reset so that a later
					// close without pressing Save is treated as cancel.
					e.Cancel = true;
					saveClicked = false;
					return;
				}
				ucIndicator.Save();
			};
			// Only an OK result persists, and it stores all indicators of the list in one call.
			if (dlg.ShowDialog() == DialogResult.OK)
				MainApp.Instance.StorageService.SaveIndicatorData(_view.Indicators!.Select(m => m.Indicator).ToArray());
			// Refreshes after cancel as well, so values restored by Cancel show again.
			UpdateData();
			// Focus follows the editor's CurrentRow rather than the handle passed in.
			gridViewIndicators.FocusedRowHandle = ucIndicator.CurrentRow;
		}

		private void InitializeComponent()
		{
			filterPanel = new UcFilterPanel(_view.Filter, _indicatorYear);
			gridControlIndicators = new GridControl { Dock = DockStyle.Fill, Name = "gridControlIndicators" };
			gridViewIndicators = new GridView(gridControlIndicators);
			gridControlIndicators.MainView = gridViewIndicators;
			UcFilterPanel.SetColumns(gridViewIndicators,
				(nameof(IndicatorModel.Key), "KN"),
				(nameof(IndicatorModel.Definition), "Kennzahldefinition"),
				(nameof(IndicatorModel.TargetDescription), "Sollvorgabe"),
				(nameof(IndicatorModel.PlausabilityDescription), "Plausibilität"),
				(nameof(IndicatorModel.Numerator), "Zähler"),
				(nameof(IndicatorModel.Denominator), "Nenner"),
				(nameof(IndicatorModel.PercentAchieved), "Quote"),
				(nameof(IndicatorModel.DataQuality), "Datenqualität"),
				(nameof(IndicatorModel.Explanation), "Begründung / Ursache"),
				(nameof(IndicatorModel.PlannedActions), "Eingeleitete / geplante Aktionen"));
			btnEdit = new SimpleButton { Name = "btnEdit", Text = "Bearbeiten", Dock = DockStyle.Bottom };
			Controls.Add(gridControlIndicators);
			Controls.Add(btnEdit);
			Controls.Add(filterPanel);
			ClientSize = new Size(1400, 800);
			Text = "Kennzahlenbogen";
		}
	}
}
