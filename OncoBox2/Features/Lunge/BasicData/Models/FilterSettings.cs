/*
 * Holds the case date range and documentation filter; the constructor and Reset span one full
 * calendar year in UTC, defaulting to the current local year.
 */
namespace OncoBox2.Features.Lunge.BasicData.Models;

public record FilterSettings
{
    public FilterSettings(int? indicatorYear = null)
    {
        int year = indicatorYear ?? DateTime.Now.Year;
        Reset(year);
    }

    public void Reset(int indicatorYear)
    {
        OnlyDocumentationDone = false;
        FromDate = new DateTime(indicatorYear, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        ToDate = new DateTime(indicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc);
    }

    public DateTime FromDate { get; set; }

    public DateTime ToDate { get; set; }

    public bool OnlyDocumentationDone { get; set; }
}
