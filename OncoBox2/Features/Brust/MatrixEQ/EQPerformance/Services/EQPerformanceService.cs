/*
 * Filters the cases held by the data service against the view model's filter settings, counts the
 * matching cases and the distinct patients, and builds the rows of the EQ matrix grid.
 * UpdateViewModel runs each case through ShouldSkipCase, collects the survivors and hands them to
 * BuildMatrixEQDatasource. That method counts flagged cases per case year for the seven years
 * ending at IndicatorYear and keeps the counted cases per column in MatrixData. Follow-up columns
 * and the follow-up quota are filled only for the older years, and three of those yearly quotas
 * are averaged into a closing row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services;
using OncoBox2.Features.Brust._Shared.Services.Util;
using OncoBox2.Features.Brust.MatrixEQ.EQPerformance.Models;

namespace OncoBox2.Features.Brust.MatrixEQ.EQPerformance.Services;

public class EQPerformanceService
{
    /// <summary>
    /// Supplies Cases and IndicatorYear; both are read afresh on every UpdateViewModel call, so
    /// results always reflect the current data.
    /// </summary>
    private readonly DataService _dataService;

    public EQPerformanceService(DataService dataService)
    {
        _dataService = dataService;
    }

    /// <summary>
    /// TotalCases counts every loaded case, unusable ones included, while the two matching counters
    /// are reset first so repeated calls do not accumulate.
    /// </summary>
    public void UpdateViewModel(ViewModel model)
    {
        model.TotalCases = _dataService.Cases.Count;
        model.MatchingCases = 0;
        model.MatchingPatients = 0;

        // zählen der bei den aktuellen Filtereinstellungen verfügbaren Patienten/Fälle
        var patientIdSet = new HashSet<string>();
        // Widening to whole days makes both boundary dates inclusive for any time of day.
        var startDate = model.Filter.FromDate.BeginOfDay();
        var endDate = model.Filter.ToDate.EndOfDay();
        var filter = model.Filter;
        var matchedCases = new List<CaseOverview>();
        foreach (var c in _dataService.Cases)
        {
            if (ShouldSkipCase(c, startDate, endDate, filter))
                continue;
            model.MatchingCases++;
            // A patient with three matching cases adds three to MatchingCases but only one to
            // MatchingPatients.
            if (!patientIdSet.Contains(c.PatientId))
            {
                patientIdSet.Add(c.PatientId);
                model.MatchingPatients++;
            }

            matchedCases.Add(c);
        }

        model.MatrixBindingList = BuildMatrixEQDatasource(matchedCases);
    }

    /// <summary>
    /// Produces nine rows: seven year rows from oldest to newest, an empty row, then the average
    /// row. Each column field gets the count text appended with +=, and MatrixData stores the cases
    /// behind that count under the column's name.
    /// </summary>
    private BindingList<EQRow> BuildMatrixEQDatasource(List<CaseOverview> matchedCases)
    {
        var list = new List<EQRow>();
        var followUPsList = new List<decimal>();
        var endYear = _dataService.IndicatorYear;
        // With IndicatorYear 2023 the loop covers 2017 through 2023.
        for (var year = endYear - 6; (year <= endYear); year++)
        {
            var row = new EQRow();
            row.FollowUpStichtagsbetrachtung = "---";
            row.FalldatumIn += year.ToString();
            // Groups by the CaseDate property; a matched case whose CaseDate is null appears in no
            // year row. The query is deferred, so each Count and Where below enumerates
            // matchedCases again.
            var yearCases = matchedCases.Where(c => c.CaseDate.HasValue && (c.CaseDate.Value.Year == year));
            row.Gesamt += yearCases.Count(c => c.MatrixEQ.IsGesamt).ToString();
            row.MatrixData["Gesamt"] = yearCases.Where(c => c.MatrixEQ.IsGesamt).ToList();
            row.PrimaerfaelleGesamt += yearCases.Count(c => c.MatrixEQ.IsPrimaerfaelleGesamt).ToString();
            row.MatrixData["PrimaerfaelleGesamt"] = yearCases.Where(c => c.MatrixEQ.IsPrimaerfaelleGesamt).ToList();
            row.UICC_I += yearCases.Count(c => c.MatrixEQ.IsUICC_I).ToString();
            row.MatrixData["UICC_I"] = yearCases.Where(c => c.MatrixEQ.IsUICC_I).ToList();
            row.UICC_II += yearCases.Count(c => c.MatrixEQ.IsUICC_II).ToString();
            row.MatrixData["UICC_II"] = yearCases.Where(c => c.MatrixEQ.IsUICC_II).ToList();
            row.UICC_III += yearCases.Count(c => c.MatrixEQ.IsUICC_III).ToString();
            row.MatrixData["UICC_III"] = yearCases.Where(c => c.MatrixEQ.IsUICC_III).ToList();
            row.UICC_IV += yearCases.Count(c => c.MatrixEQ.IsUICC_IV).ToString();
            row.MatrixData["UICC_IV"] = yearCases.Where(c => c.MatrixEQ.IsUICC_IV).ToList();
            row.NichtZuzuordnen += yearCases.Count(c => c.MatrixEQ.IsUICC_Other).ToString();
            row.MatrixData["NichtZuzuordnen"] = yearCases.Where(c => c.MatrixEQ.IsUICC_Other).ToList();
            row.NichtPrimaerfaelleGesamt += yearCases.Count(c => c.MatrixEQ.IsNichtPrimaerfaelleGesamt).ToString();
            row.MatrixData["NichtPrimaerfaelleGesamt"] = yearCases.Where(c => c.MatrixEQ.IsNichtPrimaerfaelleGesamt).ToList();

            // With end year 2023, only 2017 to 2021 receive follow-up columns; 2022 and 2023 keep
            // the row's defaults for them.
            if (year != endYear && year != endYear - 1)
            {
                row.GrundgesamtheitFollowUp += yearCases.Count(c => c.MatrixEQ.IsGrundgesamtheitFollowUp).ToString();
                row.MatrixData["GrundgesamtheitFollowUp"] = yearCases.Where(c => c.MatrixEQ.IsGrundgesamtheitFollowUp)
                    .ToList();
                row.FollowUpKlinischesRegisterPassiv += yearCases.Count(c => c.MatrixEQ.IsFollowUpKlinischesRegisterPassiv).ToString();
                row.MatrixData["FollowUpKlinischesRegisterPassiv"] =
                    yearCases.Where(c => c.MatrixEQ.IsFollowUpKlinischesRegisterPassiv).ToList();
                row.FollowUpKlinischesRegisterAktiv += yearCases.Count(c => c.MatrixEQ.IsFollowUpKlinischesRegisterAktiv).ToString();
                row.MatrixData["FollowUpKlinischesRegisterAktiv"] = yearCases
                    .Where(c => c.MatrixEQ.IsFollowUpKlinischesRegisterAktiv).ToList();
                row.FollowUpZentrumOderUnbekannt += yearCases.Count(c => c.MatrixEQ.IsFollowUpZentrumOderUnbekannt).ToString();
                row.MatrixData["FollowUpZentrumOderUnbekannt"] = yearCases
                    .Where(c => c.MatrixEQ.IsFollowUpZentrumOderUnbekannt).ToList();
                row.KeineRueckmeldung += yearCases.Count(c => c.MatrixEQ.IsKeineRueckmeldung).ToString();
                row.MatrixData["KeineRueckmeldung"] = yearCases.Where(c => c.MatrixEQ.IsKeineRueckmeldung).ToList();

                // The quota is computed from the text fields just filled in, so
                // ComputeFollowUpQuote parses the counts back from strings.
                var FollowUpQuote = ComputeFollowUpQuote(row.FollowUpKlinischesRegisterPassiv,
                    row.FollowUpKlinischesRegisterAktiv,
                    row.FollowUpZentrumOderUnbekannt, row.GrundgesamtheitFollowUp);
                row.FollowUpQuote = FollowUpQuote;
                row.FollowUpQuoteProzent = FormatFollowUpQuote(FollowUpQuote);

                // Only some of these years feed the average shown in the last row.
                AddRelevanteFollowUpsToFollowUpListe(followUPsList, year, endYear, FollowUpQuote);

                row.FaelleGesamtMitFollowUp += yearCases.Count(c => c.MatrixEQ.IsFaelleGesamtMitFollowUp).ToString();
                row.MatrixData["FaelleGesamtMitFollowUp"] = yearCases.Where(c => c.MatrixEQ.IsFaelleGesamtMitFollowUp)
                    .ToList();
                row.DavonPostthTumorfrei += yearCases.Count(c => c.MatrixEQ.IsDavonPostthTumorfrei).ToString();
                row.MatrixData["DavonPostthTumorfrei"] =
                    yearCases.Where(c => c.MatrixEQ.IsDavonPostthTumorfrei).ToList();
                row.DavonPostthNichtTumorfrei += yearCases.Count(c => c.MatrixEQ.IsDavonPostthNichtTumorfrei)
                    .ToString();
                row.MatrixData["DavonPostthNichtTumorfrei"] =
                    yearCases.Where(c => c.MatrixEQ.IsDavonPostthNichtTumorfrei).ToList();
                row.MitProgression += yearCases.Count(c => c.MatrixEQ.IsMitProgression).ToString();
                row.MatrixData["MitProgression"] = yearCases.Where(c => c.MatrixEQ.IsMitProgression).ToList();
                row.MindestensEinEreignisXAA += yearCases.Count(c => c.MatrixEQ.IsMindestensEinEreignisXAA).ToString();
                row.MatrixData["MindestensEinEreignisXAA"] =
                    yearCases.Where(c => c.MatrixEQ.IsMindestensEinEreignisXAA).ToList();
                row.Lokalrezidiv += yearCases.Count(c => c.MatrixEQ.IsLokalrezidiv).ToString();
                row.MatrixData["Lokalrezidiv"] = yearCases.Where(c => c.MatrixEQ.IsLokalrezidiv).ToList();
                row.Lymphknotenrezidiv += yearCases.Count(c => c.MatrixEQ.IsLymphknotenrezidiv).ToString();
                row.MatrixData["Lymphknotenrezidiv"] = yearCases.Where(c => c.MatrixEQ.IsLymphknotenrezidiv).ToList();
                row.NeueFernmetastasen += yearCases.Count(c => c.MatrixEQ.IsNeueFernmetastasen).ToString();
                row.MatrixData["NeueFernmetastasen"] = yearCases.Where(c => c.MatrixEQ.IsNeueFernmetastasen).ToList();
                row.Zweittumor += yearCases.Count(c => c.MatrixEQ.IsZweittumor).ToString();
                row.MatrixData["Zweittumor"] = yearCases.Where(c => c.MatrixEQ.IsZweittumor).ToList();
                row.VerstorbenMitEreignis += yearCases.Count(c => c.MatrixEQ.IsVerstorbenMitEreignis).ToString();
                row.MatrixData["VerstorbenMitEreignis"] =
                    yearCases.Where(c => c.MatrixEQ.IsVerstorbenMitEreignis).ToList();
                row.VerstorbenOhneEreignis += yearCases.Count(c => c.MatrixEQ.IsVerstorbenOhneEreignis).ToString();
                row.MatrixData["VerstorbenOhneEreignis"] =
                    yearCases.Where(c => c.MatrixEQ.IsVerstorbenOhneEreignis).ToList();
            }

            list.Add(row);
        }

        // Separates the year rows from the average row in the grid.
        var emptyRow = new EQRow();
        list.Add(emptyRow);

        var averageRow = new EQRow();
        averageRow.FollowUpQuoteProzent = GetFollowUpQuoteAverage(followUPsList);
        list.Add(averageRow);

        return new BindingList<EQRow>(list);
    }

    /// <summary>
    /// With end year 2023 the quotas of 2019, 2020 and 2021 are added; the caller only reaches here
    /// for years up to end year minus two, so all three years are ones with a computed quota.
    /// </summary>
    private static void AddRelevanteFollowUpsToFollowUpListe(List<decimal> followUPsList, int aYear,
        int aEndYear, decimal FollowUpQuote)
    {
        var endYear = aEndYear;
        if ((aYear == endYear - 4) || (aYear == endYear - 3) || aYear == endYear - 2)
            followUPsList.Add(FollowUpQuote);
    }

    /// <summary>
    /// N2 follows the current culture, so 12.5 becomes "12.50%" under en-US and "12,50%" under
    /// de-DE.
    /// </summary>
    public static string FormatFollowUpQuote(decimal fUpQuote)
    {
        return fUpQuote.ToString("N2") + "%";
    }

    /// <summary>
    /// Returns the share of M, N and O in L as a percentage: M=3, N=5, O=2, L=20 gives 100*10/20 =
    /// 50. A zero L yields 0 instead of dividing; the strings are parsed with the current culture,
    /// so text that is not a number throws.
    /// </summary>
    public static decimal ComputeFollowUpQuote(string M, string N, string O, string L)
    {
        decimal result;
        result = 0;
        if (Convert.ToDecimal(L) != 0)
            result = 100 * (Convert.ToDecimal(M) + Convert.ToDecimal(N) + Convert.ToDecimal(O)) /
                     Convert.ToDecimal(L);
        return result;
    }

    /// <summary>
    /// Takes the plain mean of the yearly quotas, not a ratio pooled over all cases: 40, 50 and 60
    /// give "50.00%". An empty list yields the formatted zero.
    /// </summary>
    private string GetFollowUpQuoteAverage(List<decimal> followUPsList)
    {
        decimal sumOfFollowUpQuotes;
        sumOfFollowUpQuotes = 0;
        decimal avgFollowUPQuote;
        avgFollowUPQuote = 0;
        if (followUPsList.Count > 0)
        {
            foreach (var i in followUPsList)
                sumOfFollowUpQuotes += i;
            avgFollowUPQuote = sumOfFollowUpQuotes / followUPsList.Count;
        }

        return FormatFollowUpQuote(avgFollowUPQuote);
    }

    /// <summary>
    /// Returns true at the first rule that excludes the case, checked in order: unusable, case
    /// date, primary or non-primary type, UICC stage, prior cancer, age, documentation status.
    /// </summary>
    public static bool ShouldSkipCase(CaseOverview c, DateTime startDate, DateTime endDate, FilterSettings filter)
    {
        if (c.IsNotUsable)
            return true;

        var caseDate = CaseDateUtil.GetCaseDate(c);
        if (caseDate == null)
            return true;
        // Both date bounds are inclusive; only dates strictly outside the range are skipped.
        if ((caseDate != null) && (caseDate < startDate))
            return true;
        if ((caseDate != null) && (caseDate > endDate))
            return true;

        // A case with neither primary flag set passes both of these checks.
        if (c.IsPrimaryCase && !filter.UsePrimaryCase)
            return true;

        if (c.IsNonPrimaryCase && !filter.UseNonPrimaryCase)
            return true;

        // A case flagged for several stages is skipped if any one of those stages is deselected.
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
        // Any value other than "J", including an empty or null one, is treated as no prior cancer.
        if ((c.OriginalXmlData.Anamnese.Krebsvorerkrankungen == "J") &&
            !filter.UsePreExistingCancerYes)
            return true;
        if ((c.OriginalXmlData.Anamnese.Krebsvorerkrankungen != "J") &&
            !filter.UsePreExistingCancerNo)
            return true;
        int pAge;
        // When parsing fails pAge stays 0, so a case with an unreadable age passes only if AgeFrom
        // is 0 or below.
        Int32.TryParse(c.OriginalXmlData.Diagnose.Alter, out pAge);
        if ((pAge < filter.AgeFrom) || (pAge > filter.AgeTo))
            return true;

        // Documentation status matters only when the filter option is switched on.
        if (filter.OnlyDocumentationDone && !c.IsDocumentationDone)
            return true;
        return false;
    }
}
