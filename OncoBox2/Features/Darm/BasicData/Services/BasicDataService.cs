/*
 * Builds the basic-data tables from the loaded cases for the current filter. UpdateViewModel first
 * keeps the cases that pass ShouldSkipCase, counting both cases and distinct patients, then splits
 * them into Kolon, Rektum and combined lists. Each list goes through BuildTableDatasource, which
 * calls AddRow once per fixed row. AddRow fills or blanks each column through SetColumn and
 * HideColumn, which both store the case list and the displayed text. The operative-expertise lists
 * and the stored procedure counts are set last.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services;
using OncoBox2.Features.Darm.BasicData.Models;
using System.ComponentModel;
using static OncoBox2.Features.Darm._Shared.Services.Util.CaseDateUtil;

namespace OncoBox2.Features.Darm.BasicData.Services
{
    public class BasicDataService
    {
        private readonly DataService _dataService;
        private readonly DarmStorageService _storageService;

        /// <summary>
        /// These are the row handles that BuildTableDatasource passes to AddRow; AddRow and
        /// SetOrHideWatchAndWait compare against them, so both places must stay in step.
        /// </summary>
        private const int RowLastPrimary      = 5;
        private const int RowRezidiv          = 6;
        private const int RowRegrowthWW       = 7;
        private const int RowFernmetastase    = 8;
        private const int RowPatGesamt        = 9;

        /// <summary>
        /// True wenn Colon Watch &amp; Wait im CaseOverview evaluiert wird. Solange false, bleiben die
        /// Watch &amp; Wait-Werte in der Kolon-Tabelle leer.
        /// </summary>
        public static bool IsColonWatchAndWaitEvaluated => false;

        public BasicDataService(DataService dataService, DarmStorageService storageService)
        {
            _dataService = dataService;
            _storageService = storageService;
        }

        /// <summary>
        /// Overwrites the counts and every BasicData property on the model on each call, so results
        /// from an earlier filter do not linger.
        /// </summary>
        public void UpdateViewModel(ViewModel model)
        {
            model.TotalCases = _dataService.Cases.Count;
            model.MatchingCases = 0;
            model.MatchingPatients = 0;

            // Tracks distinct patient ids, so a patient with two matching cases adds one to
            // MatchingPatients but two to MatchingCases.
            var matchingPatientIds = new HashSet<string>();

            // Both bounds are compared inclusively in IsDateInPeriod, and the same pair also
            // bounds the operative-expertise dates below.
            var startDate = model.Filter.FromDate.BeginOfDay();
            var endDate = model.Filter.ToDate.EndOfDay();

            var filter = model.Filter;

            var matchingCases = new List<CaseOverview>();
            foreach (var c in _dataService.Cases)
            {
                if (ShouldSkipCase(c, startDate, endDate, filter))
                    continue;

                model.MatchingCases++;

                if (!matchingPatientIds.Contains(c.PatientId))
                {
                    matchingPatientIds.Add(c.PatientId);
                    model.MatchingPatients++;
                }

                matchingCases.Add(c);
            }

            var casesKolon     = matchingCases.Where(c => c.IsKolon).ToList();
            var casesRektum    = matchingCases.Where(c => c.IsRektum).ToList();
            // A case flagged both Kolon and Rektum appears once in the combined list: DistinctBy
            // on Id drops the second copy even if Union treats the two objects as different.
            var casesKolonRektum = casesKolon.Union(casesRektum)
                .DistinctBy(c => c.Id)
                .ToList();

            model.BasicData.BasicKolonUpperDataBindingList =
                BuildTableDatasource(casesKolon, BasicDataTumorScope.Kolon);

            model.BasicData.BasicRektumUpperDataBindingList =
                BuildTableDatasource(casesRektum, BasicDataTumorScope.Rektum);

            model.BasicData.BasicKolonAndRektumUpperDataBindingList =
                BuildTableDatasource(casesKolonRektum, BasicDataTumorScope.KolonAndRektum);

            // The expertise lists use the operation date rather than the case date, so a case must
            // pass both the case-date filter above and this second period check.
            model.BasicData.OperativeExpertiseKolonCases =
                matchingCases.Where(c => c.IsKolon && IsOperativeExpertiseInFilteredPeriod(c, startDate, endDate)).ToList();
            model.BasicData.OperativeExpertiseRektumCases =
                matchingCases.Where(c => c.IsRektum && IsOperativeExpertiseInFilteredPeriod(c, startDate, endDate)).ToList();
            model.BasicData.OperativeExpertiseKolonAndRektumCases =
                casesKolonRektum.Where(c => IsOperativeExpertiseInFilteredPeriod(c, startDate, endDate)).ToList();

            // The procedure counts come from storage, not from the cases, and so ignore the
            // filter.
            model.BasicData.NumberSurgicalProceduresKolon = _storageService.LoadNumberSurgicalProceduresKolon();
            model.BasicData.NumberSurgicalProceduresRektum = _storageService.LoadNumberSurgicalProceduresRektum();
        }

        /// <summary>
        /// Baut die BindingList für eine Tumor-Scope-Tabelle aus einer bereits gefilterten Fall-Liste.
        /// Reine Datenbearbeitung ohne Oberflächenzugriff.
        /// </summary>
        private static BindingList<BDUpperRow> BuildTableDatasource(
            List<CaseOverview> cases, BasicDataTumorScope tumorScope)
        {
            // The last argument is the row handle and must equal the row's position to match the
            // Row constants; for example, the Fernmetastase row is 8.
            var rows = new List<BDUpperRow>();
            AddRow(rows, tumorScope, "<b>Primärfälle</b>", cases.Where(c => c.BasicData.IsRow_Primary).ToList(), 0);
            AddRow(rows, tumorScope, "<nbsp><nbsp>UICC I", cases.Where(c => c.BasicData.IsRow_PrimaryUiccI).ToList(), 1);
            AddRow(rows, tumorScope, "<nbsp><nbsp>UICC II", cases.Where(c => c.BasicData.IsRow_PrimaryUiccII).ToList(), 2);
            AddRow(rows, tumorScope, "<nbsp><nbsp>UICC III", cases.Where(c => c.BasicData.IsRow_PrimaryUiccIII).ToList(), 3);
            AddRow(rows, tumorScope, "<nbsp><nbsp>UICC IV", cases.Where(c => c.BasicData.IsRow_PrimaryUiccIV).ToList(), 4);
            AddRow(rows, tumorScope, "<nbsp><nbsp>ohne UICC / nicht zuzuordnen",
                cases.Where(c => c.BasicData.IsRow_PrimaryUiccOther).ToList(), 5);
            AddRow(rows, tumorScope, "<nbsp><nbsp>Pat. mit neuaufgetretenem Rezidiv", cases.Where(c => c.BasicData.IsRow_Rezidiv).ToList(), 6);
            AddRow(rows, tumorScope, "<nbsp><nbsp><nbsp><nbsp>davon mit Historie Watch&Wait (Regrowth nach WW)", cases.Where(c => c.BasicData.IsRow_RegrowthWW).ToList(), 7);
            AddRow(rows, tumorScope, "<nbsp><nbsp>Pat. mit neuaufgetretener Fernmetastase", cases.Where(c => c.BasicData.IsRow_Fernmetastase).ToList(), 8);
            AddRow(rows, tumorScope, "<b>Pat. gesamt</b> (ohne Mehrfachnennung)", cases.Where(c => c.BasicData.IsRow_PatGesamt).ToList(), 9);

            return new BindingList<BDUpperRow>(rows);
        }

        /// <summary>
        /// Fügt eine BDUpperRow in die Liste ein. Zeile 8 zeigt ausschließlich "Gesamt", Zeile 9 bildet
        /// den Gesamtumfang distinkt nach PatientId.
        /// </summary>
        private static void AddRow(List<BDUpperRow> rows, BasicDataTumorScope tumorScope,
            string description, List<CaseOverview> rowCases, int rowHandle)
        {
            // Only the row with handle 9 sets ShowOnlyPatientId.
            var row = new BDUpperRow
            {
                DescriptionText = description,
                ShowOnlyPatientId = rowHandle == RowPatGesamt
            };

            var isRektum = tumorScope == BasicDataTumorScope.Rektum;
            var isCombined = tumorScope == BasicDataTumorScope.KolonAndRektum;
            // With IsColonWatchAndWaitEvaluated fixed at false, this is true for every Kolon
            // table, which blanks the Regrowth row and the WatchAndWait column.
            var colonWatchAndWaitDisabled = tumorScope == BasicDataTumorScope.Kolon && !IsColonWatchAndWaitEvaluated;

            // In the Fernmetastase row, Gesamt counts all rowCases directly, without the
            // per-column union below.
            if (rowHandle == RowFernmetastase)
            {
                // Nur Gesamt-Spalte, Datenspalten leer.
                HideDataColumns(row);
                SetColumn(row, "Gesamt", rowCases);
            }
            else if (colonWatchAndWaitDisabled && rowHandle == RowRegrowthWW)
            {
                // Kolon ohne Watch & Wait-Auswertung: Zeile vollständig leer.
                HideDataColumns(row);
                HideColumn(row, "Gesamt");
            }
            else
            {
                // Each column is an independent filter over rowCases, so one case can count in
                // several columns.
                var filteredResection = rowCases.Where(c => c.BasicData.IsResectionColumn).ToList();
                var filteredTve = rowCases.Where(c => c.BasicData.IsTveColumn).ToList();
                var filteredEmergency = rowCases.Where(c => c.BasicData.IsEmergencyColumn).ToList();
                var filteredEndoscopic = rowCases.Where(c => c.BasicData.IsEndoscopicColumn).ToList();
                var filteredPalliative = rowCases.Where(c => c.BasicData.IsPalliativeColumn).ToList();
                var filteredNeoadjuvant = rowCases.Where(c => c.BasicData.IsNeoadjuvantColumn).ToList();

                // This runs before the Gesamt computation because its returned list, which is
                // empty when the column is hidden, feeds gesamtSource.
                var watchAndWaitCases = SetOrHideWatchAndWait(row, rowCases, tumorScope, rowHandle);

                SetColumn(row, "Resection", filteredResection);
                SetOrHideTve(row, filteredTve, tumorScope);
                SetColumn(row, "Emergency", filteredEmergency);
                SetColumn(row, "Endoscopic", filteredEndoscopic);
                SetColumn(row, "Palliative", filteredPalliative);
                SetColumn(row, "NeoadjuvantPreopSystemic", filteredNeoadjuvant);

                // For the patient-total row outside blanked Kolon tables, Watch & Wait cases enter
                // the total even where SetOrHideWatchAndWait hid the column. In a Rektum table,
                // row 9 is past RowLastPrimary, so its WatchAndWait cell is empty but those cases
                // still count in Gesamt.
                var gesamtSource = rowHandle == RowPatGesamt && !colonWatchAndWaitDisabled
                    ? rowCases.Where(c => c.BasicData.IsWatchAndWaitColumn).ToList()
                    : watchAndWaitCases;

                // Tve cases join the total only for Rektum and combined tables; in Kolon tables
                // the column is hidden and those cases are left out.
                var allCasesZS = filteredResection
                    .Union(isRektum || isCombined ? filteredTve : new List<CaseOverview>())
                    .Union(filteredEmergency)
                    .Union(filteredEndoscopic)
                    .Union(filteredPalliative)
                    .Union(gesamtSource)
                    .Union(filteredNeoadjuvant);

                // Zeile 9 zeigt den distinkt nach PatientId gebildeten Gesamtumfang; die übrigen
                // Zeilen bleiben bei der Mehrfachnennung-Semantik (distinkt nach Fall-Id).
                var casesGesamt = rowHandle == RowPatGesamt
                    ? allCasesZS.DistinctBy(c => c.PatientId).ToList()
                    : allCasesZS.DistinctBy(c => c.Id).ToList();
                // Example: 3 resection cases and 2 emergency cases with one shared Id give Gesamt
                // 4 in ordinary rows; in row 9, if two of those four belonged to the same patient,
                // the result would be 3.
                SetColumn(row, "Gesamt", casesGesamt);
            }

            rows.Add(row);
        }

        private static List<CaseOverview> SetOrHideWatchAndWait(
            BDUpperRow row, List<CaseOverview> rowCases, BasicDataTumorScope tumorScope, int rowHandle)
        {
            // For Kolon with evaluation off, the cell is blank and the empty result keeps Watch &
            // Wait cases out of the Kolon Gesamt in every row.
            if (tumorScope == BasicDataTumorScope.Kolon && !IsColonWatchAndWaitEvaluated)
            {
                // Aktuell keine zuverlässige Kolon-Quelle: Watch & Wait leer anzeigen.
                HideColumn(row, "WatchAndWait");
                return new List<CaseOverview>();
            }

            // Rektum rows after the primary-case block (handles 6 to 9) show no Watch & Wait,
            // while the combined table shows it in every row that reaches this method.
            if (tumorScope == BasicDataTumorScope.Rektum && rowHandle > RowLastPrimary)
            {
                // Zeilen nach den Primärfällen im Rektum: Spalte ausgeblendet.
                HideColumn(row, "WatchAndWait");
                return new List<CaseOverview>();
            }

            var filteredWatchAndWait = rowCases.Where(c => c.BasicData.IsWatchAndWaitColumn).ToList();
            SetColumn(row, "WatchAndWait", filteredWatchAndWait);
            return filteredWatchAndWait;
        }

        private static void SetOrHideTve(BDUpperRow row, List<CaseOverview> tveCases, BasicDataTumorScope tumorScope)
        {
            if (tumorScope == BasicDataTumorScope.Kolon)
            {
                HideColumn(row, "Tve");
                return;
            }

            SetColumn(row, "Tve", tveCases);
        }

        /// <summary>
        /// Schreibt den Anzeigewert in die zur Spalte gehörige Eigenschaft der Zeile.
        /// </summary>
        private static void WriteDisplayValue(BDUpperRow row, string column, string value)
        {
            // A column name not listed here leaves the display properties untouched, although
            // SetColumn and HideColumn have already stored the list by then.
            switch (column)
            {
                case "Resection": row.Resection = value; break;
                case "Tve": row.Tve = value; break;
                case "Emergency": row.Emergency = value; break;
                case "Endoscopic": row.Endoscopic = value; break;
                case "Palliative": row.Palliative = value; break;
                case "WatchAndWait": row.WatchAndWait = value; break;
                case "NeoadjuvantPreopSystemic": row.NeoadjuvantPreopSystemic = value; break;
                case "Gesamt": row.Gesamt = value; break;
            }
        }

        private static void SetColumn(BDUpperRow row, string column, List<CaseOverview> cases)
        {
            // Stores the case list under the column key and shows its count; for example, three
            // cases display as "3".
            row.BasicDataUpper[column] = cases;
            WriteDisplayValue(row, column, cases.Count.ToString());
        }

        private static void HideColumn(BDUpperRow row, string column)
        {
            // A hidden cell holds an empty list and an empty string, so it displays blank rather
            // than "0".
            row.BasicDataUpper[column] = new List<CaseOverview>();
            WriteDisplayValue(row, column, string.Empty);
        }

        private static void HideDataColumns(BDUpperRow row)
        {
            HideColumn(row, "Resection");
            HideColumn(row, "Tve");
            HideColumn(row, "Emergency");
            HideColumn(row, "Endoscopic");
            HideColumn(row, "Palliative");
            HideColumn(row, "WatchAndWait");
            HideColumn(row, "NeoadjuvantPreopSystemic");
        }

        /// <summary>
        /// Zentrale Filterbedingung: Fälle ohne Falldatum, außerhalb des Filterzeitraums, nicht verwertbare
        /// Fälle und ggf. nicht komplett dokumentierte Fälle werden ausgeschlossen.
        /// </summary>
        public static bool ShouldSkipCase(CaseOverview c, DateTime startDate, DateTime endDate, FilterSettings filter)
        {
            // A case is skipped when it fails PassesFilter or its case date lies outside the
            // inclusive period; a null date fails both checks.
            DateTime? caseDate = GetCaseDate(c);
            return !PassesFilter(c, caseDate, filter) || !IsDateInPeriod(caseDate, startDate, endDate);
        }

        /// <summary>
        /// Filter-Prädikat ohne Datumsbereich-Prüfung.
        /// </summary>
        public static bool PassesFilter(CaseOverview c, DateTime? caseDate, FilterSettings filter)
        {
            bool usable = !c.IsNotUsable;
            bool dateOk = caseDate != null;
            // When the documentation-done filter is off, this is true regardless of the case's
            // documentation state.
            bool onlyDocumentationDone = !filter.OnlyDocumentationDone || c.IsDocumentationDone;
            return usable && dateOk && onlyDocumentationDone;
        }

        public static bool IsDateInPeriod(DateTime? date, DateTime startDate, DateTime endDate)
        {
            // The check is inclusive at both ends, and a null date is never in the period.
            return date != null && date.Value >= startDate && date.Value <= endDate;
        }

        private static bool IsOperativeExpertiseInFilteredPeriod(CaseOverview c, DateTime startDate, DateTime endDate)
        {
            // Cases not flagged as operative expertise are excluded before their operation date is
            // checked.
            if (!c.BasicData.IsOperativeExpertise)
                return false;

            return IsDateInPeriod(c.BasicData.OperativeExpertiseOpDate, startDate, endDate);
        }

        /// <summary>
        /// Strikte Prüfung des Falldatums gegen den Zeitraum (Grenzen ausgeschlossen).
        /// </summary>
        public static bool IsCaseInPeriod(CaseOverview c, DateTime startDate, DateTime endDate)
        {
            // Unlike IsDateInPeriod, both bounds are excluded here: a case dated exactly at
            // startDate returns false here but is not skipped by ShouldSkipCase.
            DateTime? caseDate = GetCaseDate(c);
            if (caseDate == null)
            {
                return false;
            }

            if (caseDate != null && caseDate.Value > startDate && caseDate.Value < endDate)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Selects which column rules AddRow, SetOrHideTve and SetOrHideWatchAndWait apply.
        /// </summary>
        private enum BasicDataTumorScope
        {
            Kolon,
            Rektum,
            KolonAndRektum
        }
    }
}
