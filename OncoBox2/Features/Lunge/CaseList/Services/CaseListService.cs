/*
 * Filters the loaded cases against the view model's filter. It then writes back the total,
 * matching-case and distinct-patient counts, plus a new bindable list of the matching cases'
 * complete data.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services;
using OncoBox2.Features.Lunge._Shared.Services.Util;
using OncoBox2.Features.Lunge.CaseList.Models;
using OncoBox2.Extensions;
using System.ComponentModel;

namespace OncoBox2.Features.Lunge.CaseList.Services;

public class CaseListService(DataService dataService)
{
    private readonly DataService _dataService = dataService;

    internal void UpdateViewModel(ViewModel model)
    {
        var caseList = new List<CaseData>();
        model.TotalCases = _dataService.Cases.Count;
        model.MatchingCases = 0;
        model.MatchingPatients = 0;
        // Counts each patient once by PatientId, however many of their cases match.
        var processedPatients = new HashSet<string>();
        var startDate = model.Filter.FromDate.BeginOfDay();
        var endDate = model.Filter.ToDate.EndOfDay();
        var filter = model.Filter;

        for (int i = 0; i < _dataService.Cases.Count; i++)
        {
            CaseOverview c = _dataService.Cases[i];
            if (ShouldSkipCase(c, startDate, endDate, filter, _dataService.AuditYear)) continue;
            model.MatchingCases++;

            if (!processedPatients.Contains(c.PatientId))
            {
                processedPatients.Add(c.PatientId);
                model.MatchingPatients++;
            }

            caseList.Add(c.CompleteData);
        }

        // A new BindingList replaces the old one instead of being updated in place, so anything
        // still holding the previous list sees none of the changes.
        model.CaseList = new BindingList<CaseData>(caseList);
    }

    private bool ShouldSkipCase(CaseOverview c, DateTime startDate, DateTime endDate, FilterSettings filter, int auditYear)
    {
        var caseDate = CaseDateUtil.GetCaseDate(c);

        // A case without a date skips the window and audit-year checks, and only
        // ShowCasesWithoutDate decides whether it is shown.
        if (caseDate != null)
        {
            if (caseDate < startDate) return true;
            if (caseDate > endDate) return true;
            if (caseDate.Value.Year > auditYear) return true; // Falldatum eines Falles darf nicht im zukünftigen Erfassungsjahr sein
        }
        else
        {
            if (!filter.ShowCasesWithoutDate) return true;
        }

        // A case is skipped as soon as any category it belongs to is hidden. For example, a
        // primary case that is not usable is skipped at the usability check when ShowPrimaryCases
        // is true but ShowNonUsableCases is false.
        if (c.IsPrimaryCase && !filter.ShowPrimaryCases) return true;
        if (c.IsNonPrimaryCase && !filter.ShowNonPrimaryCases) return true;
        if (c.IsNotUsable && !filter.ShowNonUsableCases) return true;
        if (c.IsNotRelevant && !filter.ShowNotRelevant) return true;
        if (c.IsUsableAndRelevant && !filter.ShowUsableCases) return true;
        if (filter.ShowOnlyDocumentationDone && !c.IsDocumentationDone) return true;
        return false;
    }
}
