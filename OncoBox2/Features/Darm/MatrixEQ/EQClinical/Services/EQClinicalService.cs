/*
 * Filters the loaded cases with the view model's filter settings, counts the cases and distinct
 * patients that pass, and fills three follow-up matrix tables: colon, rectum and all tumor sites.
 * UpdateViewModel runs ShouldSkipCase on every case in DataService.Cases and collects the ones
 * that pass. It then hands subsets of them to BuildMatrixEQDatasource. That method builds one row
 * per follow-up corridor by counting flags in each case's corridor-specific MatrixEQClinical
 * entry, and it keeps the cases behind each count in the row's MatrixData. DataService supplies
 * both the case list and the IndicatorYear that fixes the corridor cutoffs.
 */
using System.ComponentModel;
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators;
using OncoBox2.Features.Darm.MatrixEQ.EQClinical.Models;
using OncoBox2.Features.Darm.MatrixEQ.EQPerformance.Services;
using OncoBox2.Features.Darm._Shared.Services.Util;

namespace OncoBox2.Features.Darm.MatrixEQ.EQClinical.Services;

/// <summary>
/// Reads its cases and indicator year from the injected DataService on every call and keeps no
/// results between calls.
/// </summary>
public class EQClinicalService
{
    private readonly DataService _dataService;

    public EQClinicalService(DataService dataService) { _dataService = dataService; }

    /// <summary>
    /// Rewrites the counters and the three matrix data sources on the given model, so calling it
    /// again after a filter change replaces the earlier results.
    /// </summary>
    public void UpdateViewModel(ViewModel model)
    {
        // Counts every loaded case before filtering, including the ones ShouldSkipCase rejects as
        // not usable.
        model.TotalCases     = _dataService.Cases.Count;
        // The counters are reset because the model may carry results from an earlier run.
        model.MatchingCases  = 0;
        model.MatchingPatients = 0;

        // A patient with several matching cases is counted once; for example, three matching cases
        // from two patients give MatchingCases 3 and MatchingPatients 2.
        var matchedPatientIds = new HashSet<string>();

        // The filter bounds are normalized with BeginOfDay and EndOfDay before ShouldSkipCase
        // compares case dates against them.
        var startDate = model.Filter.FromDate.BeginOfDay();
        var endDate   = model.Filter.ToDate.EndOfDay();
        var filter    = model.Filter;

        var matchedCases = new List<CaseOverview>();

        foreach (var c in _dataService.Cases)
        {
            if (ShouldSkipCase(c, startDate, endDate, filter))
                continue;

            model.MatchingCases++;

            if (!matchedPatientIds.Contains(c.PatientId))
            {
                matchedPatientIds.Add(c.PatientId);
                model.MatchingPatients++;
            }

            matchedCases.Add(c);
        }

        // Build datasources per tumor site
        model.MatrixClinicalDataKolon  = BuildMatrixEQDatasource(matchedCases.Where(c => c.IsKolon).ToList());
        // A case flagged as neither colon nor rectum still appears in the overall table, and a
        // case flagged as both would appear in both site tables.
        model.MatrixClinicalDataRektum = BuildMatrixEQDatasource(matchedCases.Where(c => c.IsRektum).ToList());
        model.MatrixClinicalDataGesamt = BuildMatrixEQDatasource(matchedCases);
    }

    /// <summary>
    /// Builds four rows in the fixed order of 1, 3, 5 and 10 years. The 10-year row keeps the
    /// "inaktiv" label and gets no counts or MatrixData entries.
    /// </summary>
    private BindingList<EQRow> BuildMatrixEQDatasource(List<CaseOverview> matchedCases)
    {
        var indicatorYear = _dataService.IndicatorYear;
        var rows = new List<EQRow>();

        foreach (var corridor in new[]
                 {
                     EQCorridor.Nach1Jahr,
                     EQCorridor.Nach3Jahren,
                     EQCorridor.Nach5Jahren,
                     EQCorridor.Nach10Jahren
                 })
        {
            var row = new EQRow();
            row.EQCorridor = corridor;
            row.FollowUpStichtagsbetrachtung = corridor.Name;
            row.RelevanteNachsorgejahr = "---";

            row.FalldatumIn = "inaktiv";
            if (corridor != EQCorridor.Nach10Jahren)
            {
                row.FalldatumIn = "s. Filter ²)";

                // Keeps only cases whose CaseDate is no later than the last second of the
                // indicator year minus the corridor's Years. With IndicatorYear 2024 and Years 3,
                // the cutoff is 2021-12-31 23:59:59, so a case dated 2022-01-05 drops out of that
                // row. Cases without a CaseDate never count here, even though UpdateViewModel
                // filtered them by CaseDateUtil.GetCaseDate.
                var filteredCases = matchedCases.Where(e => e.CaseDate.HasValue && e.CaseDate.Value <= new DateTime(indicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc).AddYears(-corridor.Years)).ToList();

                // Single throws unless the case has exactly one MatrixEQClinical entry for this
                // corridor. Every filtered case must therefore carry one entry per active
                // corridor. The count is appended as text to the row's field.
                row.Gesamt += filteredCases.Count(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsGesamt).ToString();
                // Stores the cases behind the count under the same name as the count column, so a
                // cell's count and its case list come from the same predicate.
                row.MatrixData["Gesamt"] = filteredCases.Where(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsGesamt).ToList();

                row.PrimaerfaelleGesamt += filteredCases.Count(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsPrimaerfaelleGesamt).ToString();
                row.MatrixData["PrimaerfaelleGesamt"] = filteredCases.Where(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsPrimaerfaelleGesamt).ToList();

                row.UICC_I += filteredCases.Count(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsUICC_I).ToString();
                row.MatrixData["UICC_I"] = filteredCases.Where(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsUICC_I).ToList();

                row.UICC_II += filteredCases.Count(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsUICC_II).ToString();
                row.MatrixData["UICC_II"] = filteredCases.Where(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsUICC_II).ToList();

                row.UICC_III += filteredCases.Count(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsUICC_III).ToString();
                row.MatrixData["UICC_III"] = filteredCases.Where(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsUICC_III).ToList();

                row.UICC_IV += filteredCases.Count(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsUICC_IV).ToString();
                row.MatrixData["UICC_IV"] = filteredCases.Where(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsUICC_IV).ToList();

                row.NichtZuzuordnen += filteredCases.Count(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsUICC_Other).ToString();
                row.MatrixData["NichtZuzuordnen"] = filteredCases.Where(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsUICC_Other).ToList();

                row.NichtPrimaerfaelleGesamt += filteredCases.Count(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsNichtPrimaerfaelleGesamt).ToString();
                row.MatrixData["NichtPrimaerfaelleGesamt"] = filteredCases.Where(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsNichtPrimaerfaelleGesamt).ToList();

                row.GrundgesamtheitFollowUp += filteredCases.Count(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsGrundgesamtheitFollowUp).ToString();
                row.MatrixData["GrundgesamtheitFollowUp"] = filteredCases.Where(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsGrundgesamtheitFollowUp).ToList();

                row.FollowUpKlinischesRegisterPassiv += filteredCases.Count(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsFollowUpKlinischesRegisterPassiv).ToString();
                row.MatrixData["FollowUpKlinischesRegisterPassiv"] = filteredCases.Where(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsFollowUpKlinischesRegisterPassiv).ToList();

                row.FollowUpKlinischesRegisterAktiv += filteredCases.Count(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsFollowUpKlinischesRegisterAktiv).ToString();
                row.MatrixData["FollowUpKlinischesRegisterAktiv"] = filteredCases.Where(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsFollowUpKlinischesRegisterAktiv).ToList();

                row.FollowUpZentrumOderUnbekannt += filteredCases.Count(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsFollowUpZentrumOderUnbekannt).ToString();
                row.MatrixData["FollowUpZentrumOderUnbekannt"] = filteredCases.Where(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsFollowUpZentrumOderUnbekannt).ToList();

                row.KeineRueckmeldung += filteredCases.Count(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsKeineRueckmeldung).ToString();
                row.MatrixData["KeineRueckmeldung"] = filteredCases.Where(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsKeineRueckmeldung).ToList();

                // The quote is computed from the passive, active, center-or-unknown and
                // base-population counts already written to the row, so those four fields must be
                // filled before this call.
                row.FollowUpQuote = EQPerformanceService.ComputeFollowUpQuote(
                    row.FollowUpKlinischesRegisterPassiv,
                    row.FollowUpKlinischesRegisterAktiv,
                    row.FollowUpZentrumOderUnbekannt,
                    row.GrundgesamtheitFollowUp);
                row.FollowUpQuoteProzent = EQPerformanceService.FormatFollowUpQuote(row.FollowUpQuote);

                row.FaelleGesamtMitFollowUp += filteredCases.Count(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsFaelleGesamtMitFollowUp).ToString();
                row.MatrixData["FaelleGesamtMitFollowUp"] = filteredCases.Where(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsFaelleGesamtMitFollowUp).ToList();

                row.DavonPostthTumorfrei += filteredCases.Count(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsDavonPostthTumorfrei).ToString();
                row.MatrixData["DavonPostthTumorfrei"] = filteredCases.Where(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsDavonPostthTumorfrei).ToList();

                row.DavonPostthNichtTumorfrei += filteredCases.Count(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsDavonPostthNichtTumorfrei).ToString();
                row.MatrixData["DavonPostthNichtTumorfrei"] = filteredCases.Where(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsDavonPostthNichtTumorfrei).ToList();

                row.MitProgression += filteredCases.Count(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsMitProgression).ToString();
                row.MatrixData["MitProgression"] = filteredCases.Where(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsMitProgression).ToList();

                row.MindestensEinEreignisXAA += filteredCases.Count(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsMindestensEinEreignisXAA).ToString();
                row.MatrixData["MindestensEinEreignisXAA"] = filteredCases.Where(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsMindestensEinEreignisXAA).ToList();

                row.Lokalrezidiv += filteredCases.Count(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsLokalrezidiv).ToString();
                row.MatrixData["Lokalrezidiv"] = filteredCases.Where(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsLokalrezidiv).ToList();

                row.Lymphknotenrezidiv += filteredCases.Count(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsLymphknotenrezidiv).ToString();
                row.MatrixData["Lymphknotenrezidiv"] = filteredCases.Where(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsLymphknotenrezidiv).ToList();

                row.NeueFernmetastasen += filteredCases.Count(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsNeueFernmetastasen).ToString();
                row.MatrixData["NeueFernmetastasen"] = filteredCases.Where(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsNeueFernmetastasen).ToList();

                row.Zweittumor += filteredCases.Count(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsZweittumor).ToString();
                row.MatrixData["Zweittumor"] = filteredCases.Where(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsZweittumor).ToList();

                row.VerstorbenMitEreignis += filteredCases.Count(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsVerstorbenMitEreignis).ToString();
                row.MatrixData["VerstorbenMitEreignis"] = filteredCases.Where(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsVerstorbenMitEreignis).ToList();

                row.VerstorbenOhneEreignis += filteredCases.Count(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsVerstorbenOhneEreignis).ToString();
                row.MatrixData["VerstorbenOhneEreignis"] = filteredCases.Where(c => c.MatrixEQClinical.Single(a=>a.EQCorridor == corridor).IsVerstorbenOhneEreignis).ToList();
            }

            rows.Add(row);
        }

        return new BindingList<EQRow>(rows);
    }

    /// <summary>
    /// Returns "inaktiv" for the 10-year corridor or an empty year list, and otherwise the first
    /// and last year as a range. For example, the years 2018 through 2021 give "2018 - 2021".
    /// </summary>
    private string GetFalldatumIn(EQCorridor corridor, List<int> corridorYears)
    {
        var falldatumIn = "inaktiv";
        if (corridorYears.Any() && corridor != EQCorridor.Nach10Jahren)
        {
            falldatumIn = corridorYears.Any()
                ? $"{corridorYears.First()} - {corridorYears.Last()}"
                : "---";
        }

        return falldatumIn;
    }

    /// <summary>
    /// Lists the years from 2018 through indicatorYear minus the corridor's Years, inclusive, for
    /// corridors of 1, 3 or 5 years. For example, indicatorYear 2024 with Years 3 gives 2018, 2019,
    /// 2020 and 2021. Any other Years value gives an empty list. A span that ends before 2017 makes
    /// the count negative, and Enumerable.Range then throws ArgumentOutOfRangeException.
    /// </summary>
    private List<int> GetYearInterval(EQCorridor corridor, int indicatorYear)
    {
        var startYear = 2018; // Start immer 2018
        IEnumerable<int> years;

        switch (corridor.Years)
        {
            case 1:
                years = Enumerable.Range(startYear, (indicatorYear - 1) - startYear + 1);
                break;
            case 3:
                years = Enumerable.Range(startYear, (indicatorYear - 3) - startYear + 1);
                break;
            case 5:
                years = Enumerable.Range(startYear, (indicatorYear - 5) - startYear + 1);
                break;
            default:
                years = Enumerable.Empty<int>();
                break;
        }

        return years.ToList();
    }

    /// <summary>
    /// Returns true to exclude a case and false to keep it. The checks run in order and stop at the
    /// first rule the case breaks.
    /// </summary>
    public static bool ShouldSkipCase(CaseOverview c, DateTime startDate, DateTime endDate, FilterSettings filter)
    {
        if (c.IsNotUsable)
        {
            return true;
        }

        // The date comes from CaseDateUtil rather than from the CaseDate property, and a case
        // without a date is always excluded.
        var caseDate = CaseDateUtil.GetCaseDate(c);
        if (caseDate == null)
        {
            return true;
        }

        // Both bounds are inclusive, so a case dated exactly at startDate or endDate is kept.
        if (caseDate is { } cd && cd < startDate) return true;
        if (caseDate is { } cd2 && cd2 > endDate) return true;
        // The primary and non-primary flags are checked independently. A case carrying neither
        // flag passes both checks.
        if (c.IsPrimaryCase && !filter.UsePrimaryCase) return true;
        if (c.IsNonPrimaryCase && !filter.UseNonPrimaryCase) return true;
        // The UICC stage is read from the case's general MatrixEQ data, not from the
        // corridor-specific MatrixEQClinical entries that BuildMatrixEQDatasource counts.
        if (c.MatrixEQ.IsUICC_I && !filter.UseUICC_I) return true;
        if (c.MatrixEQ.IsUICC_II && !filter.UseUICC_II) return true;
        if (c.MatrixEQ.IsUICC_III && !filter.UseUICC_III) return true;
        if (c.MatrixEQ.IsUICC_IV && !filter.UseUICC_IV) return true;
        if (c.MatrixEQ.IsUICC_Other && !filter.UseUICC_Other) return true;
        // Only the value "J" counts as a previous cancer. Any other value, including null or
        // empty, is treated as no previous cancer.
        if (c.OriginalXmlData.Anamnese.Krebsvorerkrankungen == "J" && !filter.UsePreExistingCancerYes) return true;
        if (c.OriginalXmlData.Anamnese.Krebsvorerkrankungen != "J" && !filter.UsePreExistingCancerNo) return true;
        // When parsing fails, age stays 0, so a missing or non-numeric age passes only if AgeFrom
        // is 0 or less.
        int.TryParse(c.OriginalXmlData.Diagnose.Alter, out var age);
        if (age < filter.AgeFrom || age > filter.AgeTo) return true;
        // With this option off, the documentation status does not affect the result.
        if (filter.OnlyDocumentationDone && !c.IsDocumentationDone) return true;

        return false;
    }

    /// <summary>
    /// Returns null for a null or empty string and otherwise parses the value as a 16-bit integer.
    /// Text that is not a number makes Convert.ToInt16 throw a FormatException.
    /// </summary>
    private static int? ConvertToInt(string value)
        => string.IsNullOrEmpty(value) ? null : Convert.ToInt16(value);
}
