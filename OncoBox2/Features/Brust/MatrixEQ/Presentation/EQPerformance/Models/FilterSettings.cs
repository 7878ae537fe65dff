/*
 * Holds the editable filter state for the EQ performance view: a UTC date window, case-type,
 * UICC-stage and pre-existing-cancer flags, an age range and a documentation-only flag. The
 * constructor always calls Reset, so every new instance starts from Reset's values, which match
 * the property initializers except for the dates and ages.
 */
using System;

namespace OncoBox2.Features.Brust.MatrixEQ.Presentation.EQPerformance.Models
{
    public record FilterSettings
    {
        // Zeitraum
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }

        // Falls-Typ
        public bool UsePrimaryCase { get; set; } = true;
        public bool UseNonPrimaryCase { get; set; } = false;

        // Tumor-Stadien
        public bool UseUICC_I { get; set; } = true;
        public bool UseUICC_II { get; set; } = true;
        public bool UseUICC_III { get; set; } = true;
        public bool UseUICC_IV { get; set; } = true;
        public bool UseUICC_Other { get; set; } = true;

        // Vorerkrankung
        public bool UsePreExistingCancerYes { get; set; } = true;
        public bool UsePreExistingCancerNo { get; set; } = true;

        // Patientenalter
        public int AgeFrom { get; set; }
        public int AgeTo { get; set; }

        // nur dokumentierte Fälle von Interesse
        public bool OnlyDocumentationDone { get; set; } = false;

        public FilterSettings(int? indicatorYear = default)
        {
            // A null year falls back to the current year read from the local clock.
            Reset(indicatorYear ?? DateTime.Now.Year);
        }

        public void Reset(int indicatorYear)
        {
            // The window spans seven calendar years ending with indicatorYear, so an indicatorYear
            // of 2024 covers the years 2018 through 2024.
            FromDate = new DateTime(indicatorYear - 6, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            ToDate = new DateTime(indicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc);
            UsePrimaryCase = true;
            UseNonPrimaryCase = false;
            UseUICC_I = UseUICC_II = UseUICC_III = UseUICC_IV = UseUICC_Other = true;
            UsePreExistingCancerYes = UsePreExistingCancerNo = true;
            AgeFrom = 0;
            // AgeTo's own default of 0 never survives construction, because the constructor calls
            // Reset and sets it to 120 here.
            AgeTo = 120;
            OnlyDocumentationDone = false;
        }
    }
}
