/*
 * Holds the filter choices for the matrix. The constructor runs Reset, so every new instance
 * starts with a seven-year date window and every case, stage and pre-existing-cancer flag switched
 * on.
 */
using System;
using OncoBox2.Features.Brust.MatrixEQ._Shared.Models;

namespace OncoBox2.Features.Brust.MatrixEQ.EQPerformance.Models;

public record FilterSettings : IEQFilterSettings
{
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
    /// With no year given, the current local year from DateTime.Now is used.
    /// </summary>
    public FilterSettings(int? indicatorYear = null)
    {
        Reset(indicatorYear ?? DateTime.Now.Year);
    }
    
    /// <summary>
    /// Overwrites every property, so calling it again restores all defaults for another year.
    /// </summary>
    public void Reset(int indicatorYear)
    {
        // For year 2024 the window runs from 2018-01-01 00:00:00 to 2024-12-31 23:59:59, both
        // marked UTC.
        FromDate = new DateTime(indicatorYear - 6, 1, 1, 0, 0, 0, DateTimeKind.Utc);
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
