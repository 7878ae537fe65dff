/*
 * Groups the date range, case-type, UICC stage, pre-existing-cancer, age and documentation filter
 * flags. The constructor sets no values itself and delegates to Reset, which can also be called
 * later to restore the defaults for a chosen year.
 */
namespace OncoBox2.Features.Lunge.MatrixEQ.EQPerformance.Models;

public record FilterSettings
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

    public FilterSettings(int? indicatorYear = null)
    {
        // A null year falls back to DateTime.Now.Year, which is the local clock's year.
        Reset(indicatorYear ?? DateTime.Now.Year);
    }

    public void Reset(int indicatorYear)
    {
        // For indicator year Y the window runs from 1 January of Y−6 to 23:59:59 on 31 December of
        // Y, so it covers seven calendar years, both ends marked UTC.
        FromDate = new DateTime(indicatorYear - 6, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        ToDate = new DateTime(indicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc);

        UsePrimaryCase = true;
        UseNonPrimaryCase = false;

        UseUICC_I = UseUICC_II = UseUICC_III = UseUICC_IV = UseUICC_Other = true;

        UsePreExistingCancerYes = UsePreExistingCancerNo = true;

        AgeFrom = 0;
        AgeTo = 120;

        OnlyDocumentationDone = false;
    }
}
