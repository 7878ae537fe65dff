/*
 * Filters the loaded cases against the view model's filter settings and feeds the results to the
 * EQ indicators, one scope at a time. UpdateViewModel fills a per-case match array, counts
 * matching cases and distinct patients, then calls EvaluateForScope for every EQIndicatorScope
 * value. EvaluateForScope narrows those matches to one scope and has each indicator evaluate them.
 * The two match arrays are shared state that is cleared when the data service begins a new file
 * and rebuilt on the next UpdateViewModel call. GetEQIndicators builds the numbered indicator
 * models shown for a scope.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services;
using OncoBox2.Features.Darm._Shared.Services.EQIndicators;
using OncoBox2.Features.Darm._Shared.Services.Util;
using OncoBox2.Features.Darm.MatrixEQ.EQIndicators.Models;

namespace OncoBox2.Features.Darm.MatrixEQ.EQIndicators.Services
{
    public class EQIndicatorService
    {
        private readonly DataService _dataService;

        /// <summary>
        /// Both arrays are indexed like _dataService.Cases and keep the length the case list had
        /// when they were allocated.
        /// </summary>
        private bool[] _caseMatches;
        private bool[] _scopeMatches;

        public EQIndicatorService(DataService dataService)
        {
            _dataService = dataService;

            // Clearing the arrays here makes the next UpdateViewModel allocate them again for the
            // new file's case count.
            _dataService.BeginNewFile += (s, e) =>
            {
                _caseMatches = null;
                _scopeMatches = null;
            };
        }

        public void UpdateViewModel(ViewModel model)
        {
            if (_caseMatches == null)
                _caseMatches = new bool[_dataService.Cases.Count];

            if (_scopeMatches == null)
                _scopeMatches = new bool[_dataService.Cases.Count];

            model.TotalCases = _dataService.Cases.Count;

            model.MatchingCases = 0;
            model.MatchingPatients = 0;

            // A patient with several matching cases is counted once in MatchingPatients but once
            // per case in MatchingCases.
            HashSet<string> patientIds = new();

            // The range spans whole days, so cases on either boundary date still pass the
            // inclusive checks in ShouldSkipCase.
            DateTime fromDate = model.Filter.FromDate.BeginOfDay();
            DateTime toDate = model.Filter.ToDate.EndOfDay();
            FilterSettings filter = model.Filter;

            for (int i = 0; i < _dataService.Cases.Count; i++)
            {
                CaseOverview c = _dataService.Cases[i];

                _caseMatches[i] = !ShouldSkipCase(c, fromDate, toDate, filter);

                if (_caseMatches[i])
                {
                    model.MatchingCases++;

                    if (!patientIds.Contains(c.PatientId))
                    {
                        patientIds.Add(c.PatientId);
                        model.MatchingPatients++;
                    }
                }
            }

            // Every scope is evaluated against the case matches just computed.
            foreach (EQIndicatorScope scope in Enum.GetValues<EQIndicatorScope>())
                EvaluateForScope(model, scope);
        }

        public void EvaluateForScope(ViewModel model, EQIndicatorScope scope)
        {
            var indicators = model.GetIndicators(scope);
            if (indicators == null)
                return;

            // Returns early when UpdateViewModel has not run since the last new file, because
            // there are no case matches yet.
            if (_caseMatches == null || _scopeMatches == null)
                return;

            // _scopeMatches is a single buffer that is overwritten for each scope, so it only
            // holds the current scope's results.
            for (int i = 0; i < _dataService.Cases.Count; i++)
                _scopeMatches[i] = _caseMatches[i] && EQIndicatorBase.MatchesScope(_dataService.Cases[i], scope);

            foreach (var indicator in indicators)
            {
                // Indicators receive the shared buffer itself, so their values must be taken by
                // UpdateValues before another scope is evaluated.
                indicator.Indicator.Evaluate(_scopeMatches);
                indicator.UpdateValues();
            }
        }

        /// <summary>
        /// Returns true to exclude a case; each check can reject it, and a case passes only if none
        /// does.
        /// </summary>
        public static bool ShouldSkipCase(CaseOverview c, DateTime startDate, DateTime endDate,
            FilterSettings filter)
        {
            if (c.IsNotUsable) 
                return true;

            var caseOptDate = CaseDateUtil.GetCaseDate(c);

            // Cases without a date are always excluded, whatever the date range.
            if (caseOptDate == null) return true;

            if (caseOptDate != null && caseOptDate < startDate) return true;

            if (caseOptDate != null && caseOptDate.Value > endDate) return true;

            if (c.IsPrimaryCase && !filter.UsePrimaryCase) return true;

            if (c.IsNonPrimaryCase && !filter.UseNonPrimaryCase) return true;

            if (c.MatrixEQ.IsUICC_I && !filter.UseUICC_I) return true;

            if (c.MatrixEQ.IsUICC_II && !filter.UseUICC_II) return true;

            if (c.MatrixEQ.IsUICC_III && !filter.UseUICC_III) return true;

            if (c.MatrixEQ.IsUICC_IV && !filter.UseUICC_IV) return true;

            if (c.MatrixEQ.IsUICC_Other && !filter.UseUICC_Other) return true;

            // Any value other than "J", including null, counts as the "no" group for this check.
            if (c.OriginalXmlData.Anamnese.Krebsvorerkrankungen == "J" && filter.UsePreExistingCancerYes == false) return true;

            if (c.OriginalXmlData.Anamnese.Krebsvorerkrankungen != "J" && filter.UsePreExistingCancerNo == false) return true;

            // If Alter cannot be parsed, caseAge stays 0, so such a case passes only when AgeFrom
            // is 0 or less.
            int.TryParse(c.OriginalXmlData.Diagnose.Alter, out int caseAge);

            if (caseAge < filter.AgeFrom || caseAge > filter.AgeTo) return true;

            if (filter.OnlyDocumentationDone && !c.IsDocumentationDone) return true;

            return false;
        }

        /// <summary>
        /// Keeps this scope's indicators whose type name starts with "eqkn" in any case, ordered by
        /// type name regardless of case.
        /// </summary>
        public IList<EQIndicatorModel> GetEQIndicators(EQIndicatorScope scope)
        {
            var list = _dataService.GetAllIndicators()
                .OfType<EQIndicatorBase>()
                .Where(i => i.Scope == scope && i.GetType().Name.ToLower().StartsWith("eqkn"))
                .OrderBy(i => i.GetType().Name, StringComparer.OrdinalIgnoreCase);

            List<EQIndicatorModel> models = new();

            foreach (EQIndicatorBase indicator in list)
            {
                string key = indicator.GetType().Name;

                // Type names without an underscore give no key and are dropped.
                if (key.IndexOf('_') == -1)
                    continue;

                // The key is the text before the first underscore minus its first four characters:
                // a type named EQKN07_X gives "07", then 7 after the zeros below are stripped.
                string title = key.Split('_', 2)[0].Substring(4);

                while (title.Length > 0 && title[0] == '0')
                    title = title.Substring(1);

                // Indices run 1, 2, 3 in sorted order over the kept indicators only, so skipped
                // types leave no gaps.
                models.Add(new EQIndicatorModel(models.Count + 1, title, indicator));
            }

            return models;
        }
    }
}
