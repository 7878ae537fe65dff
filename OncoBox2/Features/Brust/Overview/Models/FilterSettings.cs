/*
 * Holds the overview's date range and case-type flags; the constructor fills them through Reset
 * and uses the current local year when no year is given.
 */
namespace OncoBox2.Features.Brust.Overview.Models;

/// <summary>
/// Overview filter: the period and which cases are shown.
/// </summary>
public record FilterSettings
{
    public DateTime FromDate { get; set; }
    public DateTime ToDate { get; set; }
    public bool ShowCasesWithoutDate { get; set; }
    public bool UsePrimaryCase { get; set; }
    public bool UseNonPrimaryCase { get; set; }
    public bool OnlyDocumentationDone { get; set; }

    public FilterSettings(int? indicatorYear = default)
    {
        Reset(indicatorYear ?? DateTime.Now.Year);
    }

    public void Reset(int indicatorYear)
    {
        FromDate = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // The end reaches one year past indicatorYear: for 2024 it is 23:59:59 on 31 December
        // 2025.
        ToDate = new DateTime(indicatorYear + 1, 12, 31, 23, 59, 59, DateTimeKind.Utc);
        ShowCasesWithoutDate = true;
        UsePrimaryCase = UseNonPrimaryCase = true;
        OnlyDocumentationDone = false;
    }
}
