
/*
 * Holds the filter for the clinical EQ matrix and exposes it through IEQFilterSettings. The
 * constructor hands the year to Reset, which sets every field: a UTC date range, ages 0 to 120,
 * and every case, stage and pre-existing-cancer flag switched on.
 */
using OncoBox2.Features.Brust.MatrixEQ._Shared.Models;
namespace OncoBox2.Features.Brust.MatrixEQ.EQClinical.Models;

public record FilterSettings : IEQFilterSettings
{
    /// <summary>
    /// A null year falls back to the current year of the local clock.
    /// </summary>
    public FilterSettings(int? indicatorYear = null)
    {
        Reset(indicatorYear ?? DateTime.Now.Year);
    }

    /// <summary>
    /// Set default values
    /// </summary>
    public void Reset(int indicatorYear)
    {
        
        // The start year is fixed and does not follow indicatorYear, so each later indicator year
        // widens the range by one year.
        int normFromYear = 2018;

        FromDate = new DateTime(normFromYear, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // The upper bound is the last whole second of the indicator year, in UTC like FromDate.
        ToDate = new DateTime(indicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc);
        UsePrimaryCase = true;
        UseNonPrimaryCase = true;
        UseUICC_I = UseUICC_II = UseUICC_III = UseUICC_IV = UseUICC_Other = true;
        UsePreExistingCancerYes = UsePreExistingCancerNo = true;
        AgeFrom = 0;
        AgeTo = 120;
        OnlyDocumentationDone = false;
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
}
