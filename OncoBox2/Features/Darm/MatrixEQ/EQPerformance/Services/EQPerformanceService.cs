/*
 * Filters the data service's cases by the view model's filter settings, counts matching cases and
 * distinct patients, and builds three year-by-year tables: colon, rectum and all filtered cases.
 * UpdateViewModel runs ShouldSkipCase on each case, then calls BuildMatrixEQDatasource once per
 * table. Each table holds seven year rows with per-category counts and the case lists behind them,
 * then a blank row, then a row with the average follow-up rate. The average comes from
 * ComputeFollowUpQuote, AddRelevanteFollowUpsToFollowUpListe and GetFollowUpQuoteAverage. The only
 * shared state is the injected DataService, which is only read here.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.Util;
using OncoBox2.Features.Darm._Shared.Services;
using OncoBox2.Features.Darm.MatrixEQ.EQPerformance.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using OncoBox2.Features._Shared.MatrixEQ;

namespace OncoBox2.Features.Darm.MatrixEQ.EQPerformance.Services
{
    /// <summary>
    /// Zentralisiert die Logik der EQ-Matrix-Auswertung, sodass sowohl das MainForm
    /// als auch der PDF-Ausdruck darauf zurückgreifen können.
    /// </summary>
    public class EQPerformanceService
    {
        /// <summary>
        /// Supplies the case list, the indicator year that anchors the table's years, and the
        /// center info used for each row's relevant follow-up years.
        /// </summary>
        private readonly DataService _dataService;

        public EQPerformanceService(DataService dataService)
        {
            _dataService = dataService;
        }

        /// <summary>
        /// Berechnet alle für das MatrixEQ-Tab und PDF-Ausdruck relevanten Verteilungen.
        /// Verwendet das FilterSettings-Objekt des übergebenen ViewModels.
        /// Speichert die Ergebnisse in model.MatrixDataKolon, model.MatrixDataRektum und model.MatrixDataGesamt.
        /// </summary>
        public void UpdateViewModel(Models.ViewModel model)
        {
            // TotalCases counts every case before filtering. The two matching counters are reset
            // first, so calling this again on the same model does not add to old totals.
            model.TotalCases = _dataService.Cases.Count;
            model.MatchingCases = 0;
            model.MatchingPatients = 0;

            // Tracks patient IDs already seen, so a patient with several matching cases counts
            // once. Example: three matching cases with two distinct IDs give MatchingCases 3 and
            // MatchingPatients 2.
            HashSet<string> uniquePatientIDs = new HashSet<string>();

            // Zeitraum: (model.Filter.FromDate 00:00) bis (model.Filter.ToDate 23:59)
            DateTime startDate = model.Filter.FromDate.BeginOfDay();
            DateTime endDate = model.Filter.ToDate.EndOfDay();

            // Ermittle die Filtersettings (Useflags, Alter etc.)
            FilterSettings filter = model.Filter;

            // Filterung auf Filtersettings anwenden -> gefilterte Fälle in filteredCases einsammeln:
            List<CaseOverview> filteredCases = [];
            // The skip check runs before any counting, so rejected cases affect neither counter
            // nor any table.
            foreach (CaseOverview c in _dataService.Cases)
            {
                if (ShouldSkipCase(c, startDate, endDate, filter))
                {
                    continue;
                }

                model.MatchingCases++;

                if (!uniquePatientIDs.Contains(c.PatientId))
                {
                    uniquePatientIDs.Add(c.PatientId);
                    model.MatchingPatients++;
                }

                filteredCases.Add(c);
            }

            // Datentabellen für einzelne Zeilen erstellen aus den gefilterten Fällen und ins ViewModel übergeben:
            model.MatrixDataKolon = BuildMatrixEQDatasource([.. filteredCases.Where(c => c.IsKolon)]);
            model.MatrixDataRektum = BuildMatrixEQDatasource([.. filteredCases.Where(c => c.IsRektum)]);
            model.MatrixDataGesamt = BuildMatrixEQDatasource(filteredCases);
        }

        /// <summary>
        /// Baut die BindingList der EQRows auf Basis der gefilterten MatrixEQ-Flags auf.
        /// </summary>
        private BindingList<EQRow> BuildMatrixEQDatasource(List<CaseOverview> matchedCases)
        {
            // Rows cover the seven years from IndicatorYear - 6 up to IndicatorYear. Example: 2024
            // gives 2018 to 2024, and with the blank and average rows the table has nine rows.
            int aEndYear = _dataService.IndicatorYear;
            List<EQRow> data = [];
            List<decimal> followUPsList = [];

            for (int year = aEndYear - 6; year <= aEndYear; year++)
            {
                EQRow row = new EQRow
                {
                    FollowUpStichtagsbetrachtung = "---",
                    RelevanteNachsorgejahr = RelevantMatrixYears.SetRelevanteNachsorgejahre(year, _dataService.CenterInfo.FirstRegistration)
                };
                // The += appends the year's text to the field's current value instead of replacing
                // it.
                row.FalldatumIn += year.ToString();

                // Anzahl (+ Datenreferenzen abspeichern):
                List<CaseOverview> curEQMatrixLineList = matchedCases.Where(c => c.CaseDate.HasValue && c.CaseDate.Value.Year == year).ToList();
                // Each category follows the same pattern: add the count to the row field, then
                // store the matching cases in MatrixData under a key equal to the field name. The
                // shown count and the case list therefore come from the same predicate.
                row.Gesamt += curEQMatrixLineList.Count(c => c.MatrixEQ.IsGesamt);
                row.MatrixData["Gesamt"] = curEQMatrixLineList.Where(c => c.MatrixEQ.IsGesamt).ToList();
                row.PrimaerfaelleGesamt += curEQMatrixLineList.Count(c => c.MatrixEQ.IsPrimaerfaelleGesamt);
                row.MatrixData["PrimaerfaelleGesamt"] = curEQMatrixLineList.Where(c => c.MatrixEQ.IsPrimaerfaelleGesamt).ToList();
                row.UICC_I += curEQMatrixLineList.Count(c => c.MatrixEQ.IsUICC_I);
                row.MatrixData["UICC_I"] = curEQMatrixLineList.Where(c => c.MatrixEQ.IsUICC_I).ToList();
                row.UICC_II += curEQMatrixLineList.Count(c => c.MatrixEQ.IsUICC_II);
                row.MatrixData["UICC_II"] = curEQMatrixLineList.Where(c => c.MatrixEQ.IsUICC_II).ToList();
                row.UICC_III += curEQMatrixLineList.Count(c => c.MatrixEQ.IsUICC_III);
                row.MatrixData["UICC_III"] = curEQMatrixLineList.Where(c => c.MatrixEQ.IsUICC_III).ToList();
                row.UICC_IV += curEQMatrixLineList.Count(c => c.MatrixEQ.IsUICC_IV);
                row.MatrixData["UICC_IV"] = curEQMatrixLineList.Where(c => c.MatrixEQ.IsUICC_IV).ToList();
                row.NichtZuzuordnen += curEQMatrixLineList.Count(c => c.MatrixEQ.IsUICC_Other);
                row.MatrixData["NichtZuzuordnen"] = curEQMatrixLineList.Where(c => c.MatrixEQ.IsUICC_Other).ToList();
                row.NichtPrimaerfaelleGesamt += curEQMatrixLineList.Count(c => c.MatrixEQ.IsNichtPrimaerfaelleGesamt);
                row.MatrixData["NichtPrimaerfaelleGesamt"] = curEQMatrixLineList.Where(c => c.MatrixEQ.IsNichtPrimaerfaelleGesamt).ToList();
                // For 2024 this means the follow-up columns are filled only for 2018 to 2022. The
                // two skipped rows keep their default follow-up fields, get no follow-up
                // MatrixData keys, and add nothing to the average.
                if (year != aEndYear && year != aEndYear - 1) // Im aktuellen Jahr und im Jahr davor besteht noch die Möglichkeit zum Follow-up, -> daher brauchen noch keine Followup-Auswertungen zu erfolgen.
                {
                    row.GrundgesamtheitFollowUp += curEQMatrixLineList.Count(c => c.MatrixEQ.IsGrundgesamtheitFollowUp);
                    row.MatrixData["GrundgesamtheitFollowUp"] = curEQMatrixLineList.Where(c => c.MatrixEQ.IsGrundgesamtheitFollowUp).ToList();
                    row.FollowUpKlinischesRegisterPassiv += curEQMatrixLineList.Count(c => c.MatrixEQ.IsFollowUpKlinischesRegisterPassiv);
                    row.MatrixData["FollowUpKlinischesRegisterPassiv"] = curEQMatrixLineList.Where(c => c.MatrixEQ.IsFollowUpKlinischesRegisterPassiv).ToList();
                    row.FollowUpKlinischesRegisterAktiv += curEQMatrixLineList.Count(c => c.MatrixEQ.IsFollowUpKlinischesRegisterAktiv);
                    row.MatrixData["FollowUpKlinischesRegisterAktiv"] = curEQMatrixLineList.Where(c => c.MatrixEQ.IsFollowUpKlinischesRegisterAktiv).ToList();
                    row.FollowUpZentrumOderUnbekannt += curEQMatrixLineList.Count(c => c.MatrixEQ.IsFollowUpZentrumOderUnbekannt);
                    row.MatrixData["FollowUpZentrumOderUnbekannt"] = curEQMatrixLineList.Where(c => c.MatrixEQ.IsFollowUpZentrumOderUnbekannt).ToList();
                    row.KeineRueckmeldung += curEQMatrixLineList.Count(c => c.MatrixEQ.IsKeineRueckmeldung);
                    row.MatrixData["KeineRueckmeldung"] = curEQMatrixLineList.Where(c => c.MatrixEQ.IsKeineRueckmeldung).ToList();

                    // FollowUp-Quote:
                    row.FollowUpQuote = ComputeFollowUpQuote(row.FollowUpKlinischesRegisterPassiv, row.FollowUpKlinischesRegisterAktiv, row.FollowUpZentrumOderUnbekannt, row.GrundgesamtheitFollowUp);
                    row.FollowUpQuoteProzent = FormatFollowUpQuote(row.FollowUpQuote);
                    // Only the quotes of IndicatorYear - 4 to IndicatorYear - 2 are collected. The
                    // two oldest rows show a quote but do not enter the average.
                    AddRelevanteFollowUpsToFollowUpListe(followUPsList, year, aEndYear, row.FollowUpQuote);

                    row.FaelleGesamtMitFollowUp += curEQMatrixLineList.Count(c => c.MatrixEQ.IsFaelleGesamtMitFollowUp);
                    row.MatrixData["FaelleGesamtMitFollowUp"] = curEQMatrixLineList.Where(c => c.MatrixEQ.IsFaelleGesamtMitFollowUp).ToList();
                    row.DavonPostthTumorfrei += curEQMatrixLineList.Count(c => c.MatrixEQ.IsDavonPostthTumorfrei);
                    row.MatrixData["DavonPostthTumorfrei"] = curEQMatrixLineList.Where(c => c.MatrixEQ.IsDavonPostthTumorfrei).ToList();
                    row.DavonPostthNichtTumorfrei += curEQMatrixLineList.Count(c => c.MatrixEQ.IsDavonPostthNichtTumorfrei);
                    row.MatrixData["DavonPostthNichtTumorfrei"] = curEQMatrixLineList.Where(c => c.MatrixEQ.IsDavonPostthNichtTumorfrei).ToList();
                    row.MitProgression += curEQMatrixLineList.Count(c => c.MatrixEQ.IsMitProgression);
                    row.MatrixData["MitProgression"] = curEQMatrixLineList.Where(c => c.MatrixEQ.IsMitProgression).ToList();
                    row.MindestensEinEreignisXAA += curEQMatrixLineList.Count(c => c.MatrixEQ.IsMindestensEinEreignisXAA);
                    row.MatrixData["MindestensEinEreignisXAA"] = curEQMatrixLineList.Where(c => c.MatrixEQ.IsMindestensEinEreignisXAA).ToList();
                    row.Lokalrezidiv += curEQMatrixLineList.Count(c => c.MatrixEQ.IsLokalrezidiv);
                    row.MatrixData["Lokalrezidiv"] = curEQMatrixLineList.Where(c => c.MatrixEQ.IsLokalrezidiv).ToList();
                    row.Lymphknotenrezidiv += curEQMatrixLineList.Count(c => c.MatrixEQ.IsLymphknotenrezidiv);
                    row.MatrixData["Lymphknotenrezidiv"] = curEQMatrixLineList.Where(c => c.MatrixEQ.IsLymphknotenrezidiv).ToList();
                    row.NeueFernmetastasen += curEQMatrixLineList.Count(c => c.MatrixEQ.IsNeueFernmetastasen);
                    row.MatrixData["NeueFernmetastasen"] = curEQMatrixLineList.Where(c => c.MatrixEQ.IsNeueFernmetastasen).ToList();
                    row.Zweittumor += curEQMatrixLineList.Count(c => c.MatrixEQ.IsZweittumor);
                    row.MatrixData["Zweittumor"] = curEQMatrixLineList.Where(c => c.MatrixEQ.IsZweittumor).ToList();
                    row.VerstorbenMitEreignis += curEQMatrixLineList.Count(c => c.MatrixEQ.IsVerstorbenMitEreignis);
                    row.MatrixData["VerstorbenMitEreignis"] = curEQMatrixLineList.Where(c => c.MatrixEQ.IsVerstorbenMitEreignis).ToList();
                    row.VerstorbenOhneEreignis += curEQMatrixLineList.Count(c => c.MatrixEQ.IsVerstorbenOhneEreignis);
                    row.MatrixData["VerstorbenOhneEreignis"] = curEQMatrixLineList.Where(c => c.MatrixEQ.IsVerstorbenOhneEreignis).ToList();
                }

                data.Add(row);
            }

            // Leere Zeile nach den Jahreszeilen anhängen:
            EQRow emptyRow = new EQRow();
            // The table always ends with the year rows, this blank row, and then the average row,
            // in that order.
            data.Add(emptyRow);

            // FollowUp-Quote-Average als letzte Zeile anhängen:
            EQRow qualityMeasureRow = new EQRow();
            // A year whose follow-up population is zero contributes a quote of 0 rather than being
            // left out. Example: 80, 90 and 0 average to 56.67.
            qualityMeasureRow.FollowUpQuote = GetFollowUpQuoteAverage(followUPsList);
            qualityMeasureRow.FollowUpQuoteProzent = FormatFollowUpQuote(qualityMeasureRow.FollowUpQuote);
            data.Add(qualityMeasureRow);

            // BindingList raises list-change notifications, so the result can be bound directly to
            // a grid.
            return new BindingList<EQRow>(data);
        }

        /// <summary>
        /// Adds the quote only when the year is one of the three averaged years. Every other year
        /// is ignored, so the list never holds more than three entries.
        /// </summary>
        private static void AddRelevanteFollowUpsToFollowUpListe(List<decimal> followUPsList, int aYear, int aEndYear, decimal FollowUpQuote)
        {
            int currentYear = aEndYear;
            if (aYear == currentYear - 4 || aYear == currentYear - 3 || aYear == currentYear - 2)
            {
                followUPsList.Add(FollowUpQuote);
            }
        }

        public static string FormatFollowUpQuote(decimal fUpQuote)
        {
            // "N2" formats with the current culture: two decimals and group separators. Example:
            // 80 becomes "80.00%" under an English culture and "80,00%" under a German one.
            return fUpQuote.ToString("N2") + "%";
        }

        /// <summary>
        /// The counts arrive as text and are parsed with Convert.ToDecimal under the current
        /// culture. A null string reads as 0, and non-numeric text throws FormatException. The
        /// result is 100 × (M + N + O) / L.
        /// </summary>
        public static decimal ComputeFollowUpQuote(string M, string N, string O, string L)
        {
            decimal FollowUpQuote = 0;
            // A zero population returns 0 instead of dividing by zero.
            if (Convert.ToDecimal(L) != 0)
            {
                FollowUpQuote = (100 * (Convert.ToDecimal(M) + Convert.ToDecimal(N) + Convert.ToDecimal(O))) / Convert.ToDecimal(L);
            }
            return FollowUpQuote;
        }

        /// <summary>
        /// Plain arithmetic mean of the collected quotes. An empty list returns 0 rather than
        /// dividing by zero.
        /// </summary>
        private decimal GetFollowUpQuoteAverage(List<decimal> followUPsList)
        {
            decimal Sum = 0;
            decimal ergebnis = 0;
            if (followUPsList.Count > 0)
            {
                foreach (decimal item in followUPsList)
                {
                    Sum += item;
                }
                ergebnis = Sum / followUPsList.Count;
            }

            return ergebnis;
        }

        // Beschreibung für eine EQ-Matrix:
        // Einsetzbare Filter auf Datengrundlage:
        // 	-> Einbeziehung von Primärfällen
        // 	-> Einbeziehung Nicht Primärfälle
        // 	-> Hervorgehobene UICC-Kategorien: 	UICCI, UICCII, UICCIII, UICCIV, nicht zuzuordnen
        // 	-> Falldatum im Zeitraum (Falldatum von-bis)
        // 	-> Vorerkrankungen (Krebsvorerkrankung ja/nein)
        // 	-> Alter (von-bis)
        // 	-> Nur Fälle mit Status „Dokumentiert“ (ja/nein)
        /// <summary>
        /// Prüft anhand des FilterSettings-Objekts, ob dieser Fall angezeigt werden soll oder nicht.
        /// </summary>
        public static bool ShouldSkipCase(CaseOverview c, DateTime startDate, DateTime endDate, FilterSettings filter)
        {
            // Checks run in sequence and the first failing one returns true (skip). Only a case
            // passing all of them returns false. Unusable cases are rejected before anything else
            // is read from them.
            if (c.IsNotUsable)
            {
                return true;
            }

            // The case date comes from CaseDateUtil, and a case without a date is always skipped.
            DateTime? caseDate = CaseDateUtil.GetCaseDate(c);

            if (!caseDate.HasValue)
            {
                return true;
            }

            // Both bounds are inclusive. The caller passes the start of FromDate and the end of
            // ToDate, so cases on either boundary day are kept.
            if (caseDate.HasValue && caseDate.Value < startDate)
            {
                return true;
            }

            if (caseDate.HasValue && caseDate.Value > endDate)
            {
                return true;
            }

            // A case carrying neither the primary nor the non-primary flag triggers neither of
            // these checks and passes them.
            if (c.IsPrimaryCase && !filter.UsePrimaryCase)
            {
                return true;
            }

            if (c.IsNonPrimaryCase && !filter.UseNonPrimaryCase)
            {
                return true;
            }

            // Each UICC flag is checked on its own. A case with no UICC flag set passes all five
            // checks whatever the filter says.
            if (c.MatrixEQ.IsUICC_I && !filter.UseUICC_I)
            {
                return true;
            }

            if (c.MatrixEQ.IsUICC_II && !filter.UseUICC_II)
            {
                return true;
            }

            if (c.MatrixEQ.IsUICC_III && !filter.UseUICC_III)
            {
                return true;
            }

            if (c.MatrixEQ.IsUICC_IV && !filter.UseUICC_IV)
            {
                return true;
            }

            if (c.MatrixEQ.IsUICC_Other && !filter.UseUICC_Other)
            {
                return true;
            }

            // Only the exact value "J" counts as a previous cancer. Any other value, including
            // null or empty, falls under the "no" setting below.
            if (c.OriginalXmlData.Anamnese.Krebsvorerkrankungen == "J" && !filter.UsePreExistingCancerYes)
            {
                return true;
            }

            if (c.OriginalXmlData.Anamnese.Krebsvorerkrankungen != "J" && !filter.UsePreExistingCancerNo)
            {
                return true;
            }

            // Falls Alter nicht zwischen AgeFrom und AgeTo ist -> Fall nicht berücksichtigen:
            int.TryParse(c.OriginalXmlData.Diagnose.Alter, out int alter);
            if (alter < filter.AgeFrom || alter > filter.AgeTo)
            {
                return true;
            }

            // The documentation status is checked only when OnlyDocumentationDone is set.
            // Otherwise documented and undocumented cases both pass.
            if (filter.OnlyDocumentationDone && !c.IsDocumentationDone)
            {
                return true;
            }

            // An diesem Punkt wurde noch nicht true zurückgegeben, also soll der Fall aufgenommen werden:
            return false;
        }
    }
}
