/*
 * Checks the overview and to-do services against the activated sample. Each test builds a view
 * model for audit year 2025, lets the MainApp service fill it and reads back its counts. The to-do
 * test then changes the model's filter and refreshes, so UpdateViewModel must run again after
 * every filter change.
 */
using OncoBox2.Features.Prostata.Overview.Models;
using Xunit;
using MainApp = OncoBox2.Features.Prostata.MainApp;
using TodoViewModel = OncoBox2.Features.Prostata.TodoList.Models.ViewModel;

namespace OncoBox2.Tests.Prostata;

public class OverviewAndTodoTests
{
	[Fact]
	public async Task OverviewCountsTheSampleByYearAndTumor()
	{
		await ProstataSample.ActivateAsync();
		var model = new ViewModel(2025);

		MainApp.Instance.OverviewService.UpdateViewModel(model);

		// The 2026 case lies after the audit year and is left out.
		Assert.Equal(9, model.TotalCases);
		Assert.Equal(8, model.MatchingCases);
		var total = model.OverviewRows.Single(r => r.RowType == OverviewRowType.TotalCases);
		// The total row's buckets add up to the eight matching cases: 2 + 3 + 1 + 1 + 1.
		Assert.Equal((2, 3, 1, 1, 1, 8), (total.AuditYear, total.AuditYearMinus1, total.AuditYearMinus3,
			total.FiveToNineYearsBeforeAudit, total.UnknownDate, total.Total));
		// Two not-usable cases (U-1 and M-1) and one warning (from M-1), as in the activation
		// test.
		Assert.Equal(2, model.OverviewRows.Single(r => r.RowType == OverviewRowType.NotUsable).Total);
		Assert.Equal(1, model.OverviewRows.Single(r => r.RowType == OverviewRowType.Warnings).Total);

		var primary = model.TumorRows.Single(r => r.RowType == TumorRowType.PrimaryCases);
		var nonPrimary = model.TumorRows.Single(r => r.RowType == TumorRowType.NonPrimaryCases);
		var patients = model.TumorRows.Single(r => r.RowType == TumorRowType.TotalPatients);
		Assert.Equal((3, 3), (primary.PrimaryTumor, primary.Total));
		Assert.Equal((1, 1, 2), (nonPrimary.LymphNodes, nonPrimary.Metastasis, nonPrimary.Total));
		// Three primary cases belong to two patients, so each patient is counted once.
		Assert.Equal(2, patients.PrimaryTumor);
	}

	[Fact]
	public async Task TodoListFollowsTheFilter()
	{
		await ProstataSample.ActivateAsync();
		var model = new TodoViewModel(2025);
		var service = MainApp.Instance.TodoService;

		service.UpdateViewModel(model);

		// Not-relevant and future cases never match; their items are hidden.
		Assert.Equal((9, 7, 4), (model.TotalCases, model.MatchingCases, model.MatchingPatients));
		Assert.Equal(new[] { "U-1", "M-1" }, model.TodoList.Where(t => t.MatchesFilter).Select(t => t.FallId));

		// Turning off cases without a date hides U-1, so U-1 is the undated case.
		model.Filter.ShowCasesWithoutDate = false;
		service.UpdateViewModel(model);
		Assert.Equal(new[] { "M-1" }, model.TodoList.Where(t => t.MatchesFilter).Select(t => t.FallId));

		// Reset for 2025 brings back the default filter, which shows undated cases again.
		model.Filter.Reset(2025);
		service.UpdateViewModel(model);
		Assert.Equal(new[] { "U-1", "M-1" }, model.TodoList.Where(t => t.MatchesFilter).Select(t => t.FallId));
	}
}
