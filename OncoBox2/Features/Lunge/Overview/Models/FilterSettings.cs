namespace OncoBox2.Features.Lunge.Overview.Models;

public record FilterSettings
{
   public FilterSettings( int? indicatorYear = null )
   {
      Reset( indicatorYear ?? DateTime.Now.Year );
   }

   public DateTime FromDate { get; set; }

   public DateTime ToDate { get; set; }

   public bool ShowCasesWithoutDate { get; set; }

   public bool UsePrimaryCase { get; set; }

   public bool UseNonPrimaryCase { get; set; }

   public bool OnlyDocumentationDone { get; set; }

   /// <summary>
   /// Initialize all filter settings to their default values.
   /// </summary>
   /// <param name="indicatorYear">
   /// The year for the data audit.
   /// The end of this year is used as the latest possible case date,
   /// this year minus 15 is used as the earliest possible case date.
   /// </param>
   public void Reset( int indicatorYear )
   {
      // Defaults take every case type and undated cases, with no documentation filter.
      UseNonPrimaryCase = ShowCasesWithoutDate = UsePrimaryCase = true;
      OnlyDocumentationDone = false;
      // Spans 16 calendar years: an indicator year of 2024 gives the start of 2009 through the
      // last second of 2024, in UTC.
      FromDate =
         new DateTime( indicatorYear - 15, 1, 1, 0, 0, 0, DateTimeKind.Utc );
      ToDate    =
         new DateTime( indicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc );
   }
}
