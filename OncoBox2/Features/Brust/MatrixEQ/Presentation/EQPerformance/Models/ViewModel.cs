using System.ComponentModel;

namespace OncoBox2.Features.Brust.MatrixEQ.Presentation.EQPerformance.Models
{
    /// <summary>
    /// Main ViewModel holding the filter settings and the EQ rows.
    /// </summary>
    public record ViewModel
    {
        // Existing or custom tallies
        public int TotalCases { get; set; }
        public int MatchingCases { get; set; }
        public int MatchingPatients { get; set; }

        public FilterSettings Filter { get; set; }

        // The table of rows
        public BindingList<EQRow> MatrixBindingList { get; set; }

        /// <summary>
        /// Only the filter is set up here. MatrixBindingList stays null until assigned, and the
        /// tallies start at zero.
        /// </summary>
        public ViewModel(int indicatorYear)
        {
            Filter = new FilterSettings(indicatorYear);
        }
    }
}
