/*
 * Holds the to-do list filter, whose defaults show every case in a sixteen-year window ending with
 * the indicator year.
 */
namespace OncoBox2.Features.Lunge.TodoList.Models;

public record FilterSettings
{
    public DateTime FromDate { get; set; }

    public DateTime ToDate { get; set; }
    
    public bool ShowCasesWithoutDate { get; set; }

    public bool ShowPrimaryCases { get; set; }

    public bool ShowNonPrimaryCases { get; set; }

    public bool ShowOnlyDocumentationDone { get; set; }

    public bool ShowNonUsableCases { get; set; }

    public bool ShowUsableCases { get; set; }

    
    public FilterSettings(int? indicatorYear = null)
    {
        Reset(indicatorYear ?? DateTime.Now.Year);
    }

    public void Reset(int indicatorYear)
    {
        ShowNonUsableCases = ShowUsableCases = ShowNonPrimaryCases = ShowPrimaryCases = ShowCasesWithoutDate = true;

        ShowOnlyDocumentationDone = false;
        
        // Example: indicatorYear 2024 gives 2009-01-01 00:00:00 to 2024-12-31 23:59:59 UTC;
        // without a year the constructor uses the current local year.
        FromDate = new DateTime(indicatorYear - 15, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        ToDate = new DateTime(indicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc);
    }
}
