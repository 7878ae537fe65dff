namespace OncoBox2.Features.Brust.BasicData.Models;

/// <summary>
/// Period (inclusive, whole indicator year by default) and the documentation-done switch.
/// </summary>
public record FilterSettings
{
    public DateTime FromDate { get; set; }
    public DateTime ToDate { get; set; }
    public bool OnlyDocumentationDone { get; set; }

    public FilterSettings(int? indicatorYear = default)
    {
        Reset(indicatorYear ?? DateTime.Now.Year);
    }

    public void Reset(int indicatorYear)
    {
        OnlyDocumentationDone = false;
        FromDate = new DateTime(indicatorYear, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        ToDate = new DateTime(indicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc);
    }
}
