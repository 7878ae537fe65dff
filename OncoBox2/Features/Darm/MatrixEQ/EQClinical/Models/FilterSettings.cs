/*
 * Holds criteria for selecting clinical cases: a UTC date range, inclusion flags for case type,
 * UICC stage and pre-existing cancer, an age range and a documentation switch. The constructor
 * calls Reset, so new and reset instances share one set of defaults.
 */
using System;

namespace OncoBox2.Features.Darm.MatrixEQ.EQClinical.Models;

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
        // A null year falls back to the current local year.
        Reset(indicatorYear ?? DateTime.Now.Year);
    }

    public void Reset(int indicatorYear)
    {
        int FIRST_PATIENT_YEAR = 2018;

        FromDate = new DateTime(FIRST_PATIENT_YEAR, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // This is the last second of the year; for example, 2023 gives 2023-12-31 23:59:59 UTC.
        ToDate = new DateTime(indicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc);
        UsePrimaryCase = UseNonPrimaryCase = UseUICC_I = UseUICC_II = UseUICC_III = UseUICC_IV = UseUICC_Other = UsePreExistingCancerYes = UsePreExistingCancerNo = true;
        AgeFrom = 0;
        AgeTo = 120;
        OnlyDocumentationDone = false;

    }

}
