/*
 * Holds the case filter criteria for the EQ engine; the constructor and Reset both set every
 * property, giving all inclusion flags on, an age range of 0 to 120 and a UTC date window that
 * ends with the indicator year.
 */
namespace OncoBox2.Features.Darm.MatrixEQ.EQPerformance.Models
{
    /// <summary>
    /// Represents the UI inputs for filtering cases in the EQ engine.
    /// </summary>
    public record FilterSettings
    {
        public DateTime FromDate { get; set; }

        public DateTime ToDate { get; set; }

        public bool UsePrimaryCase { get; set; }

        public bool UseNonPrimaryCase { get; set; }

        public bool UseUICC_I { get; set; }

        public bool UseUICC_II { get; set; }

        public bool UseUICC_III { get; set; }

        public bool UseUICC_IV { get; set; }

        public bool UseUICC_Other { get; set; }

        public bool UsePreExistingCancerYes { get; set; }

        public bool UsePreExistingCancerNo { get; set; }

        public int AgeFrom { get; set; } = 0;

        public int AgeTo { get; set; }

        public bool OnlyDocumentationDone { get; set; } = false;

        /// <summary>
        /// A null year falls back to the local current year; because Reset runs afterwards, the
        /// property initializers on AgeFrom and OnlyDocumentationDone are always overwritten.
        /// </summary>
        public FilterSettings(int? indicatorYear = default!) => Reset(indicatorYear ?? DateTime.Now.Year);

        public void Reset(int indicatorYear)
        {
            // For indicator year N this spans N-6 through N, so calling Reset again re-anchors the
            // window to a new year.
            FromDate = new DateTime(indicatorYear - 6, 1, 1, 0, 0, 0, DateTimeKind.Utc);        // 7 years back (including current year)
            // The window ends at the last whole second of the year rather than at the next
            // midnight.
            ToDate = new DateTime(indicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc);

            UsePrimaryCase = true;
            UseNonPrimaryCase = true;
            UseUICC_I = true;
            UseUICC_II = true;
            UseUICC_III = true;
            UseUICC_IV = true;
            UseUICC_Other = true;
            UsePreExistingCancerYes = true;
            UsePreExistingCancerNo = true;

            AgeFrom = 0;
            AgeTo = 120;

            OnlyDocumentationDone = false;
        }
    }
}
