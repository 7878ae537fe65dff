/*
 * Builds the key indicator list and recalculates it for the current filter. GetIndicators finds
 * indicator types by reflection and wraps instances from DataService; UpdateViewModel marks which
 * cases and operative expertise records pass the filter, evaluates every indicator on those flags
 * and refreshes its display values. Match arrays and a sub-indicator lookup are cached and cleared
 * when DataService begins a new file. UpdateRelatedSubIndicators copies address fields between
 * sub-indicators that share a UniqueKey.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;
using OncoBox2.Features.Lunge.BasicData.Models;
using OncoBox2.Features.Lunge.BasicData.Services;
using OncoBox2.Features.Lunge.Indicators.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge.Indicators.Services;

public class IndicatorService
{
    private readonly DataService _dataService;

    private bool[] _caseMatches;     // parallel to dataService.Cases

    private bool[] _opexMatches;     // parallel to dataService.OperativeExpertise

    private Dictionary<string, List<KeySubindicatorBase>> _subIndicatorHash;

    public IndicatorService(DataService dataService)
    {
        _dataService = dataService;
        // Clearing here makes the next call re-create the caches, sized to the new file's lists.
        _dataService.BeginNewFile += (s, e) =>
        {
            _caseMatches = null;
            _opexMatches = null;
            _subIndicatorHash = null;
        };
    }

    /// <summary>
    /// Update the view model with new collections etc.
    /// </summary>
    public void UpdateViewModel(Indicators.Models.ViewModel model)
    {
        // Allocated once per file; every entry is overwritten by the loop below on each call.
        if (_caseMatches == null)
            _caseMatches = new bool[_dataService.Cases.Count];

        model.TotalCases = _dataService.Cases.Count;

        model.MatchingCases = 0;
        model.MatchingPatients = 0;
        // Counts distinct patients among matching cases, e.g. matching cases of patients A, A and
        // B give MatchingCases 3 and MatchingPatients 2.
        HashSet<string> patientIdSet = new HashSet<string>();

        DateTime fromDate = model.Filter.FromDate.BeginOfDay();
        DateTime toDate = model.Filter.ToDate.EndOfDay();

        // Get a snapshot of the filter settings for the cases:
        FilterSettings filter = model.Filter;

        for (int i = 0; i < _dataService.Cases.Count; i++)
        {
            CaseOverview caseOverview = _dataService.Cases[i];
            // Use this snapshot to apply common rules for filtering cases.
            _caseMatches[i] = !BasicDataService.ShouldSkipCase(caseOverview, fromDate, toDate, filter);
            if (_caseMatches[i])
            {
                model.MatchingCases++;
                if (!patientIdSet.Contains(caseOverview.PatientId))
                {
                    patientIdSet.Add(caseOverview.PatientId);
                    model.MatchingPatients++;
                }
            }
        }

        // Without an indicator list only the counts are updated, and the operative expertise flags
        // are not computed.
        if (model.Indicators == null)
            return;

        // CalculateCases Key Indicators depending on cases
        foreach (IndicatorModel indicatorModel in model.Indicators)
        {
            indicatorModel.Indicator.Evaluate(_caseMatches);
            indicatorModel.UpdateValues();
        }

        // CalculateOpex Key Indicators depending on OpexOperative Experience
        if (_opexMatches == null)
            _opexMatches = new bool[_dataService.OperativeExpertise.Count];

        for (int i = 0; i < _dataService.OperativeExpertise.Count; i++)
        {
            OncoBoxLungeOperative_Expertise operativeExpertise = _dataService.OperativeExpertise[i];
            // Operative expertise records are filtered by the date range only, not by the other
            // filter settings.
            _opexMatches[i] = !BasicDataService.ShouldSkipSurgicalExpertise(operativeExpertise, fromDate, toDate);
        }

        // CalculateCases Key Indicators depending on OpexOperative Experience
        foreach (IndicatorModel indicatorModel in model.Indicators)
        {
            // Only indicators that also use operative expertise get this second pass, and
            // UpdateValues runs again so their strings reflect both evaluations.
            if (indicatorModel.Indicator is not IKnUsesOperativeExpertise opexIndicator)
                continue;

            opexIndicator.EvaluateOperativeExpertise(_opexMatches);
            indicatorModel.UpdateValues();
        }
    }

    /// <summary>
    /// Create a List of all KN IndicatorModels with an index and added UI related properties
    /// </summary>
    public IList<IndicatorModel> GetIndicators()
    {
        Type indicatorBase = typeof(KeyIndicatorBase);
        // Candidates are all loaded types deriving from KeyIndicatorBase whose name starts with
        // "kn" in any case; the base type itself is excluded.
        var indicatorClasses = AppDomain.CurrentDomain.GetAssemblies().SelectMany(s => s.GetTypes()).Where(p => indicatorBase.IsAssignableFrom(p) && p != indicatorBase && p.Name.ToLower().StartsWith("kn"));

        List<IndicatorModel> indicators = new List<IndicatorModel>();
        foreach (Type type in indicatorClasses)
        {
            // Names without an underscore have no key part and are skipped.
            if (type.Name.IndexOf('_') == -1)
                continue;

            // Types for which DataService returns no instance are left out; Index stays
            // consecutive because it comes from the list count.
            KeyIndicatorBase instance = _dataService.GetIndicator(type);
            if (instance == null)
                continue;

            // The key is the name part before the first underscore minus its two-letter prefix,
            // with leading zeros removed, e.g. Kn08a_FlexibleBronchoscopy gives "08a" and then
            // "8a".
            string key = type.Name.Split('_')[0].Substring(2);
            while (key.Length > 0 && key[0] == '0')
            {
                key = key.Substring(1);
            }

            indicators.Add(new IndicatorModel(indicators.Count + 1, key, instance));
        }

        return indicators;
    }

    public void UpdateRelatedSubIndicators(KeySubindicatorBase indicator)
    {
        // No critical synchronization should be necessary, because such a call is
        // triggered by an editor, so we can assume it runs in the desktop GUI thread:
        if (_subIndicatorHash == null)
        {
            HashSubIndicators();
        }

        // A sub-indicator whose key was not hashed has no related entries, so nothing is changed.
        if (!_subIndicatorHash.TryGetValue(indicator.UniqueKey, out var related))
            return;

        foreach (KeySubindicatorBase other in related)
        {
            // Reference comparison skips the edited sub-indicator itself, since its own list
            // contains it.
            if (other != indicator)
            {
                other.BeginEdit();
                // Only property changes will result in EndEdit!
                other.Parent.BeginEdit();
                // All four address fields are copied so every sub-indicator with the same
                // UniqueKey shows the same address.
                other.Clinic = indicator.Clinic;
                other.StreetAndNo = indicator.StreetAndNo;
                other.ZipCode = indicator.ZipCode;
                other.Place = indicator.Place;
            }
        }
    }

    /// <summary>
    /// Groups the sub-indicators of every KeyExpertiseIndicator by UniqueKey, so one list may span
    /// several parent indicators.
    /// </summary>
    private void HashSubIndicators()
    {
        _subIndicatorHash = new Dictionary<string, List<KeySubindicatorBase>>();
        foreach (var knSub in   //  KeyIndicatorBase
                      _dataService.GetAllIndicators()                           //    [Ex, Ex, Ex, ...]
                         .Where(i => i is KeyExpertiseIndicator)                //    [Ex, Ex, ...]
                         .SelectMany(i => ((KeyExpertiseIndicator)i).SubIndicators))        //    [Obo, Obo, Obo, ...]
        {
            if (!_subIndicatorHash.TryGetValue(knSub.UniqueKey, out var hash))
            {
                hash = _subIndicatorHash[knSub.UniqueKey] = new List<KeySubindicatorBase>();
            }

            hash.Add(knSub);
        }
    }
}
