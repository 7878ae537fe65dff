/*
 * Holds a date window and a documentation flag used for filtering. Both the constructor and Reset
 * set it to one whole calendar year in UTC.
 */
using System;

namespace OncoBox2.Features.Darm.BasicData.Models;

public record FilterSettings {
    public DateTime FromDate {
        get;

        set;
    }

    public DateTime ToDate {
        get;

        set;
    }

    public bool OnlyDocumentationDone {
        get;

        set;
    }

    public FilterSettings(int? indicatorYear = default) {
        // Without a year, the year of the local clock is used.
        Reset(indicatorYear ?? DateTime.Now.Year);
    }

    public void Reset(int indicatorYear) {
        OnlyDocumentationDone = false;
        FromDate = new DateTime(indicatorYear, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // The window ends at 23:59:59, so times later within that last second fall outside it.
        ToDate = new DateTime(indicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc);
    }

}
