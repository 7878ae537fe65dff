/*
 * Holds the case filter for the EQ indicator view. Reset sets every criterion to accept all cases.
 * The date window runs from a fixed start year to the end of the chosen indicator year.
 */
using System;

namespace OncoBox2.Features.Lunge.MatrixEQ.EQIndicators.Models;

public record FilterSettings {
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

    /// <summary>
    /// With no year given, the window ends with the current local year; otherwise it ends with the
    /// year passed in.
    /// </summary>
    public FilterSettings(int? indicatorYear = default) { Reset(indicatorYear ?? DateTime.Now.Year); }
    
    public void Reset(int indicatorYear) {
        // The lower date bound is fixed in code and does not depend on indicatorYear.
        int integratedCareStartYear = 2018;
        FromDate = new DateTime(integratedCareStartYear, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // Ends one second before the next year. For an indicatorYear of 2023, the window closes at
        // the last second of 2023 in UTC.
        ToDate = new DateTime(indicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc);
        UsePrimaryCase = true;
        UseNonPrimaryCase = true;

        // Chained assignment, so all five stage flags start out true and no stage is excluded by
        // default.
        UseUICC_IV = UseUICC_Other = UseUICC_III = UseUICC_II = UseUICC_I = true;

        UsePreExistingCancerNo = UsePreExistingCancerYes = true;

        AgeFrom = 0;
        // An age range of 0 to 120 lets through any case whose parsed age lies in that span,
        // including age 0.
        AgeTo = 120;

        OnlyDocumentationDone = false;
    }
}
