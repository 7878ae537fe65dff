/*
 * Filters every loaded case, counts matching cases and distinct patients, and hands the per-case
 * match flags to each indicator for evaluation. GetEQIndicators finds indicator types by
 * reflection and asks DataService for their instances. The flag array is shared state: it is sized
 * on the first update and dropped whenever DataService begins a new file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services;
using OncoBox2.Features.Brust._Shared.Services.EQIndicators;
using OncoBox2.Features.Brust._Shared.Services.KeyIndicators;
using OncoBox2.Features.Brust._Shared.Services.Util;
using OncoBox2.Features.Brust.MatrixEQ.EQIndicators.Models;

namespace OncoBox2.Features.Brust.MatrixEQ.EQIndicators.Services;

public class EQIndicatorService
{
    private readonly DataService _dataService;
    private bool[]? _caseMatches;

    public EQIndicatorService(DataService dataService)
    {
        _dataService = dataService;
        // Clearing the array makes the next update size it to the new file's case count; a stale,
        // shorter array would be indexed past its end.
        _dataService.BeginNewFile += (s, e) => { _caseMatches = null; };
    }

    public void UpdateViewModel(ViewModel model)
    {
        if (_caseMatches == null)
        {
            _caseMatches = new bool[_dataService.Cases.Count];
        }

        model.TotalCases = _dataService.Cases.Count;
        model.MatchingCases = 0;
        model.MatchingPatients = 0;

        // Two matching cases with the same PatientId raise MatchingCases to 2 but MatchingPatients
        // only to 1.
        var idSet = new HashSet<string>();
        var startDate = model.Filter.FromDate.BeginOfDay();
        var endDate = model.Filter.ToDate.EndOfDay();
        var filter = model.Filter;

        for (var i = 0; i < _dataService.Cases.Count; i++)
        {
            var c = _dataService.Cases[i];
            _caseMatches[i] = !ShouldSkipCase(c, startDate, endDate, filter);
            if (_caseMatches[i])
            {
                model.MatchingCases++;
                if (!idSet.Contains(c.PatientId))
                {
                    idSet.Add(c.PatientId);
                    model.MatchingPatients++;
                }
            }
        }

        if (model.Indicators == null) return;
        foreach (var m in model.Indicators)
        {
            // Each indicator gets the same array, indexed like DataService.Cases, so every flag
            // must be set before this loop runs.
            m.Indicator.Evaluate(_caseMatches);
            m.UpdateValues();
        }
    }

    /// <summary>
    /// Returns true to exclude a case, stopping at the first failed check; a case with several UICC
    /// flags set is excluded if any of them is unchecked.
    /// </summary>
    public static bool ShouldSkipCase(CaseOverview c, DateTime startDate, DateTime endDate, FilterSettings filter)
    {
        // skip unusable cases
        if (c.IsNotUsable == true) return true;

        var caseDate = CaseDateUtil.GetCaseDate(c);
        // Cases without a case date are always excluded, even with the full default date range.
        if (caseDate == null) return true;

        // skip cases that don't belong to the selected range of dates in the ui
        if (caseDate.HasValue && caseDate.Value < startDate) return true;
        if (caseDate.HasValue && caseDate.Value > endDate) return true;

        // skip cases which are marked as primary/non-prim
        if (c.IsPrimaryCase && !filter.UsePrimaryCase) return true;
        if (c.IsNonPrimaryCase && !filter.UseNonPrimaryCase) return true;

        // skip stages which are not selected in the checkbox
        if (c.MatrixEQ.IsUICC_I && !filter.UseUICC_I) return true;
        if (c.MatrixEQ.IsUICC_II && !filter.UseUICC_II) return true;
        if (c.MatrixEQ.IsUICC_III && !filter.UseUICC_III) return true;
        if (c.MatrixEQ.IsUICC_IV && !filter.UseUICC_IV) return true;
        if (c.MatrixEQ.IsUICC_Other && !filter.UseUICC_Other) return true;

        // skip by precancerous (yes/no/both)
        if (c.OriginalXmlData.Anamnese.Krebsvorerkrankungen == "J" && !filter.UsePreExistingCancerYes) return true;
        // Any value other than J, including empty or null, counts as no pre-existing cancer.
        if (c.OriginalXmlData.Anamnese.Krebsvorerkrankungen != "J" && !filter.UsePreExistingCancerNo) return true;

        // age
        int.TryParse(c.OriginalXmlData.Diagnose.Alter, out var age);
        // A missing or unparseable age leaves age at 0, which passes the default range 0 to 120
        // but fails once AgeFrom is above 0.
        if (age < filter.AgeFrom || age > filter.AgeTo) return true;

        // documentation complete?
        if (filter.OnlyDocumentationDone && !c.IsDocumentationDone) return true;

        return false;
    }

    public IList<EQIndicatorModel> GetEQIndicators()
    {
        var keyindicatorType = typeof(KeyIndicatorBase);
        var eqIndicatorInterface = typeof(IKnIsEQIndicator);

        // Candidates must derive from KeyIndicatorBase, implement IKnIsEQIndicator and have a name
        // starting with eqkn in any letter case.
        var type = AppDomain.CurrentDomain.GetAssemblies()
            .SelectMany(s => s.GetTypes())
            .Where(p => keyindicatorType.IsAssignableFrom(p) && eqIndicatorInterface.IsAssignableFrom(p) 
                     && p != keyindicatorType && p.Name.ToLower().StartsWith("eqkn"));

        var result = new List<EQIndicatorModel>();
        foreach (var t in type)
        {
            // The key comes from the text before the first underscore, so names without one are
            // skipped.
            if (t.Name.IndexOf('_') == -1) continue;


            var instance = _dataService.GetIndicator(t);
            if (instance == null) continue;
                
            // strip leading zeros from the key
            var key = t.Name.Split('_', 2)[0].Substring(4);
            while (key.Length > 0 && key[0] == '0') key = key.Substring(1);
            // The key drops the first four characters and any leading zeros, so a type named
            // EQKN007_X gets key 7; skipped types leave the 1-based indexes consecutive.
            result.Add(new EQIndicatorModel(result.Count + 1, key, instance));
        }

        return result;
    }
}
