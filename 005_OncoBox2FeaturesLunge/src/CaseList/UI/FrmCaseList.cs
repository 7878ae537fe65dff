using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Core;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.UserControls;
using OncoBox2.Features.Lunge.CaseList.Models;
using OncoBox2.Features.Lunge.CaseList.Services;
using OncoBox2.Features.Lunge.CaseProfile.UI;

namespace OncoBox2.Features.Lunge.CaseList.UI;

/// <summary>
/// Fall-Liste: one row per case that passes the filter, a column per CaseListMetadata caption; a
/// double-click opens the case's profile.
/// </summary>
public class FrmCaseList : XtraForm
{
	private readonly ViewModel _view;
	private readonly CaseListService _caseListService;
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
	private CheckEdit cbNotRelevant = null!;
	private CheckEdit cbOnlyDocumentationDone = null!;
	private LabelControl lblMatching = null!;
	private CustomGridControl gridControlCases = null!;
	private GridView gridViewCases = null!;

	public FrmCaseList()
	{
		_caseListService = MainApp.Instance.CaseListService;
		_indicatorYear = MainApp.Instance.DataService.IndicatorYear;
		_view = new ViewModel(_indicatorYear);
		InitializeComponent();
		FormHelper.DisableLayoutsCustomization(this);
		gridViewCases.DoubleClick += (_, _) =>
		{
			if (gridViewCases.GetRow(gridViewCases.FocusedRowHandle) is CaseData data)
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
		cbNotRelevant.Checked = _view.Filter.ShowNotRelevant;
		cbOnlyDocumentationDone.Checked = _view.Filter.ShowOnlyDocumentationDone;
		_filterReset = false;
		ApplyFilters();
	}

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
		_view.Filter.ShowNotRelevant = cbNotRelevant.Checked;
		_view.Filter.ShowOnlyDocumentationDone = cbOnlyDocumentationDone.Checked;
		_caseListService.UpdateViewModel(_view);
		gridControlCases.DataSource = _view.CaseList;
		lblMatching.Text = $"Fälle: {_view.MatchingCases} von {_view.TotalCases}, Patienten: {_view.MatchingPatients}";
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		Text = "Fall-Liste";
		Size = new Size(1200, 640);
		gridControlCases = LungeScreen.CreateGrid(this, out gridViewCases);
		filterBar = LungeScreen.CreateFilterBar(this);
		EventHandler changed = (_, _) => ApplyFilters();
		dateEditVon = LungeScreen.AddDate(filterBar, "Falldatum von", changed);
		dateEditBis = LungeScreen.AddDate(filterBar, "bis", changed);
		cbShowCasesWithoutDate = LungeScreen.AddCheck(filterBar, "Fälle ohne Datum", changed);
		cbPrimaryCases = LungeScreen.AddCheck(filterBar, "Primärfälle", changed);
		cbNonPrimaryCases = LungeScreen.AddCheck(filterBar, "Nicht-Primärfälle", changed);
		cbUsableCases = LungeScreen.AddCheck(filterBar, "Verwertbare Fälle", changed);
		cbNonUsableCases = LungeScreen.AddCheck(filterBar, "Nicht verwertbare Fälle", changed);
		cbNotRelevant = LungeScreen.AddCheck(filterBar, "Fälle ohne Relevanz", changed);
		cbOnlyDocumentationDone = LungeScreen.AddCheck(filterBar, "Nur abgeschlossene Dokumentation", changed);
		LungeScreen.AddButton(filterBar, "Filter zurücksetzen", (_, _) => ResetFilters());
		lblMatching = LungeScreen.AddLabel(filterBar, string.Empty);

		var captions = LanguageHelper.GetCurrentLanguage() == Language.German ? CaseListMetadata.Captions_DE : CaseListMetadata.Captions_EN;
		foreach (var caption in captions)
		{
			LungeScreen.AddColumn(gridViewCases, caption.Key, caption.Value, 110);
		}
		gridViewCases.OptionsView.ColumnAutoWidth = false;
		ResumeLayout(false);
	}
}
