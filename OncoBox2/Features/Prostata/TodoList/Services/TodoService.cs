/*
 * Applies the view model's filter to every case held by the data service, marks each case's to-do
 * items as matching or not, and counts matching cases and distinct patients. A per-case array
 * caches the last match result, so items are only rewritten when a case's outcome changes. The
 * cache is built on the first update and cleared when the data service begins a new file.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OncoBox2.Extensions;
using OncoBox2.Features.Prostata._Shared.Services;
using OncoBox2.Features.Prostata._Shared.Services.Util;
using OncoBox2.Features.Prostata.TodoList.Models;

namespace OncoBox2.Features.Prostata.TodoList.Services;

public class TodoService
{
    private readonly DataService _dataService;
    /// <summary>
    /// Indexed in parallel with _dataService.Cases; null means no update has run since construction
    /// or since the last new file.
    /// </summary>
    private bool[] _caseMatches;


    public TodoService(DataService data)
    {
        _dataService = data;

        _dataService.BeginNewFile += OnBeginNewFile;
    }

    private void OnBeginNewFile(object sender, EventArgs e)
    {
        _caseMatches = null;
    }

    public void UpdateViewModel(ViewModel model)
    {
        if (_caseMatches == null)
        {
            _caseMatches = new bool[_dataService.Cases.Count];
            // Starting at true means the first pass only rewrites items of cases that fail the
            // filter.
            _caseMatches.AsSpan().Fill(true);
        }

        // Initialize todo list
        model.TodoList ??= new(_dataService.TodoItems);

        // Get filter info
        model.TotalCases = _dataService.Cases.Count;
        // Reset because the same model is updated again on each call.
        model.MatchingCases = 0;
        model.MatchingPatients = 0;

        // Two matching cases of one patient give MatchingCases 2 and MatchingPatients 1.
        var matchingPatients = new HashSet<string>();

        // Stretching to whole days makes both date bounds inclusive.
        var startDate = model.Filter.FromDate.BeginOfDay();
        var endDate = model.Filter.ToDate.EndOfDay();
        var filter = model.Filter;

        // For each case, check if it should be skipped
        for (var i = 0; i < _dataService.Cases.Count; i++)
        {
            var c = _dataService.Cases[i];
            var previousMatch = _caseMatches[i];
            var currentMatch = !ShouldSkipCase(c, startDate, endDate, filter, _dataService.AuditYear);
            // Items are only touched on a change of outcome.
            if (currentMatch != previousMatch)
            {
                foreach (var todoItem in c.TodoItems)
                {
                    todoItem.MatchesFilter = currentMatch;
                }
                _caseMatches[i] = currentMatch;
            }

            if (!currentMatch)
            {
                continue;
            }

            model.MatchingCases += 1;

            if (!matchingPatients.Contains(c.PatientId))
            {
                matchingPatients.Add(c.PatientId);
                model.MatchingPatients += 1;
            }
        }
    }


    /// <summary>
    /// Returns true at the first rule the case fails. Undated cases bypass the date checks and
    /// depend only on ShowCasesWithoutDate.
    /// </summary>
    private bool ShouldSkipCase(_Shared.Models.CaseOverview c, DateTime startDate, DateTime endDate, FilterSettings filter, int auditYear)
    {
        var caseDate = CaseDateUtil.GetCaseDate(c);

        // Fields that affect indicators
        if (caseDate.HasValue && caseDate.Value < startDate)
        {
            return true;
        }

        if (caseDate.HasValue && caseDate.Value > endDate)
        {
            return true;
        }

        // The audit year caps dated cases even when the ToDate is later.
        if (caseDate.HasValue && caseDate.Value.Year > auditYear)
        {
            return true;
        }

        if (!caseDate.HasValue && !filter.ShowCasesWithoutDate)
        {
            return true;
        }

        if (c.IsPrimaryCase && !filter.ShowPrimaryCases)
        {
            return true;
        }

        if (c.IsNonPrimaryCase && !filter.ShowNonPrimaryCases)
        {
            return true;
        }

        if (c.IsNotUsable && !filter.ShowNonUsableCases)
        {
            return true;
        }

        // Hidden whatever the filter settings are.
        if (c.IsNotRelevant)
        {
            return true;
        }

        if (c.IsUsableAndRelevant && !filter.ShowUsableCases)
        {
            return true;
        }

        // Other fields
        if (filter.ShowOnlyDocumentationDone && !c.IsDocumentationDone)
        {
            return true;
        }

        return false;
    }
}
