namespace OncoBox2.Features.Darm.Overview.Models;

/// <summary>
/// Defines which filters should be applied to the overview data
/// </summary>
public record FilterSettings
{
    /// <summary>
    /// The colonoscopyDate must not be before this date 
    /// </summary>
    public DateTime FromDate { get; set; } = default!;
    /// <summary>
    /// The colonoscopyDate must not be after this date
    /// </summary>
    public DateTime ToDate { get; set; } = default!;
    /// <summary>
    /// Include cases without a colonoscopyDate
    /// </summary>
    public bool ShowCasesWithoutDate { get; set; }

    /// <summary>
    /// Include the PrimaryCases
    /// </summary>
    public bool UsePrimaryCase { get; set; }
    
    /// <summary>
    /// Include the Non-PrimaryCases
    /// </summary>
    public bool UseNonPrimaryCase { get; set; }
    
    /// <summary>
    /// Show only cases that are complete (fully documented)
    /// </summary>
    public bool OnlyDocumentationDone { get; set; }

    /// <summary>
    /// Creates the filter settings with default values based on the given year, or the current year if none is given
    /// </summary>
    /// <param name="indicatorYear">the overall indicator year being considered</param>
    public FilterSettings(int? indicatorYear = null)
    {
        // Without a year, the local clock's year is used.
        Reset(indicatorYear ?? DateTime.Now.Year);
    }

    /// <summary>
    /// Resets the filter settings to their default values based on the given year.
    /// </summary>
    public void Reset(int indicatorYear)
    {
        // Defaults include every case kind and undated cases.
        UseNonPrimaryCase = UsePrimaryCase = ShowCasesWithoutDate = true;
        OnlyDocumentationDone = false;
        // Both bounds are UTC; e.g. year 2024 gives 2009-01-01 00:00:00 to 2024-12-31 23:59:59.
        // indicatorYear must be 16 to 9999, otherwise the DateTime constructor throws.
        FromDate = new DateTime(indicatorYear - 15, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // Ends at 23:59:59 so a date with a time on 31 December still passes.
        ToDate = new DateTime(indicatorYear, 12, 31,23,59,59, DateTimeKind.Utc);
    }
}
