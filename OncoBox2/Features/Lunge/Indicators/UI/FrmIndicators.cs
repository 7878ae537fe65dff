using System.ComponentModel;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features.Lunge._Shared.UserControls;
using OncoBox2.Features.Lunge.Indicators.Models;
using OncoBox2.Features.Lunge.Indicators.Services;

namespace OncoBox2.Features.Lunge.Indicators.UI;

/// <summary>
/// Kennzahlenbogen: the key indicators of the period; a double-click opens the indicator in
/// UcIndicatorView, and what is entered there is stored for the centre when saved.
/// </summary>
public class FrmIndicators : LungeScreenForm
{
	private readonly ViewModel _view;
	private readonly IndicatorService _indicatorService;

	public FrmIndicators()
	{
		_indicatorService = MainApp.Instance.IndicatorService;
		_view = new ViewModel(IndicatorYear) { Indicators = new BindingList<IndicatorModel>(_indicatorService.GetIndicators()) };
		InitializeComponent();
		OpenOnDoubleClick(this, GridView);
		GridView.RowCellStyle += (_, e) =>
		{
			if (e.Column.FieldName == nameof(IndicatorModel.DataQuality) && GridView.GetRow(e.RowHandle) is IndicatorModel model)
				e.Appearance.BackColor = model.DataQualityColor;
		};
		ResetFilters();
	}

	/// <summary>
	/// Shows the indicator of the grid row in UcIndicatorView. "Speichern" closes only when the
	/// entries are valid, ends the edit and stores all indicators' entered values for the centre;
	/// "Abbrechen" restores the indicator.
	/// </summary>
	public void OpenIndicator(int rowHandle) => OpenIndicator(this, GridView, rowHandle);

	/// <summary>
	/// A double-click on a row of a grid of IndicatorModel rows opens its indicator; one on a header only sorts.
	/// </summary>
	public static void OpenOnDoubleClick(Form owner, GridView grid) =>
		grid.DoubleClick += (_, e) =>
		{
			if (e is DevExpress.Utils.DXMouseEventArgs me && grid.CalcHitInfo(me.Location).InRowCell && grid.IsValidRowHandle(grid.FocusedRowHandle))
				OpenIndicator(owner, grid, grid.FocusedRowHandle);
		};

	/// <summary>
	/// The same for any grid of IndicatorModel rows; the EQ-Kennzahlen screen opens its indicators here too.
	/// </summary>
	public static void OpenIndicator(Form owner, GridView grid, int rowHandle)
	{
		var saveClicked = false;
		var action = new FlyoutAction { Caption = "Kennzahl bearbeiten", Description = string.Empty };
		action.Commands.Add(new FlyoutCommand(() => true, () => saveClicked = true) { Text = "Speichern", Result = DialogResult.OK });
		action.Commands.Add(new FlyoutCommand(() => true, () => saveClicked = false) { Text = "Abbrechen", Result = DialogResult.Cancel });
		using var view = new UcIndicatorView(grid, rowHandle, MainApp.Instance.IndicatorService);
		using var dialog = new FlyoutDialog(owner, action, view, new FlyoutProperties { Style = FlyoutStyle.Popup });
		dialog.FormClosing += (_, e) => e.Cancel = saveClicked && !view.IsValid();
		if (dialog.ShowDialog(owner) == DialogResult.OK)
		{
			view.Save();
			MainApp.Instance.StorageService.SaveIndicatorData(MainApp.Instance.DataService.GetAllIndicators().ToArray());
		}
		else
		{
			view.Cancel();
		}

		grid.GridControl.RefreshDataSource();
	}

	protected override void ResetFilter() => _view.Filter.Reset(IndicatorYear);

	protected override (int, int, int) UpdateView()
	{
		_indicatorService.UpdateViewModel(_view);
		GridControl.DataSource = _view.Indicators;
		GridControl.RefreshDataSource();
		return (_view.MatchingCases, _view.TotalCases, _view.MatchingPatients);
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		InitScreen("Kennzahlenbogen", _view.Filter, [LungeScreen.From, LungeScreen.To, LungeScreen.OnlyDocumentationDone]);
		LungeScreen.AddIndicatorColumns(GridView);
		ResumeLayout(false);
	}
}
