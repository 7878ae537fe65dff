/*
 * Applies a FilterSettings to the loaded cases and stores one match flag per case. It then has
 * each listed indicator evaluate those flags, and updates the counts for matching cases and
 * distinct patients. GetEQIndicators finds the indicator types by reflection and builds their rows
 * with numeric keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OncoBox2.Extensions;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services;
using OncoBox2.Features.Lunge._Shared.Services.EQIndicators;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;
using OncoBox2.Features.Lunge._Shared.Services.Util;
using OncoBox2.Features.Lunge.MatrixEQ.EQIndicators.Models;

namespace OncoBox2.Features.Lunge.MatrixEQ.EQIndicators.Services;

public class EQIndicatorService {

    private readonly DataService _dataService;
    /// <summary>
    /// One flag per entry in _dataService.Cases, at the same index. It is cleared on BeginNewFile,
    /// so the next update sizes it for the new case list.
    /// </summary>
    private bool[]? _caseMatches;

    public EQIndicatorService(DataService dataService) {
        _dataService = dataService;
        _dataService.BeginNewFile += (_, _) => {
            _caseMatches = null!;
        };
    }


    /// <summary>
    /// Every case is checked on each call, so the flags and counts always reflect the current
    /// filter. Indicators are evaluated only after all flags are set.
    /// </summary>
    public void UpdateViewModel(ViewModel model) {
        if (_caseMatches == null) {
            // The array is created only when null. A change in case count without BeginNewFile
            // firing keeps the old length.
            _caseMatches = new bool[_dataService.Cases.Count];
        }

        model.TotalCases = _dataService.Cases.Count;
        model.MatchingCases = 0;
        model.MatchingPatients = 0;
        HashSet<string> patients = new();

        DateTime startDate = model.Filter.FromDate.BeginOfDay();
        DateTime endDate = model.Filter.ToDate.EndOfDay();

        FilterSettings filter = model.Filter;
        for (int i = 0; i < _dataService.Cases.Count; i++) {
            CaseOverview c = _dataService.Cases[i];
            _caseMatches[i] = !ShouldSkipCase(c, startDate, endDate, filter);
            if (_caseMatches[i]) {
                model.MatchingCases++;
                // MatchingCases counts every matching case. MatchingPatients counts each PatientId
                // once, so two matching cases of the same patient add 1.
                if (!patients.Contains(c.PatientId)) {
                    patients.Add(c.PatientId);
                    model.MatchingPatients++;
                }
            }

        }

        if (model.Indicators == null)
            return;

        foreach (EQIndicatorModel m in model.Indicators) {
            // Each indicator receives the whole match array, indexed like Cases, before its
            // displayed values are refreshed.
            m.Indicator.Evaluate(_caseMatches);
            m.UpdateValues();
        }
    }

    /// <summary>
    /// The checks run in order and return true at the first criterion a case fails. A case is kept
    /// only when it passes all of them.
    /// </summary>
    public static bool ShouldSkipCase(CaseOverview c, DateTime startDate, DateTime endDate, FilterSettings filter) {
        //Skip if flagged as unsuable
        if (c.IsNotUsable)
            return true;

        // Cases without a resolvable date are dropped before any other filter is applied.
        DateTime? caseDate = CaseDateUtil.GetCaseDate(c);
        //Skip if there is no date at all
        if (!caseDate.HasValue)
            return true;

        //Skip if case is before startDate or after endDate
        if (caseDate.HasValue && caseDate.Value < startDate)
            return true;

        // Both bounds are inclusive, because only dates strictly outside the range are skipped.
        if (caseDate.HasValue && caseDate.Value > endDate)
            return true;

        //Skip if case is primary and not used or non primary and not used
        if (c.IsPrimaryCase && !filter.UsePrimaryCase)
            return true;

        if (c.IsNonPrimaryCase && !filter.UseNonPrimaryCase)
            return true;

        //Skip if UICC is of the mismatching type
        if (c.MatrixEQ.IsUICC_I && !filter.UseUICC_I)
            return true;

        if (c.MatrixEQ.IsUICC_II && !filter.UseUICC_II)
            return true;

        if (c.MatrixEQ.IsUICC_III && !filter.UseUICC_III)
            return true;

        if (c.MatrixEQ.IsUICC_IV && !filter.UseUICC_IV)
            return true;

        if (c.MatrixEQ.IsUICC_Other && !filter.UseUICC_Other)
            return true;

        //Skip if pre existing cancer doesn't match pre existing cancer filter
        if (c.OriginalXmlData.Anamnese.Krebsvorerkrankungen == "J" && !filter.UsePreExistingCancerYes)
            return true;
        // Any value other than "J", including null or empty, counts as the "No" group.
        if (c.OriginalXmlData.Anamnese.Krebsvorerkrankungen != "J" && !filter.UsePreExistingCancerNo)
            return true;

        //Skip if age doesn't match age filter
        Int32.TryParse(c.OriginalXmlData.Diagnose.Alter, out int age);
        // If Alter does not parse, TryParse leaves age at 0, so the case passes only when AgeFrom
        // is 0.
        if (age < filter.AgeFrom || age > filter.AgeTo)
            return true;

        // When the flag is false, documentation status is ignored.
        if (filter.OnlyDocumentationDone)
            if (c.IsDocumentationDone == false) {
                return true;
            }

        return false;
    }



    /// <summary>
    /// Builds the indicator list from every loaded assembly. Rows are numbered from 1 in the order
    /// the types are found.
    /// </summary>
    public IList<EQIndicatorModel> GetEQIndicators() {
        Type type = typeof(KeyIndicatorBase);
        Type targetInterface = typeof(IKnIsEQIndicator);
        // Candidates must derive from KeyIndicatorBase, implement IKnIsEQIndicator and have a name
        // starting with "eqkn" in any case.
        var keyIndicatorTypes = 
            AppDomain.CurrentDomain.GetAssemblies().SelectMany(s => s.GetTypes()).Where(
                p => type.IsAssignableFrom(p) && targetInterface.IsAssignableFrom(p) && p != type
                     && p.Name.ToLower().StartsWith("eqkn")
                
            );

        List<EQIndicatorModel> adtkIndicatorList = new();
        foreach (Type t in keyIndicatorTypes) {
            // Type names without an underscore are skipped, because the key is taken from the text
            // before the first underscore.
            if (t.Name.IndexOf('_') != -1) {
                // Types for which the data service returns no instance are left out, and they use
                // up no index.
                KeyIndicatorBase? adtkIndicator = _dataService.GetIndicator(t);
                if (adtkIndicator != null) {
                    // Drops the four-letter prefix. For a type named EQKN012_X, the first part is
                    // "EQKN012", which becomes "012" and, after the loop below, "12".
                    string key = t.Name.Split('_', 2)[0].Substring(4);
                    // Strips leading zeros. A key made only of zeros ends up empty.
                    while (key.Length > 0 && key[0] == '0')
                        key = key.Substring(1);

                    adtkIndicatorList.Add(new EQIndicatorModel(adtkIndicatorList.Count + 1, key, adtkIndicator));
                }
            }
        }

        return adtkIndicatorList;
    }
}
