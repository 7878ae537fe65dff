/*
 * Filters the cases held by a DataService against the user's filter settings and turns the kept
 * cases into a year-by-year matrix of counts for a grid. UpdateViewModel runs each case through
 * ShouldSkipCase, tallies matching cases and distinct patients on the model, then hands the kept
 * cases to BuildMatrixEQDatasource. That method makes one row per year for the seven years ending
 * at the indicator year. Each row holds a count per column as text, plus, in MatrixData, the list
 * of cases behind that count. The follow-up quota is computed from the row's already-filled text
 * columns by ComputeFollowUpQuote and formatted by FormatFollowUpQuote.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services;
using OncoBox2.Features.Lunge._Shared.Services.Util;
using OncoBox2.Features.Lunge.MatrixEQ.EQPerformance.Models;
using System.ComponentModel;
using OncoBox2.Features._Shared.MatrixEQ;

namespace OncoBox2.Features.Lunge.MatrixEQ.EQPerformance.Services;

/// <summary>
/// Keeps no state besides the injected DataService; every result is written onto the ViewModel
/// passed in, so repeated calls rebuild from the current case list.
/// </summary>
public class EQPerformanceService
{
    /// <summary>
    /// Supplies the case list, the indicator year and the center info; it is read on every update
    /// and never replaced after construction.
    /// </summary>
    private readonly DataService _dataService;

    public EQPerformanceService(DataService dataService)
    {
        _dataService = dataService;
    }

    /// <summary>
    /// Updated the ViewModel with various filtering and datasource creation
    /// </summary>
    public void UpdateViewModel(ViewModel model)
    {
        // TotalCases counts every loaded case, unusable ones included. The two matching counters
        // are reset here and rebuilt by the loop, so calling UpdateViewModel again does not
        // accumulate.
        model.TotalCases = _dataService.Cases.Count;
        model.MatchingCases = 0;
        model.MatchingPatients = 0;

        // Remembers patients already counted, so a patient with several matching cases adds one to
        // MatchingPatients; three kept cases for two patient IDs give MatchingCases 3 and
        // MatchingPatients 2.
        var matchedPatientIds = new HashSet<string>();
        var startDate = model.Filter.FromDate.BeginOfDay();
        var endDate = model.Filter.ToDate.EndOfDay();
        var filter = model.Filter;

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

        // The grid source is rebuilt from the kept cases on every call and replaces the previous
        // BindingList.
        model.MatrixBindingList = BuildMatrixEQDatasource(matchedCases);
    }

    /// <summary>
    /// Builds the BindingList for the matrix grid using real matched cases grouped by year per JSON requirements.
    /// </summary>
    private BindingList<EQRow> BuildMatrixEQDatasource(List<CaseOverview> matchedCases)
    {
        var indicatorYear = _dataService.IndicatorYear;
        var datasource = new List<EQRow>();

        // Produces seven rows, oldest first: with IndicatorYear 2024 the loop yields 2018 through
        // 2024 inclusive. Kept cases dated outside this window appear in no row, though they still
        // count in MatchingCases.
        for (int year = indicatorYear - 6; year <= indicatorYear; year++)
        {
            var eqRow = new EQRow();
            eqRow.FollowUpStichtagsbetrachtung = "---";
            eqRow.FalldatumIn = year.ToString();
            eqRow.RelevanteNachsorgejahr = RelevantMatrixYears.SetRelevanteNachsorgejahre(year, _dataService.CenterInfo.FirstRegistration);

            // Rows group by c.CaseDate, while ShouldSkipCase filters on CaseDateUtil.GetCaseDate,
            // so a kept case whose CaseDate is null lands in no row. The query is deferred, so
            // every Count and Where below re-scans matchedCases.
            var yearCases = matchedCases.Where(c =>
            {
                var d = c.CaseDate;
                if (d == null)
                    return false;

                return d.Value.Year == year;
            });

            // Each column counts the cases whose flag is set and appends that count, as text, to
            // the field's current value. The same cases are stored under the column name in
            // MatrixData. Flags are tested independently, so one case can appear in several
            // columns.
            eqRow.UICC_I += yearCases.Count(c => c.MatrixEQ.IsUICC_I).ToString();
            eqRow.MatrixData["UICC_I"] = yearCases.Where(c => c.MatrixEQ.IsUICC_I).ToList();

            eqRow.UICC_II += yearCases.Count(c => c.MatrixEQ.IsUICC_II).ToString();
            eqRow.MatrixData["UICC_II"] = yearCases.Where(c => c.MatrixEQ.IsUICC_II).ToList();

            eqRow.UICC_III += yearCases.Count(c => c.MatrixEQ.IsUICC_III).ToString();
            eqRow.MatrixData["UICC_III"] = yearCases.Where(c => c.MatrixEQ.IsUICC_III).ToList();

            eqRow.UICC_IV += yearCases.Count(c => c.MatrixEQ.IsUICC_IV).ToString();
            eqRow.MatrixData["UICC_IV"] = yearCases.Where(c => c.MatrixEQ.IsUICC_IV).ToList();

            eqRow.NichtZuzuordnen += yearCases.Count(c => c.MatrixEQ.IsUICC_Other).ToString();
            eqRow.MatrixData["NichtZuzuordnen"] = yearCases.Where(c => c.MatrixEQ.IsUICC_Other).ToList();

            eqRow.NichtPrimaerfaelleGesamt += yearCases.Count(c => c.MatrixEQ.IsNichtPrimaerfaelleGesamt).ToString();
            eqRow.MatrixData["NichtPrimaerfaelleGesamt"] = yearCases.Where(c => c.MatrixEQ.IsNichtPrimaerfaelleGesamt).ToList();

            eqRow.PrimaerfaelleGesamt += yearCases.Count(c => c.MatrixEQ.IsPrimaerfaelleGesamt).ToString();
            eqRow.MatrixData["PrimaerfaelleGesamt"] = yearCases.Where(c => c.MatrixEQ.IsPrimaerfaelleGesamt).ToList();

            eqRow.GrundgesamtheitFollowUp += yearCases.Count(c => c.MatrixEQ.IsGrundgesamtheitFollowUp).ToString();
            eqRow.MatrixData["GrundgesamtheitFollowUp"] = yearCases.Where(c => c.MatrixEQ.IsGrundgesamtheitFollowUp).ToList();

            eqRow.FollowUpKlinischesRegisterPassiv += yearCases.Count(c => c.MatrixEQ.IsFollowUpKlinischesRegisterPassiv).ToString();
            eqRow.MatrixData["FollowUpKlinischesRegisterPassiv"] = yearCases.Where(c => c.MatrixEQ.IsFollowUpKlinischesRegisterPassiv).ToList();

            eqRow.FollowUpKlinischesRegisterAktiv += yearCases.Count(c => c.MatrixEQ.IsFollowUpKlinischesRegisterAktiv).ToString();
            eqRow.MatrixData["FollowUpKlinischesRegisterAktiv"] = yearCases.Where(c => c.MatrixEQ.IsFollowUpKlinischesRegisterAktiv).ToList();

            eqRow.FollowUpZentrumOderUnbekannt += yearCases.Count(c => c.MatrixEQ.IsFollowUpZentrumOderUnbekannt).ToString();
            eqRow.MatrixData["FollowUpZentrumOderUnbekannt"] = yearCases.Where(c => c.MatrixEQ.IsFollowUpZentrumOderUnbekannt).ToList();

            eqRow.KeineRueckmeldung += yearCases.Count(c => c.MatrixEQ.IsKeineRueckmeldung).ToString();
            eqRow.MatrixData["KeineRueckmeldung"] = yearCases.Where(c => c.MatrixEQ.IsKeineRueckmeldung).ToList();

            // Runs after the three follow-up columns and GrundgesamtheitFollowUp are filled, because
            // it reads their text values.
            eqRow.FollowUpQuote = ComputeFollowUpQuote(eqRow.FollowUpKlinischesRegisterPassiv, eqRow.FollowUpKlinischesRegisterAktiv,
                eqRow.FollowUpZentrumOderUnbekannt, eqRow.GrundgesamtheitFollowUp);
            // The quota is kept twice: as the raw decimal in FollowUpQuote and as percent text for
            // display.
            eqRow.FollowUpQuoteProzent = FormatFollowUpQuote(eqRow.FollowUpQuote);

            eqRow.FaelleGesamtMitFollowUp += yearCases.Count(c => c.MatrixEQ.IsFaelleGesamtMitFollowUp).ToString();
            eqRow.MatrixData["FaelleGesamtMitFollowUp"] = yearCases.Where(c => c.MatrixEQ.IsFaelleGesamtMitFollowUp).ToList();

            eqRow.DavonPostthTumorfrei += yearCases.Count(c => c.MatrixEQ.IsDavonPostthTumorfrei).ToString();
            eqRow.MatrixData["DavonPostthTumorfrei"] = yearCases.Where(c => c.MatrixEQ.IsDavonPostthTumorfrei).ToList();

            eqRow.DavonPostthNichtTumorfrei += yearCases.Count(c => c.MatrixEQ.IsDavonPostthNichtTumorfrei).ToString();
            eqRow.MatrixData["DavonPostthNichtTumorfrei"] = yearCases.Where(c => c.MatrixEQ.IsDavonPostthNichtTumorfrei).ToList();

            eqRow.MitProgression += yearCases.Count(c => c.MatrixEQ.IsMitProgression).ToString();
            eqRow.MatrixData["MitProgression"] = yearCases.Where(c => c.MatrixEQ.IsMitProgression).ToList();

            eqRow.MindestensEinEreignisXAA += yearCases.Count(c => c.MatrixEQ.IsMindestensEinEreignisXAA).ToString();
            eqRow.MatrixData["MindestensEinEreignisXAA"] = yearCases.Where(c => c.MatrixEQ.IsMindestensEinEreignisXAA).ToList();

            eqRow.Lokalrezidiv += yearCases.Count(c => c.MatrixEQ.IsLokalrezidiv).ToString();
            eqRow.MatrixData["Lokalrezidiv"] = yearCases.Where(c => c.MatrixEQ.IsLokalrezidiv).ToList();

            eqRow.Lymphknotenrezidiv += yearCases.Count(c => c.MatrixEQ.IsLymphknotenrezidiv).ToString();
            eqRow.MatrixData["Lymphknotenrezidiv"] = yearCases.Where(c => c.MatrixEQ.IsLymphknotenrezidiv).ToList();

            eqRow.NeueFernmetastasen += yearCases.Count(c => c.MatrixEQ.IsNeueFernmetastasen).ToString();
            eqRow.MatrixData["NeueFernmetastasen"] = yearCases.Where(c => c.MatrixEQ.IsNeueFernmetastasen).ToList();

            eqRow.Zweittumor += yearCases.Count(c => c.MatrixEQ.IsZweittumor).ToString();
            eqRow.MatrixData["Zweittumor"] = yearCases.Where(c => c.MatrixEQ.IsZweittumor).ToList();

            eqRow.VerstorbenMitEreignis += yearCases.Count(c => c.MatrixEQ.IsVerstorbenMitEreignis).ToString();
            eqRow.MatrixData["VerstorbenMitEreignis"] = yearCases.Where(c => c.MatrixEQ.IsVerstorbenMitEreignis).ToList();

            eqRow.VerstorbenOhneEreignis += yearCases.Count(c => c.MatrixEQ.IsVerstorbenOhneEreignis).ToString();
            eqRow.MatrixData["VerstorbenOhneEreignis"] = yearCases.Where(c => c.MatrixEQ.IsVerstorbenOhneEreignis).ToList();

            datasource.Add(eqRow);
        }

        return new BindingList<EQRow>(datasource);
    }

    /// <summary>
    /// Returns true when the case must be left out. The tests run in order and the first one that
    /// hits decides. The date bounds are inclusive, so a case dated exactly startDate or endDate is
    /// kept.
    /// </summary>
    public static bool ShouldSkipCase(CaseOverview c, DateTime startDate, DateTime endDate, FilterSettings filter)
    {
        if (c.IsNotUsable)
            return true;

        var caseDate = CaseDateUtil.GetCaseDate(c);
        if (caseDate == null)
            return true;

        if (caseDate.HasValue && caseDate.Value < startDate)
            return true;

        if (caseDate.HasValue && caseDate.Value > endDate)
            return true;

        // The primary and non-primary toggles act independently; a case marked as neither passes
        // both checks.
        if (c.IsPrimaryCase && !filter.UsePrimaryCase)
            return true;

        if (c.IsNonPrimaryCase && !filter.UseNonPrimaryCase)
            return true;

        // Every UICC flag set on the case must be enabled in the filter. A case with no UICC flag
        // set passes all five checks.
        if (c.MatrixEQ.IsUICC_I && !filter.UseUICC_I)
            return true;

        if (c.MatrixEQ.IsUICC_II && !filter.UseUICC_II)
            return true;

        if (c.MatrixEQ.IsUICC_III && !filter.UseUICC_III)
            return true;

        if (c.MatrixEQ.IsUICC_IV && !filter.UseUICC_IV)
            return true;

        if(c.MatrixEQ.IsUICC_Other && !filter.UseUICC_Other)
            return true;

        // Only the exact value "J" counts as pre-existing cancer. Any other value, null included,
        // is governed by UsePreExistingCancerNo instead.
        if (c.OriginalXmlData.Anamnese.Krebsvorerkrankungen == "J" && !filter.UsePreExistingCancerYes)
            return true;

        if (c.OriginalXmlData.Anamnese.Krebsvorerkrankungen != "J" && !filter.UsePreExistingCancerNo)
            return true;

        // When Alter is missing or not an integer, TryParse leaves age at 0, so such a case is
        // kept only if AgeFrom is 0 or less. The bounds are inclusive: with AgeFrom 40 and AgeTo
        // 80, ages 40 and 80 pass and 39 is skipped.
        int.TryParse(c.OriginalXmlData.Diagnose.Alter, out var age);
        if (age < filter.AgeFrom || age > filter.AgeTo)
            return true;

        // When OnlyDocumentationDone is off, documentation status is not checked at all.
        if (filter.OnlyDocumentationDone && !c.IsDocumentationDone)
            return true;

        return false;
    }

    /// <summary>
    /// Creates the BindingList for the matrix unsing the constant dummy values from the JSON example
    /// </summary>
    private BindingList<EQRow> BuildEQDatasourceWithDummyData()
    {
        // Each row holds 26 strings, read left to right by the loop below. The column order must
        // match the order of the assignments there, which begins with the year text and puts the
        // formatted quota fifteenth. The last two rows have empty year text and yield rows with
        // blank labels.
        string[,] data = new string[,]
        {
            // 2018
            { "2018", "518", "421", "85", "38", "116", "182", "0", "97", "518", "44", "297", "0", "177", "65.8%", "341", "122", "219", "154", "111", "86", "31", "22", "21", "85", "10" },

            // 2019
            { "2019", "603", "498", "114", "48", "121", "215", "0", "105", "603", "53", "390", "0", "160", "73.5%", "443", "252", "191", "57", "96", "55", "33", "23", "15", "52", "6" },

            // 2020
            { "2020", "565", "489", "88", "55", "126", "220", "0", "76", "565", "59", "412", "0", "94", "83.4%", "471", "279", "192", "101", "73", "34", "53", "39", "5", "69", "5" },

            // 2021
            { "2021", "519", "467", "112", "40", "100", "215", "0", "52", "519", "111", "342", "0", "66", "87.3%", "453", "312", "141", "59", "51", "22", "23", "13", "8", "41", "12" },

            // 2022
            { "2022", "579", "480", "86", "46", "107", "241", "0", "99", "579", "180", "343", "0", "56", "90.3%", "523", "301", "222", "35", "24", "12", "15", "10", "0", "32", "2" },

            // 2023
            { "2023", "665", "514", "108", "45", "144", "217", "0", "151", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },

            // 2024
            { "2024", "596", "508", "95", "40", "142", "231", "0", "88", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },

            // ---- 2-row gap wie in der JSON ----

            // Row 1 after gap 
            { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },

            // Row 2 after gap (with 86.99%)
            { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "86.99%", "", "", "", "", "", "", "", "", "", "", "" }
        };

        var datasource = new List<EQRow>();
        var indicatorYear = _dataService.IndicatorYear;

        for (int r = 0; r < data.GetLength(0); r++)
        {
            // col restarts at 0 for every row and each assignment consumes one position through
            // col++, so inserting or removing an assignment shifts every later column.
            var col = 0;

            var eqRow = new EQRow();
            eqRow.FollowUpStichtagsbetrachtung = "---";
            
            eqRow.FalldatumIn = data[r, col++];
            // Unlike BuildMatrixEQDatasource, this fills Gesamt and takes FollowUpQuoteProzent
            // straight from the table instead of computing it.
            eqRow.Gesamt += data[r, col++];
            eqRow.PrimaerfaelleGesamt = data[r, col++];

            eqRow.UICC_I += data[r, col++];
            eqRow.UICC_II += data[r, col++];
            eqRow.UICC_III += data[r, col++];
            eqRow.UICC_IV += data[r, col++];
            eqRow.NichtZuzuordnen += data[r, col++];
            eqRow.NichtPrimaerfaelleGesamt += data[r, col++];
            eqRow.GrundgesamtheitFollowUp += data[r, col++];

            eqRow.FollowUpKlinischesRegisterPassiv += data[r, col++];
            eqRow.FollowUpKlinischesRegisterAktiv += data[r, col++];
            eqRow.FollowUpZentrumOderUnbekannt += data[r, col++];
            eqRow.KeineRueckmeldung += data[r, col++];
            eqRow.FollowUpQuoteProzent = data[r, col++];

            eqRow.FaelleGesamtMitFollowUp += data[r, col++];
            eqRow.DavonPostthTumorfrei += data[r, col++];
            eqRow.DavonPostthNichtTumorfrei += data[r, col++];
            eqRow.MitProgression += data[r, col++];
            eqRow.MindestensEinEreignisXAA += data[r, col++];

            eqRow.Lokalrezidiv += data[r, col++];
            eqRow.Lymphknotenrezidiv += data[r, col++];
            eqRow.NeueFernmetastasen += data[r, col++];
            eqRow.Zweittumor += data[r, col++];
            eqRow.VerstorbenMitEreignis += data[r, col++];
            eqRow.VerstorbenOhneEreignis += data[r, col++];

            datasource.Add(eqRow);
        }

        return new BindingList<EQRow>(datasource);
    }

    /// <summary>
    /// Null or empty text yields null rather than zero. Convert.ToInt16 limits values to
    /// -32768..32767; larger values throw OverflowException and non-numeric text throws
    /// FormatException.
    /// </summary>
    private static int? ConvertToInt(string value)
    {
        if (string.IsNullOrEmpty(value))
            return null;

        return Convert.ToInt16(value);
    }

    /// <summary>
    /// "N2" formats with the current culture, e.g. 50 becomes "50.00%" or "50,00%".
    /// </summary>
    public static string FormatFollowUpQuote(decimal fUpQuote)
    {
        // Rounds to two decimal places and adds group separators, so 1234.567 becomes "1,234.57%"
        // under an English culture.
        return fUpQuote.ToString("N2") + "%";
    }

    /// <summary>
    /// Quota = 100 * (passive + active + centre/unknown) / base; a base of 0 gives 0.
    /// </summary>
    public static decimal ComputeFollowUpQuote(string M, string N, string O, string L)
    {
        // The arguments are column texts. Convert.ToDecimal parses them with the current culture:
        // a null string becomes 0, while an empty or non-numeric string throws FormatException.
        // For example, passive "2", active "3", centre "1" and base "8" give 100*6/8 = 75.
        decimal FollowUpQuote = 0;
        // The base is checked first because decimal division by zero would throw
        // DivideByZeroException.
        if (Convert.ToDecimal(L) != 0)
        {
            FollowUpQuote = (100 * (Convert.ToDecimal(M) + Convert.ToDecimal(N) + Convert.ToDecimal(O))) / Convert.ToDecimal(L);
        }
        return FollowUpQuote;
    }
}
