/*
 * Finds the indicator types by reflection and wraps each one in a numbered display model.
 * UpdateViewModel applies the filter to every case and stores one match flag per case in an array.
 * The same array is then handed to each indicator's Evaluate before its displayed values are
 * refreshed. The array is dropped when a new file begins, so the next update allocates one sized
 * to the new case count.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Services;
using OncoBox2.Features.Brust.BasicData.Services;
using OncoBox2.Features.Brust.Indicators.Models;

namespace OncoBox2.Features.Brust.Indicators.Services;
public class IndicatorService
{
    #region ----------------------------------------------- Init ------------------------------------------
    private readonly DataService _dataService;
    public IndicatorService(DataService dataService)
    {
        _dataService = dataService;
        _dataService.BeginNewFile += (_, _) => _caseMatches = null;
    }
    #endregion


    #region ----------------------------------------------- Public Methods ----------------------------------
    bool[]? _caseMatches;
    bool[]? _opexMatches;
    public void UpdateViewModel(ViewModel model)
    {
        if (_caseMatches == null)
            _caseMatches = new bool[_dataService.Cases.Count];

        model.TotalCases = _dataService.Cases.Count;
        model.MatchingCases = 0;
        model.MatchingPatients = 0;

        // Each distinct patient id is counted once; three matching cases from two patients give
        // MatchingCases 3 and MatchingPatients 2.
        HashSet<string> matchingPatients = new();
        // Widening to the start and end of day makes both boundary dates fully included.
        var fromDate = model.Filter.FromDate.BeginOfDay();
        var toDate = model.Filter.ToDate.EndOfDay();
        var filterSettings = model.Filter;
        for (int c = 0; c < _dataService.Cases.Count; c++)
        {
            var caseOverview = _dataService.Cases[c];
            _caseMatches[c] = !BasicDataService.ShouldSkipCase(caseOverview, fromDate, toDate, filterSettings);
            if (_caseMatches[c])
            {
                model.MatchingCases++;
                if (!matchingPatients.Contains(caseOverview.PatientId))
                {
                    matchingPatients.Add(caseOverview.PatientId);
                    model.MatchingPatients++;
                }
            }
        }

        if (model.Indicators == null)
            return;
        
        foreach (var val in model.Indicators)
        {
            // Evaluate must run before UpdateValues, because UpdateValues reads the results it
            // computes.
            val.Indicator.Evaluate(_caseMatches) ;
            val.UpdateValues() ;
        }
    }
    
    public IList<IndicatorModel> GetIndicators()
    {
        var baseType = typeof(OncoBox2.Features.Brust._Shared.Services.KeyIndicators.KeyIndicatorBase);
        // This scans every loaded assembly for subclasses of the base type, excluding the base
        // itself, whose names start with "kn" in any case.
        IEnumerable<Type> types = AppDomain.CurrentDomain.GetAssemblies()
            .SelectMany(s => s.GetTypes())
            .Where(p => baseType.IsAssignableFrom(p) && p != baseType && p.Name.ToLower().StartsWith("kn"));

        var res = new List<IndicatorModel>();
        foreach (var val in types)
        {
            // Types without an underscore are skipped.
            if (val.Name.IndexOf('_') != -1)
            {
                // The key is the part before the first underscore, minus its first two characters
                // and any leading zeros, so a type named KN03_Foo gets the key "3".
                var key = val.Name.Split(new char[] { '_' }, 2)[0].Substring(2);
                while (key.Length > 0 && key[0] == '0')
                    key = key.Substring(1);
                var indicator = _dataService.GetIndicator(val);
                // Types the data service returns no instance for are skipped, and res.Count+1
                // keeps the numbering contiguous from 1.
                if (indicator != null)
                    res.Add(new Models.IndicatorModel(res.Count+1, key, indicator));
            }
        }

        return res;
    }
    #endregion
}
