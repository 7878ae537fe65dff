/*
 * Computes key indicator results for the filter in a ViewModel and finds the indicator types to
 * show. UpdateViewModel runs three steps in a fixed order: ApplyFilter fills two flag arrays
 * parallel to DataService.Cases, CountMatchingCasesAndPatients reads the case-date flags, and
 * EvaluateIndicators hands one of the arrays to each indicator and refreshes its model. The arrays
 * are shared state kept between calls. GetIndicators builds the numbered list of IndicatorModel by
 * reflection, keyed by the number in each type's name.
 */
using System.Reflection;
using OncoBox2.Features._Shared.Indicators;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services;
using OncoBox2.Features.Darm._Shared.Services.KeyIndicators;
using OncoBox2.Features.Darm._Shared.Services.Util;
using OncoBox2.Features.Darm.BasicData.Models;
using OncoBox2.Features.Darm.BasicData.Services;
using OncoBox2.Features.Darm.Indicators.Models;
using ViewModel = OncoBox2.Features.Darm.Indicators.Models.ViewModel;
using OncoBox2.Extensions;

namespace OncoBox2.Features.Darm.Indicators.Services;

public class IndicatorService
{
    private readonly DataService _dataService;
    
    /// <summary>
    /// Position i refers to _dataService.Cases[i] in both arrays.
    /// </summary>
    private bool[] _casesCountedOnCaseDate = Array.Empty<bool>();   // case fulfills the filter criteria and has date in selected period
    private bool[] _casesCountedOnOwnDate = Array.Empty<bool>();    // case fulfills the filter criteria and has the corresponding date in selected period (used for some indicators)
    
    public IndicatorService(DataService dataService)
    {
        _dataService = dataService;
    }

    public void UpdateViewModel(ViewModel model)
    {
        FilterSettings filter = model.Filter;
        DateTime startDate = filter.FromDate.BeginOfDay();
        DateTime endDate = filter.ToDate.EndOfDay();
        
        // Must run first: counting and evaluation read the arrays filled here, and would otherwise
        // use the previous filter's flags.
        ApplyFilter(filter, startDate, endDate);
        CountMatchingCasesAndPatients(model);
        EvaluateIndicators(model, startDate, endDate);
    }
    
    private void ApplyFilter(FilterSettings filter, DateTime startDate, DateTime endDate)
    {
        List<CaseOverview> cases = _dataService.Cases;
        
        // Reallocated only when the case count changes; otherwise the loop overwrites every entry,
        // so no old flag survives.
        if (_casesCountedOnCaseDate.Length != cases.Count)
        {
            _casesCountedOnCaseDate = new bool[cases.Count];
            _casesCountedOnOwnDate = new bool[cases.Count];
        }

        for (int i = 0; i < cases.Count; i++)
        {
            CaseOverview c = cases[i];
            
            DateTime? caseDate = CaseDateUtil.GetCaseDate(c);   // own date or, if nothing specified, date of registration
            bool caseFulfillsFilter = BasicDataService.PassesFilter(c, caseDate, filter);
            
            // Ignores the period; indicators that use their own date check startDate and endDate
            // themselves, which is why they also get the dates.
            _casesCountedOnOwnDate[i] = caseFulfillsFilter;
            _casesCountedOnCaseDate[i] = caseFulfillsFilter && BasicDataService.IsDateInPeriod(caseDate, startDate, endDate);
        }
    }
    
    private void CountMatchingCasesAndPatients(ViewModel model)
    {
        List<CaseOverview> cases = _dataService.Cases;
        // A patient is counted once however many cases match, for example three matching cases of
        // two patient IDs give MatchingCases 3 and MatchingPatients 2.
        HashSet<string> patientIdsAdded = new HashSet<string>();
    
        model.TotalCases = cases.Count;
        model.MatchingCases = 0;
        for (int i = 0; i < cases.Count; i++)
        {
            if (_casesCountedOnCaseDate[i])
            {
                model.MatchingCases++;
                patientIdsAdded.Add(cases[i].PatientId);
            }
        }
    
        model.MatchingPatients = patientIdsAdded.Count;
    }
    
    private void EvaluateIndicators(ViewModel model, DateTime startDate, DateTime endDate)
    {
        // With no indicators only the counts are updated.
        if (model.Indicators == null)
            return;
        
        foreach (IndicatorModel m in model.Indicators)
        {
            KeyIndicatorBase ind = m.Indicator;
            
            if (ind is IEvaluatedWithOwnDate indWithOwnDate)
                // evaluate with alternate date (for example date of first contact rather than registration date) 
                indWithOwnDate.Evaluate(_casesCountedOnOwnDate, startDate, endDate);
            else
                // evaluate with registration date (standard case)
                ind.Evaluate(_casesCountedOnCaseDate);
            
            // Refreshes the display strings from the new results.
            m.UpdateValues();
        }
    }

    public IList<IndicatorModel> GetIndicators()
    {
        Type baseType = typeof(KeyIndicatorBase);
        // Scans every loaded assembly for subclasses of KeyIndicatorBase, excluding the base
        // itself, whose name starts with "kn" in any letter case.
        var indicatorTypes = AppDomain.CurrentDomain.GetAssemblies().SelectMany(s => s.GetTypes()).
            Where(p => baseType.IsAssignableFrom(p) && p != baseType && p.Name.ToLower().StartsWith("kn")); // kn* für Key indicator
        
        List<IndicatorModel> res = new List<IndicatorModel>();
        foreach (Type t in indicatorTypes)
        {
            // Types without an underscore are skipped, so the key can be cut at the first
            // underscore.
            if (t.Name.IndexOf('_') != -1)  // e.g. Kn11_TherapeuticColoscopyComplicationRate
            {
                KeyIndicatorBase? indicator = _dataService.GetIndicator(t);
                // A type without an instance from DataService adds no model and uses no index.
                if (indicator != null)
                {
                    // Text before the first underscore minus the two-letter prefix:
                    // "Kn11_TherapeuticColoscopyComplicationRate" gives "Kn11", then "11".
                    string key = t.Name.Split('_', 2)[0].Substring(2); // e.g. "11"

                    // Leading zeros are dropped, for example "Kn06_..." gives "06", then "6".
                    while (key.Length > 0 && key[0] == '0')
                        key = key.Substring(1);
                        
                    // Index is 1-based and counts only the models actually added.
                    res.Add(new IndicatorModel(res.Count + 1, key, indicator));
                }
            }
        }

        return res;
    }
}
