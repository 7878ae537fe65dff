using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;

namespace OncoBox2.Features.Lunge._Shared.UserControls;

/// <summary>
/// A Lunge screen: the filter bar over the grid of its service's rows, with the count of the
/// matching cases. Each change of a filter updates the view model through the service.
/// </summary>
public abstract class LungeScreenForm : XtraForm
{
	private Action _showFilter = () => { };
	private LabelControl lblMatching = null!;
	protected FlowLayoutPanel FilterBar = null!;
	protected CustomGridControl GridControl = null!;
	protected GridView GridView = null!;

	protected static int IndicatorYear => MainApp.Instance.DataService.IndicatorYear;

	/// <summary>Sets the filter back to the defaults of the indicator year.</summary>
	protected abstract void ResetFilter();

	/// <summary>Updates the view model through the service and binds its rows.</summary>
	protected abstract (int MatchingCases, int TotalCases, int MatchingPatients) UpdateView();

	/// <summary>
	/// The grid (filling the form), and the filter bar above it with one control per named filter
	/// property, the reset button and the count of matching cases.
	/// </summary>
	protected void InitScreen(string text, object filter, (string Property, string Caption)[] filterFields)
	{
		Text = text;
		Size = new Size(1200, 640);
		GridControl = LungeScreen.CreateGrid(this, out GridView);
		FilterBar = LungeScreen.CreateFilterBar(this);
		_showFilter = LungeScreen.BindFilter(FilterBar, filter, filterFields, ApplyFilters);
		LungeScreen.AddButton(FilterBar, "Filter zurücksetzen", (_, _) => ResetFilters());
		lblMatching = LungeScreen.AddLabel(FilterBar, string.Empty);
		FormHelper.DisableLayoutsCustomization(this);
	}

	protected void ResetFilters()
	{
		ResetFilter();
		_showFilter();
		ApplyFilters();
	}

	private void ApplyFilters()
	{
		var (matchingCases, totalCases, matchingPatients) = UpdateView();
		lblMatching.Text = $"Fälle: {matchingCases} von {totalCases}, Patienten: {matchingPatients}";
	}
}
