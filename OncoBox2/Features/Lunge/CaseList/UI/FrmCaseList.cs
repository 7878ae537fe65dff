/*
 * Shows the cases that pass the filter in a grid with one column per caption in the current UI
 * language. The constructor takes the shared CaseListService, builds the filter for the indicator
 * year and resets the filters. UpdateView lets the service refill the view model, rebinds the grid
 * to its case list and returns the three counts.
 */
using OncoBox2.Core;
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
public class FrmCaseList : LungeScreenForm
{
	private readonly ViewModel _view;
	private readonly CaseListService _caseListService;

	public FrmCaseList()
	{
		_caseListService = MainApp.Instance.CaseListService;
		// _view must exist before InitializeComponent runs, because InitScreen receives its
		// Filter.
		_view = new ViewModel(IndicatorYear);
		InitializeComponent();
		GridView.DoubleClick += (_, _) =>
		{
			if (GridView.GetRow(GridView.FocusedRowHandle) is CaseData data)
				UcCaseProfile.ShowFlyout(this, data);
		};
		ResetFilters();
	}

	protected override void ResetFilter() => _view.Filter.Reset(IndicatorYear);

	protected override (int, int, int) UpdateView()
	{
		_caseListService.UpdateViewModel(_view);
		GridControl.DataSource = _view.CaseList;
		return (_view.MatchingCases, _view.TotalCases, _view.MatchingPatients);
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		InitScreen("Fall-Liste", _view.Filter, [LungeScreen.From, LungeScreen.To, ("ShowCasesWithoutDate", "Fälle ohne Datum"),
			("ShowPrimaryCases", "Primärfälle"), ("ShowNonPrimaryCases", "Nicht-Primärfälle"), ("ShowUsableCases", "Verwertbare Fälle"),
			("ShowNonUsableCases", "Nicht verwertbare Fälle"), ("ShowNotRelevant", "Fälle ohne Relevanz"),
			("ShowOnlyDocumentationDone", "Nur abgeschlossene Dokumentation")]);
		var captions = LanguageHelper.GetCurrentLanguage() == Language.German ? CaseListMetadata.Captions_DE : CaseListMetadata.Captions_EN;
		foreach (var caption in captions)
		{
			LungeScreen.AddColumn(GridView, caption.Key, caption.Value, 110);
		}
		GridView.OptionsView.ColumnAutoWidth = false;
		ResumeLayout(false);
	}
}
