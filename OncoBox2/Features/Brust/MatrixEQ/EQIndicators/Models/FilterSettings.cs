/*
 * Holds the case filter for the EQ indicator view. A new instance starts with every option
 * allowed, and Reset restores that state for a given year.
 */
using System;
using OncoBox2.Features.Brust.MatrixEQ._Shared.Models;

namespace OncoBox2.Features.Brust.MatrixEQ.EQIndicators.Models;

public record FilterSettings : IEQFilterSettings
{
    public FilterSettings(int? indicatorYear = null)
    {
        // When no year is given, the current local year is used, so ToDate becomes 31 December of
        // this year.
        Reset(indicatorYear ?? DateTime.Now.Year);
    }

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

    public void Reset(int indicatorYear)
    {
        var minYear = 2018;

        // The range always starts at 1 January 2018, whatever year is passed in; only the end date
        // depends on that year.
        FromDate = new DateTime(minYear, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        ToDate = new DateTime(indicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc);

        UsePrimaryCase = true;
        UseNonPrimaryCase = true;
        UseUICC_I = UseUICC_II = UseUICC_III = UseUICC_IV = UseUICC_Other = true;
        UsePreExistingCancerYes = UsePreExistingCancerNo = true;
        AgeFrom = 0;
        AgeTo = 120;
        OnlyDocumentationDone = false;
    }
}
