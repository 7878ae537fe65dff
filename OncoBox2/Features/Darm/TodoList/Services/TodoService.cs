using System;
using System.Collections.Generic;
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services;
using OncoBox2.Features.Darm._Shared.Services.Util;
using OncoBox2.Features.Darm.TodoList.Models;

namespace OncoBox2.Features.Darm.TodoList.Services;

public class TodoService
{
    private readonly DataService _dataService;
    /// <summary>
    /// Indexed in step with _dataService.Cases; null means the array must be rebuilt at the current
    /// case count.
    /// </summary>
    private bool[]? _caseMatches;

    public TodoService(DataService data)
    {
        _dataService = data;

        // Clearing the array makes the next update size it to the new file's case list.
        _dataService.BeginNewFile += (_, _) =>
        {
            _caseMatches = null;
        };
    }

    public void UpdateViewModel(ViewModel model)
    {
        if (_caseMatches == null)
        {
            _caseMatches = new bool[_dataService.Cases.Count];
            for (int i = 0; i < _caseMatches.Length; i++) _caseMatches[i] = true;
        }

        model.TodoList ??= new(_dataService.TodoItems);

        model.TotalCases = _dataService.Cases.Count;
        model.MatchingCases = 0;
        model.MatchingPatients = 0;

        // Counts each patient only once, so three matching cases from two patients give
        // MatchingCases 3 and MatchingPatients 2.
        var matchingPatients = new HashSet<string>();

        var filter = model.Filter;
        // Stretching the bounds to the start and end of day keeps both boundary dates inside the
        // range.
        var startDate = filter.FromDate.BeginOfDay();
        var endDate = filter.ToDate.EndOfDay();

        for (var index = 0; index < _dataService.Cases.Count; index++)
        {
            var c = _dataService.Cases[index];
            var oldMatch = _caseMatches[index];

            var matches = !ShouldSkipCase(c, startDate, endDate, filter, _dataService.AuditYear);
            if (matches != oldMatch)
            {
                foreach (var i in c.TodoItems)
                {
                    i.MatchesFilter = matches;
                }

                _caseMatches[index] = matches;
            }

            if (!matches)
                continue;

            model.MatchingCases++;

            if (!matchingPatients.Contains(c.PatientId))
            {
                matchingPatients.Add(c.PatientId);
                model.MatchingPatients++;
            }
        }
    }

    /// <summary>
    /// Returns true to exclude a case. A dated case must lie inside the range and not after the
    /// audit year. An undated case passes only when ShowCasesWithoutDate is set. Not-relevant cases
    /// are excluded whatever the filter says.
    /// </summary>
    private bool ShouldSkipCase(
        CaseOverview c,
        DateTime startDate,
        DateTime endDate,
        FilterSettings filter,
        int auditYear)
    {
        var caseDate = CaseDateUtil.GetCaseDate(c);

        if (caseDate != null && caseDate < startDate)
            return true;

        if (caseDate != null && caseDate > endDate)
            return true;

        if (caseDate != null)
        {
            if (caseDate.Value.Year > auditYear)
                return true;
        }

        if (caseDate == null && !filter.ShowCasesWithoutDate)
            return true;

        if (c.IsPrimaryCase && !filter.ShowPrimaryCases)
            return true;

        if (c.IsNonPrimaryCase && !filter.ShowNonPrimaryCases)
            return true;

        if (c.IsNotUsable && !filter.ShowNonUsableCases)
            return true;

        if (c.IsNotRelevant)
            return true;

        if (c.IsUsableAndRelevant && !filter.ShowUsableCases)
            return true;

        // This check is applied last and narrows the result further.
        if (filter.ShowOnlyDocumentationDone && !c.IsDocumentationDone)
            return true;

        return false;
    }
}
