/*
 * Builds two count tables for breast cases: an overview of case groups and a breakdown by case
 * category, each split into columns by how many years before the audit year a case falls.
 * UpdateViewModel resets both DataTables, filters every case from the data service through
 * ShouldSkipCase, picks a column with ClassifyCaseToYear and adds counts to plain int grids. It
 * also stores the matching cases in per-cell lists on the view model. The grids are then copied
 * into the tables, and the overview's total column is summed only at that point.
 */
namespace OncoBox2.Features.Brust.Overview.Services
{
    using OncoBox2.Extensions;
    using OncoBox2.Features.Brust._Shared.Models;
    using OncoBox2.Xml.Brust;
    using OncoBox2.Features.Brust._Shared.Services;
    using OncoBox2.Features.Brust._Shared.Services.Util;
    using OncoBox2.Features.Brust.Overview.Models;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing.Text;
    using System.Linq;

    public class OverviewService
    {
        private readonly DataService _dataService;

        public OverviewService(DataService dataService)
        {
            _dataService = dataService;
        }

        /// <summary>
        /// The order here fixes the row indices 0 to 6 that UpdateViewModel hard-codes in its row
        /// tuples, so reordering these names means changing those indices too.
        /// </summary>
        private static readonly string[] OverviewRowNames =
            ["Fälle gesamt", "Primärfälle", "Nicht-Primärfälle", "Nicht verwertbar", "Verwertbar", "Defizite", "Hinweise"];

        /// <summary>
        /// A case whose category is not in this array gets no row in the category table and counts
        /// toward none of its cells.
        /// </summary>
        private static readonly BrustCaseCategory[] TumorRowCategories =
            [BrustCaseCategory.NO, BrustCaseCategory.ONV, BrustCaseCategory.ONN, BrustCaseCategory.R, BrustCaseCategory.F, BrustCaseCategory.NONE];

        /// <summary>
        /// Fills both tables: one column per case age (CaseAge) between the name column and the
        /// total column.
        /// </summary>
        public void UpdateViewModel(ViewModel model)
        {
            // With nine ages, cols is 11: index 0 holds the name, indices 1 to 9 the ages, and
            // index 10 the total.
            var ages = (CaseAge[])Enum.GetValues(typeof(CaseAge));
            int cols = ages.Length + 2;
            var startDate = model.Filter.FromDate.BeginOfDay();
            var endDate = model.Filter.ToDate.EndOfDay();

            // Columns are rebuilt on every call, so the tables follow any change to the CaseAge
            // members.
            foreach (var table in new[] { model.Overview, model.Tumors })
            {
                table.Clear();
                table.Columns.Clear();
                table.Columns.Add("Name", typeof(string));
                foreach (var age in ages) table.Columns.Add(age.ToString(), typeof(int));
                table.Columns.Add("Gesamt", typeof(int));
            }

            foreach (var name in OverviewRowNames) model.Overview.Rows.Add(name);
            foreach (var category in TumorRowCategories) model.Tumors.Rows.Add(category.ToString());

            model.OverviewCases = NewCells(OverviewRowNames.Length, cols);
            model.TumorCases = NewCells(TumorRowCategories.Length, cols);
            var overviewValues = new int[OverviewRowNames.Length, cols];
            var tumorValues = new int[TumorRowCategories.Length, cols];

            foreach (var c in _dataService.Cases)
            {
                if (ShouldSkipCase(c, startDate, endDate, model.Filter))
                    continue;

                // Adding one skips the name column; for example, NoYear (8) lands in column 9.
                int col = (int)ClassifyCaseToYear(c, _dataService.AuditYear) + 1;
                // The deficit and warning rows add the case's count rather than 1, while the
                // cell's case list still gets the case only once.
                var rows = new (int Row, bool Counts, int Value)[]
                {
                    (0, true, 1), (1, c.IsPrimaryCase, 1), (2, c.IsNonPrimaryCase, 1), (3, c.IsNotUsable, 1),
                    (4, !c.IsNotUsable, 1), (5, c.TotalDeficits > 0, c.TotalDeficits), (6, c.TotalWarnings > 0, c.TotalWarnings)
                };
                foreach (var r in rows.Where(r => r.Counts))
                {
                    overviewValues[r.Row, col] += r.Value;
                    model.OverviewCases[r.Row, col].Add(c);
                }

                int tumorRow = Array.IndexOf(TumorRowCategories, c.CaseCategory);
                if (tumorRow >= 0)
                {
                    tumorValues[tumorRow, col]++;
                    // Category totals are summed here as cases are read, whereas the overview
                    // totals are summed later in UpdateOverviewTable.
                    tumorValues[tumorRow, cols - 1]++;
                    model.TumorCases[tumorRow, col].Add(c);
                    model.TumorCases[tumorRow, cols - 1].Add(c);
                }
            }

            UpdateOverviewTable(model, overviewValues);
            UpdateTumorTable(model, tumorValues);
            VerifyCaseCount(model);
        }

        private static List<CaseOverview>[,] NewCells(int rows, int cols)
        {
            var cells = new List<CaseOverview>[rows, cols];
            for (int row = 0; row < rows; row++)
                for (int col = 0; col < cols; col++)
                    cells[row, col] = [];
            return cells;
        }

        /// <summary>
        /// In builds without the DEBUG symbol, calls to this method are removed together with their
        /// argument evaluation.
        /// </summary>
        [Conditional("DEBUG")]
        private static void VerifyCaseCount(ViewModel model)
        {
            int rows = model.OverviewCases.GetLength(0);
            int cols = model.OverviewCases.GetLength(1);
            int fullRows = 0;

            fullRows = rows;

            for (int row = 0; row < fullRows; row++)
            {
                for (int col = 1; col < cols; col++)
                {
                    var items = model.OverviewCases[row, col];

                    if (row == 5) // Deficiënties
                        items.Sum(x => x.TotalDeficits);
                    else if (row == 6) // Waarschuwingen
                        items.Sum(x => x.TotalWarnings);
                }
            }

            rows = model.TumorCases.GetLength(0);
            cols = model.TumorCases.GetLength(1);

            fullRows = rows;

            for (int row = 0; row < fullRows; row++)
            {
                for (int col = 1; col < cols; col++)
                {
                }
            }
        }

        private static void UpdateTumorTable(ViewModel model, int[,] tumorValues)
        {
            // Copying starts at column 1 and runs through the total column, which the loop in
            // UpdateViewModel has already filled.
            for (int row = 0; row < model.Tumors.Rows.Count; row++)
            {
                for (int col = 1; col < model.Tumors.Columns.Count; col++)
                {
                    int value = tumorValues[row, col];
                    model.Tumors.Rows[row][col] = value;
                }
            }
        }

        private static void UpdateOverviewTable(ViewModel model, int[,] overviewValues)
        {
            for (int row = 0; row < model.Overview.Rows.Count; row++)
            {
                int debuginfo = 0;

                // The last column is left out here and filled after the loop from the running sum.
                // Each age cell's cases are appended to the total cell, so running this twice on
                // the same lists would count them twice.
                for (int col = 1; col < model.Overview.Columns.Count - 1; ++col)
                {
                    int value = overviewValues[row, col];

                    var debugcase = model.OverviewCases[row, col];

                    model.Overview.Rows[row][col] = value;
                    debuginfo += value;
                    model.OverviewCases[row, model.Overview.Columns.Count - 1].AddRange(debugcase);
                }

                model.Overview.Rows[row][model.Overview.Columns.Count - 1] = debuginfo;
            }
        }

        private bool ShouldSkipCase(CaseOverview c, DateTime startDate, DateTime endDate, FilterSettings filter)
        {
            // A case without a date passes every date check and is then kept or dropped by
            // ShouldSkipCase alone.
            DateTime? caseDate = CaseDateUtil.GetCaseDate(c);

            // The comparisons are strict, so cases dated exactly on startDate or endDate are kept.
            if (caseDate != null && caseDate < startDate)
                return true;

            if (caseDate != null && caseDate > endDate)
                return true;

            // Cases dated after the audit year are dropped even when they fall inside the filter
            // range.
            if (caseDate != null && caseDate.Value.Year > _dataService.AuditYear)
                return true;

            if (caseDate == null && !filter.ShowCasesWithoutDate)
                return true;

            if (c.IsPrimaryCase && !filter.UsePrimaryCase)
                return true;

            if (c.IsNonPrimaryCase && !filter.UseNonPrimaryCase)
                return true;

            if (filter.OnlyDocumentationDone && !c.IsDocumentationDone)
                return true;

            return false;
        }

        /// <summary>
        /// The order of these members sets the column order, because UpdateViewModel casts each
        /// value to an int to get its column.
        /// </summary>
        public enum CaseAge
        {
            FutureCase,
            Year0,
            Year1,
            Year2,
            Year3,
            Year4,
            Years_5_to_9,
            Years_after_9,
            NoYear
        }

        private CaseAge ClassifyCaseToYear(CaseOverview c, int auditYear)
        {
            int? caseYear = CaseDateUtil.GetCaseYear(c);

            if (caseYear == null)
                return CaseAge.NoYear;

            if (caseYear > auditYear)
                return CaseAge.FutureCase;

            int age = auditYear - caseYear.Value;

            // Ages 0 to 4 map to Year0 to Year4 by offset; with audit year 2023, a case from 2021
            // has age 2 and becomes (CaseAge)3, which is Year2.
            if (age <= 4)
                return (CaseAge)(age + 1);

            // Negative ages cannot occur here, because later years have already returned
            // FutureCase.
            if (age >= 5 && age <= 9)
                return CaseAge.Years_5_to_9;

            return CaseAge.Years_after_9;
        }
    }
}
