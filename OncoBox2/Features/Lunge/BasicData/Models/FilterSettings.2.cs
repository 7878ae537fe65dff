/*
 * Holds the date range and documentation-done flag used to filter cases, and defaults to one whole
 * calendar year in UTC.
 */
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge.BasicData.Models;
public record FilterSettings
{
    public DateTime FromDate { get; set; }
    public DateTime ToDate { get; set; }
    public bool OnlyDocumentationDone { get; set; }

    /// <summary>
    /// When no year is given, the current local year is used.
    /// </summary>
    public FilterSettings(int? indicatorYear = default) => Reset(indicatorYear ?? DateTime.Now.Year);

    public void Reset(int indicatorYear)
    {
        OnlyDocumentationDone = false;
        FromDate = new DateTime(indicatorYear, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        ToDate = new DateTime(indicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc);
    }
}
