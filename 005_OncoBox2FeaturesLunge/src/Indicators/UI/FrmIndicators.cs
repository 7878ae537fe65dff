using System.ComponentModel;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Lunge._Shared.UserControls;
using OncoBox2.Features.Lunge.Indicators.Models;
using OncoBox2.Features.Lunge.Indicators.Services;

namespace OncoBox2.Features.Lunge.Indicators.UI;

/// <summary>
/// Kennzahlenbogen: the key indicators of the period; a double-click opens the indicator in
/// UcIndicatorView, and what is entered there is stored for the centre when saved.
/// </summary>
public class FrmIndicators : XtraForm
{
	private readonly ViewModel _view;
	private readonly IndicatorService _indicatorService;
	private readonly int _indicatorYear;
	private bool _filterReset;

	private FlowLayoutPanel filterBar = null!;
	private DateEdit dateEditVon = null!;
	private DateEdit dateEditBis = null!;
	private CheckEdit cbOnlyDocumentationDone = null!;
	private LabelControl lblMatching = null!;
	private CustomGridControl gridControlIndicators = null!;
	private GridView gridViewIndicators = null!;

	public FrmIndicators()
	{
		_indicatorService = MainApp.Instance.IndicatorService;
		_indicatorYear = MainApp.Instance.DataService.IndicatorYear;
		_view = new ViewModel(_indicatorYear) { Indicators = new BindingList<IndicatorModel>(_indicatorService.GetIndicators()) };
		InitializeComponent();
		FormHelper.DisableLayoutsCustomization(this);
		gridViewIndicators.DoubleClick += (_, _) =>
		{
			if (gridViewIndicators.IsValidRowHandle(gridViewIndicators.FocusedRowHandle))
				OpenIndicator(gridViewIndicators.FocusedRowHandle);
		};
		gridViewIndicators.RowCellStyle += (_, e) =>
		{
			if (e.Column.FieldName == nameof(IndicatorModel.DataQuality) && gridViewIndicators.GetRow(e.RowHandle) is IndicatorModel model)
				e.Appearance.BackColor = model.DataQualityColor;
		};
		ResetFilters();
	}

	/// <summary>
	/// Shows the indicator of the grid row in UcIndicatorView. "Speichern" closes only when the
	/// entries are valid, ends the edit and stores all indicators' entered values for the centre;
	/// "Abbrechen" restores the indicator.
	/// </summary>
	public void OpenIndicator(int rowHandle)
	{
		var saveClicked = false;
		var action = new FlyoutAction { Caption = "Kennzahl bearbeiten", Description = string.Empty };
		action.Commands.Add(new FlyoutCommand(() => true, () => saveClicked = true) { Text = "Speichern", Result = DialogResult.OK });
		action.Commands.Add(new FlyoutCommand(() => true, () => saveClicked = false) { Text = "Abbrechen", Result = DialogResult.Cancel });
		using var view = new UcIndicatorView(gridViewIndicators, rowHandle, _indicatorService);
		using var dialog = new FlyoutDialog(this, action, view, new FlyoutProperties { Style = FlyoutStyle.Popup });
		dialog.FormClosing += (_, e) => e.Cancel = saveClicked && !view.IsValid();
		if (dialog.ShowDialog(this) == DialogResult.OK)
		{
			view.Save();
			MainApp.Instance.StorageService.SaveIndicatorData(MainApp.Instance.DataService.GetAllIndicators().ToArray());
		}
		else
		{
			view.Cancel();
		}

		gridControlIndicators.RefreshDataSource();
	}

	private void ResetFilters()
	{
		_filterReset = true;
		_view.Filter.Reset(_indicatorYear);
		dateEditVon.DateTime = _view.Filter.FromDate;
		dateEditBis.DateTime = _view.Filter.ToDate;
		cbOnlyDocumentationDone.Checked = _view.Filter.OnlyDocumentationDone;
		_filterReset = false;
		ApplyFilters();
	}

	private void ApplyFilters()
	{
		if (_filterReset) return;
		_view.Filter.FromDate = dateEditVon.DateTime;
		_view.Filter.ToDate = dateEditBis.DateTime;
		_view.Filter.OnlyDocumentationDone = cbOnlyDocumentationDone.Checked;
		_indicatorService.UpdateViewModel(_view);
		gridControlIndicators.DataSource = _view.Indicators;
		gridControlIndicators.RefreshDataSource();
		lblMatching.Text = $"Fälle: {_view.MatchingCases} von {_view.TotalCases}, Patienten: {_view.MatchingPatients}";
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		Text = "Kennzahlenbogen";
		Size = new Size(1200, 640);
		gridControlIndicators = LungeScreen.CreateGrid(this, out gridViewIndicators);
		filterBar = LungeScreen.CreateFilterBar(this);
		EventHandler changed = (_, _) => ApplyFilters();
		dateEditVon = LungeScreen.AddDate(filterBar, "Falldatum von", changed);
		dateEditBis = LungeScreen.AddDate(filterBar, "bis", changed);
		cbOnlyDocumentationDone = LungeScreen.AddCheck(filterBar, "Nur abgeschlossene Dokumentation", changed);
		LungeScreen.AddButton(filterBar, "Filter zurücksetzen", (_, _) => ResetFilters());
		lblMatching = LungeScreen.AddLabel(filterBar, string.Empty);
		LungeScreen.AddIndicatorColumns(gridViewIndicators);
		ResumeLayout(false);
	}
}
