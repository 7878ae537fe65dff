/*
 * Builds the clinical EQ matrix. UpdateViewModel filters DataService's cases with ShouldSkipCase
 * and stores the counters. For each follow-up corridor it then makes one row per case year, from
 * six years before the indicator year up to the last year that corridor's follow-up can reach.
 * Fill stores each cell's matching cases in the row's MatrixData under the column's field name and
 * writes their count as text into the matching property; the form opens those lists on
 * double-click. The deceased columns read the case's clinical category for the row's corridor.
 */
using System.ComponentModel;
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services;
using OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.EQEvaluators;
using OncoBox2.Features.Brust.MatrixEQ.EQClinical.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust.MatrixEQ.EQClinical.Services;

/// <summary>
/// Clinical EQ matrix: one row per follow-up point (1, 3, 5 years) and case year, with the cases
/// whose clinical EQ category at that point says deceased with or without event.
/// </summary>
public class EQClinicalService
{
    private readonly DataService _dataService;

    public EQClinicalService(DataService dataService)
    {
        _dataService = dataService;
    }

    public void UpdateViewModel(ViewModel model)
    {
        model.TotalCases = _dataService.Cases.Count;
        var filter = model.Filter;
        var matchedCases = _dataService.Cases
            .Where(c => !ShouldSkipCase(c, filter.FromDate.BeginOfDay(), filter.ToDate.EndOfDay(), filter))
            .ToList();
        model.MatchingCases = matchedCases.Count;
        // A patient with several matching cases counts once here.
        model.MatchingPatients = matchedCases.Select(c => c.PatientId).Distinct().Count();

        var list = new List<EQRow>();
        var endYear = _dataService.IndicatorYear;
        foreach (var corridor in new[] { EQCorridor.Nach1Jahr, EQCorridor.Nach3Jahren, EQCorridor.Nach5Jahren })
        {
            // With indicator year 2024, a corridor whose Years is 3 gives rows for 2018 to 2021; a
            // corridor with Years above 6 gives no rows.
            for (var year = endYear - 6; year <= endYear - corridor.Years; year++)
            {
                // Cases without a date were already skipped, so every matched case falls into at
                // most one year.
                var yearCases = matchedCases.Where(c => c.CaseDate?.Year == year).ToList();
                var row = new EQRow
                {
                    EQCorridor = corridor,
                    FollowUpStichtagsbetrachtung = corridor.Name,
                    FalldatumIn = year.ToString()
                };
                // The keys must equal the EQRow property names, since the form looks up MatrixData
                // by the column's field name.
                Fill(row, "Gesamt", yearCases, c => c.MatrixEQ.IsGesamt, v => row.Gesamt = v);
                Fill(row, "PrimaerfaelleGesamt", yearCases, c => c.MatrixEQ.IsPrimaerfaelleGesamt, v => row.PrimaerfaelleGesamt = v);
                Fill(row, "NichtPrimaerfaelleGesamt", yearCases, c => c.MatrixEQ.IsNichtPrimaerfaelleGesamt, v => row.NichtPrimaerfaelleGesamt = v);
                // The pattern accepts all three suffixes, so the match does not depend on the
                // suffix fitting the corridor; Category supplies the corridor's own value.
                Fill(row, "VerstorbenMitEreignis", yearCases, c => Category(c, corridor) is BrustCaseEQClinicalCategory.PT_V_ME_1
                    or BrustCaseEQClinicalCategory.PT_V_ME_3 or BrustCaseEQClinicalCategory.PT_V_ME_5, v => row.VerstorbenMitEreignis = v);
                Fill(row, "VerstorbenOhneEreignis", yearCases, c => Category(c, corridor) is BrustCaseEQClinicalCategory.PT_V_OE_1
                    or BrustCaseEQClinicalCategory.PT_V_OE_3 or BrustCaseEQClinicalCategory.PT_V_OE_5, v => row.VerstorbenOhneEreignis = v);
                list.Add(row);
            }
        }

        model.MatrixBindingList = new BindingList<EQRow>(list);
    }

    /// <summary>
    /// Any corridor that is neither Nach1Jahr nor Nach3Jahren reads the five-year category.
    /// </summary>
    private static BrustCaseEQClinicalCategory Category(CaseOverview c, EQCorridor corridor) =>
        corridor == EQCorridor.Nach1Jahr ? c.CaseEQClinicalCategoryAfter1Year
        : corridor == EQCorridor.Nach3Jahren ? c.CaseEQClinicalCategoryAfter3Years
        : c.CaseEQClinicalCategoryAfter5Years;

    private static void Fill(EQRow row, string key, List<CaseOverview> cases, Func<CaseOverview, bool> predicate, Action<string> setCount)
    {
        // Replaces any list already stored under the key, so reusing a key keeps only the last
        // list.
        row.MatrixData[key] = cases.Where(predicate).ToList();
        setCount(row.MatrixData[key].Count.ToString());
    }

    private static bool ShouldSkipCase(CaseOverview c, DateTime startDate, DateTime endDate, FilterSettings filter)
    {
        // Unusable cases, cases without a date and dates outside the inclusive range are dropped
        // before any other check.
        if (c.IsNotUsable || c.CaseDate is not { } caseDate || caseDate < startDate || caseDate > endDate) return true;
        // A case whose two flags are both false passes both of these checks.
        if (c.IsPrimaryCase && !filter.UsePrimaryCase) return true;
        if (c.IsNonPrimaryCase && !filter.UseNonPrimaryCase) return true;
        if (c.MatrixEQ.IsUICC_I && !filter.UseUICC_I) return true;
        if (c.MatrixEQ.IsUICC_II && !filter.UseUICC_II) return true;
        if (c.MatrixEQ.IsUICC_III && !filter.UseUICC_III) return true;
        if (c.MatrixEQ.IsUICC_IV && !filter.UseUICC_IV) return true;
        if (c.MatrixEQ.IsUICC_Other && !filter.UseUICC_Other) return true;
        // Only "J" counts as a prior cancer; every other value is treated as no.
        var preExisting = c.OriginalXmlData.Anamnese.Krebsvorerkrankungen == "J";
        if (preExisting ? !filter.UsePreExistingCancerYes : !filter.UsePreExistingCancerNo) return true;
        // Unparsable age text leaves age at 0, so such a case is kept only when AgeFrom is 0 or
        // below.
        int.TryParse(c.OriginalXmlData.Diagnose.Alter, out var age);
        if (age < filter.AgeFrom || age > filter.AgeTo) return true;
        // Checked last; with the switch off, every case that reached here is kept.
        return filter.OnlyDocumentationDone && !c.IsDocumentationDone;
    }
}
