/*
 * Builds the filtered case list for the view model from the cases held by the data service.
 * UpdateViewModel walks every case in order and asks ShouldSkipCase whether the date range, audit
 * year or filter flags exclude it. For each kept case it raises the match count, counts each
 * patient id once and collects the case's complete data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using OncoBox2.Features.Darm._Shared.Services;
using OncoBox2.Features.Darm.CaseList.Models;
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Services.Util;

namespace OncoBox2.Features.Darm.CaseList.Services;

public class CaseListService
{
	private readonly DataService _dataService;

	public CaseListService(DataService dataService)
	{
		_dataService = dataService;
	}

	internal void UpdateViewModel(ViewModel model)
	{
		var caseData = new List<Darm._Shared.Models.CaseData>();

		model.TotalCases = _dataService.Cases.Count;
		model.MatchingCases = 0;
		model.MatchingPatients = 0;

		var uniquePatientIds = new HashSet<String>();

		var startDate = model.Filter.FromDate.BeginOfDay();
		var endDate = model.Filter.ToDate.EndOfDay();

		var filter = model.Filter;
		for (Int32 i = 0; i < _dataService.Cases.Count; i++)
		{
			var currentCase = _dataService.Cases[i];

			if (ShouldSkipCase(currentCase, startDate, endDate, filter, _dataService.AuditYear))
				continue;

			model.MatchingCases++;

			// Repeated patient ids count once, so three matching cases of two patients give
			// MatchingCases 3 and MatchingPatients 2.
			if (!uniquePatientIds.Contains(currentCase.PatientId))
			{
				uniquePatientIds.Add(currentCase.PatientId);
				model.MatchingPatients++;
			}
			caseData.Add(currentCase.CompleteData);
		}

		// A new binding list replaces the previous one on every call.
		model.CaseList = new BindingList<Darm._Shared.Models.CaseData>(caseData);
	}

	private Boolean ShouldSkipCase(
		Darm._Shared.Models.CaseOverview c,
		DateTime startDate,
		DateTime endDate,
		FilterSettings filter,
		Int32 auditYear)
	{
		// With a null date the range and year checks are passed over; only ShowCasesWithoutDate
		// decides.
		var date = CaseDateUtil.GetCaseDate(c);

		if (date != null)
		{
			if (date < startDate)
				return true;
			if (date > endDate)
				return true;
		}
		// this avoids cases which differ by timezones, which can lead to an audit report "creeping"
		// into the next year (and thus, including the "next year" in the current year)
		if (date != null)
		{
			if (date.Value.Year > auditYear)
				return true;
		}

		if (date == null && !filter.ShowCasesWithoutDate)
			return true;

		// Each flag check is separate, so a case with several flags set must pass every matching
		// check.
		if (c.IsPrimaryCase && !filter.ShowPrimaryCases)
			return true;

		if (c.IsNonPrimaryCase && !filter.ShowNonPrimaryCases)
			return true;

		if (c.IsNotUsable && !filter.ShowNonUsableCases)
			return true;

		if (c.IsNotRelevant && !filter.ShowNotRelevant)
			return true;

		if (c.IsUsableAndRelevant && !filter.ShowUsableCases)
			return true;

		// Unlike the checks above, this one excludes cases whose flag is off.
		if (filter.ShowOnlyDocumentationDone && !c.IsDocumentationDone)
			return true;

		return false;
	}
}
