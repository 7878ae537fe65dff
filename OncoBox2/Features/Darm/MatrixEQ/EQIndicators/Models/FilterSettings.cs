/*
 * Holds the criteria used to filter cases for indicator evaluation. The constructor and Reset
 * share one setup path, so a new instance and a reset one start out the same: every case type,
 * UICC stage and pre-existing-cancer option is switched on, ages run from 0 to 120, and the date
 * range ends with the indicator year.
 */
using System;

namespace OncoBox2.Features.Darm.MatrixEQ.EQIndicators.Models
{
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
        public int AgeFrom { get; set; }
        public int AgeTo { get; set; }
        public bool OnlyDocumentationDone { get; set; }

        public FilterSettings(int? indicatorYear = null)
        {
            Reset(indicatorYear ?? DateTime.Now.Year);
        }
        public void Reset(int indicatorYear)
        {
            // The start year stays fixed whatever indicatorYear is: indicatorYear 2023 gives a
            // range from 2018-01-01 00:00:00 to 2023-12-31 23:59:59, both in UTC.
            var year = 2018;
            this.FromDate = new DateTime(year, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            this.ToDate = new DateTime(indicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc);

            this.UsePrimaryCase = true;
            this.UseNonPrimaryCase = true;

            this.UseUICC_I = this.UseUICC_II = this.UseUICC_III = this.UseUICC_IV = this.UseUICC_Other = true;
            this.UsePreExistingCancerYes = this.UsePreExistingCancerNo = true;
            this.AgeFrom = 0;
            this.AgeTo = 120;
            this.OnlyDocumentationDone = false;
        }
    }

}
