/*
 * Holds a basic-data view: a DataTable with one row per fixed label and integer count columns, a
 * grid of case lists aligned with the table's cells, and surgical expertise entries. ResetCaseData
 * empties the grid and the expertise list, sets TotalCases and zeroes the matching counters.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using System.Data;

namespace OncoBox2.Features.Lunge.BasicData.Models
{
    public record ViewModel
    {
        /// <summary>
        /// Number of cat0..cat8 columns; with description, primary_total, nonprimary and total, the
        /// table has 9 + 4 = 13 columns.
        /// </summary>
        private const int DataColumnCategoryCount = 9;

        public DataTable BasicData { get; private set; }
        public int TotalCases { get; private set; }
        public int MatchingCases { get; set; }
        public int MatchingPatients { get; set; }
        public FilterSettings Filter { get; private set; }
        public List<CaseOverview>[,] DataCases { get; private set; }
        public List<SurgicalExpertiseModel> SurgicalExpertises { get; private set; }

        public ViewModel(int? indicatorYear)
        {
            // BasicData must exist before MakeCaseList, which takes the grid's dimensions from it.
            BasicData = MakeDataTable();
            Filter = new FilterSettings(indicatorYear);
            DataCases = MakeCaseList(BasicData);
            SurgicalExpertises = new List<SurgicalExpertiseModel>();
        }

        private List<CaseOverview>[,] MakeCaseList(DataTable totals)
        {
            // One list per table cell, including the description column: 5 rows by 13 columns
            // gives 65 lists, so DataCases[row, col] lines up with BasicData.Rows[row][col].
            var result = new List<CaseOverview>[totals.Rows.Count, totals.Columns.Count];
            for (var i = 0; i < totals.Rows.Count; ++i)
            {
                for (var col = 0; col < totals.Columns.Count; ++col)
                {
                    result[i, col] = new List<CaseOverview>();
                }
            }
            return result;
        }

        public void ResetCaseData(int totalCases)
        {
            TotalCases = totalCases;
            MatchingCases = 0;
            MatchingPatients = 0;
            // The lists are cleared in place, so the grid keeps its shape; the counts stored in
            // BasicData are left unchanged here.
            foreach (var list in DataCases)
            {
                list.Clear();
            }

            SurgicalExpertises.Clear();
        }

        /// <summary>
        /// Row labels in table order, with inline markup tags for display.
        /// </summary>
        private static readonly string[] DataTableLines =
            ["<br><b>Zentrumsfälle</b><br><nbsp>",
             "<nbsp><nbsp><nbsp><nbsp>Operative Zentrumsfälle mit<br><nbsp><nbsp><nbsp><nbsp>anatomischer Lungenresektion<br><nbsp><nbsp><nbsp><nbsp>(OPS: 5-323 bis 5-328)",
             "<nbsp><nbsp><nbsp><nbsp>Nicht-operative Zentrumsfälle",
             "<b>Teilmenge Zentrumsfälle - nichtkleinzellige Tumoren</b><br>(optionale Angabe)",
             "<b>Operative Expertise - Anzahl anatomische Resektionen</b><br>(OPS: 5-323 bis 5-328 bei ICD-10 C34.0 - .9, C78.0)"];

        private DataTable MakeDataTable()
        {
            var result = new DataTable();
            result.Columns.Add("description", typeof(string));
            for (int c = 0; c < DataColumnCategoryCount; ++c)
                result.Columns.Add("cat" + c, typeof(int));

            result.Columns.Add("primary_total", typeof(int));
            result.Columns.Add("nonprimary", typeof(int));
            result.Columns.Add("total", typeof(int));

            foreach (var c in DataTableLines)
            {
                // Column 0 gets the label, and every count column starts at 0.
                var vals = new object[result.Columns.Count];
                vals[0] = c;
                for (int i = 1; i < vals.Length; i++)
                    vals[i] = 0;

                result.Rows.Add(vals);
            }
            return result;
        }
    }
}
