using System.ComponentModel;

namespace OncoBox2.Features.Prostata.Overview.Models {
    /// <summary>
    /// State of the overview form.
    /// OverviewRows is bound to the overview grid.
    /// TumorRows is bound to the tumors grid.
    /// </summary>
    public record ViewModel {
        // ---- Overview grid --------------------------------------------------
        public BindingList<OverviewRow> OverviewRows { get; set; } = [];

        // ---- Tumors grid ----------------------------------------------------
        public BindingList<TumorRow> TumorRows { get; set; } = [];

        // ---- Summary counters -----------------------------------------------
        public int TotalCases { get; set; }
        public int MatchingCases { get; set; }
        public int MatchingPatients { get; set; }
        // ---- Filter ---------------------------------------------------------
        public FilterSettings Filter { get; private set; }

        /// <summary>
        /// Filter's setter is private, so it is set only here, and a null year is passed to
        /// FilterSettings unchanged. A with-copy of this record shares the same Filter and both
        /// lists.
        /// </summary>
        public ViewModel(int? indicatorYear) => Filter = new FilterSettings(indicatorYear);
    }
}
