/*
 * Keeps the case-list filter choices: a case-date window plus flags that show or hide case
 * categories, with a reset to defaults derived from an indicator year.
 */
namespace OncoBox2.Features.Lunge.CaseList.Models;

public record FilterSettings
{
    public DateTime FromDate { get; set; }
    public DateTime ToDate { get; set; }
    public bool ShowCasesWithoutDate { get; set; }
    public bool ShowPrimaryCases { get; set; }
    public bool ShowNonPrimaryCases { get; set; }
    public bool ShowOnlyDocumentationDone { get; set; }
    public bool ShowNotRelevant { get; set; }
    public bool ShowNonUsableCases { get; set; }
    public bool ShowUsableCases { get; set; }

    /// <summary>
    /// Without a year, the current local year from DateTime.Now is used, while the resulting bounds
    /// are marked UTC.
    /// </summary>
    public FilterSettings(int? indicatorYear = null)
    {
        Reset(indicatorYear ?? DateTime.Now.Year);
    }

    public void Reset(int indicatorYear)
    {
        ShowNotRelevant = ShowCasesWithoutDate = ShowNonUsableCases = ShowUsableCases = ShowNonPrimaryCases = ShowPrimaryCases = true;
        ShowOnlyDocumentationDone = false;
        // For year Y, the window runs from 1 January of Y−15 to 31 December of Y at 23:59:59. A
        // year below 16 throws ArgumentOutOfRangeException.
        FromDate = new DateTime(indicatorYear - 15, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        ToDate = new DateTime(indicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc);
    }
}
