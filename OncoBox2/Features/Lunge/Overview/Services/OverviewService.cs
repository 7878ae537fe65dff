/*
 * Counts the filtered cases into a ViewModel's overview and tumour tables, and keeps the list of
 * cases behind each cell. UpdateViewModel clears earlier results and drops cases through
 * ShouldSkipCase. It maps each remaining case to an overview column through ClassifyCaseToYear and
 * adds up counts in local arrays. Only after the loop are the counts written into the DataTables.
 * The overview total column is built later by UpdateOverviewTable, while the tumour total column
 * is filled inside the loop.
 */
using System.Diagnostics;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services;
using OncoBox2.Features.Lunge._Shared.Services.Util;
using OncoBox2.Features.Lunge.Overview.Models;
using OncoBox2.Extensions;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge.Overview.Services;

/// <summary>
/// Offers overview functionality.
/// </summary>
public class OverviewService
{
   /// <summary>
   /// Values double as Overview column indexes: 1 to 7 are year0 to year6 and NoYear is the noyear
   /// column 8. FutureCase would fall on the description column 0, so such cases are dropped rather
   /// than counted.
   /// </summary>
   public enum CaseAge
   {
      FutureCase    = 0,
      Year0         = 1,
      Year1         = 2,
      Year2         = 3,
      Year3         = 4,
      Year4         = 5,
      Years_5_to_9  = 6,
      Years_after_9 = 7,
      NoYear        = 8,
   }

   private readonly DataService _dataService;

   public OverviewService( DataService dataService )
   {
      _dataService = dataService;
   }

   /// <summary>
   /// Fills both tables from the cases that pass the filter: the overview by case-date column
   /// (<see cref="CaseAge"/>), the tumour table by tumour manifestation (primary tumour / local
   /// recurrence, regional lymph nodes, distant metastases) of the relevant cases.
   /// </summary>
   public void UpdateViewModel( ViewModel model )
   {
      // Clearing the per-cell case lists first keeps repeated calls from stacking old cases, since
      // the later steps only append.
      model.ResetCaseData( _dataService.Cases.Count );

      var startDate      = model.Filter.FromDate.BeginOfDay();
      var endDate        = model.Filter.ToDate.EndOfDay();
      var overviewValues = new int[ model.Overview.Rows.Count, model.Overview.Columns.Count ];
      var tumorValues    = new int[ model.Tumors.Rows.Count, model.Tumors.Columns.Count ];
      var patients       = new HashSet<string>();
      // One distinct-patient set per tumour column feeds row 3 (Gesamt Patienten); slot 0 stays
      // unused.
      var tumorPatients  = new HashSet<string>[ model.Tumors.Columns.Count ];
      for ( var j = 0; j < tumorPatients.Length; j++ )
      {
         tumorPatients[ j ] = [];
      }

      foreach ( var c in _dataService.Cases )
      {
         if ( ShouldSkipCase( c, startDate, endDate, model.Filter ) )
         {
            continue;
         }

         var column = (int)ClassifyCaseToYear( c, _dataService.AuditYear );
         if ( column == (int)CaseAge.FutureCase )
         {
            continue;
         }

         model.MatchingCases++;
         if ( patients.Add( c.PatientId ) )
         {
            model.MatchingPatients++;
         }

         // Each tuple gives the overview row, whether the case counts there, and the amount added.
         // Rows 5 and 6 add the case's deficit or warning count, so a case with 3 deficits adds 3
         // to row 5 but is listed there once.
         var lines = new (int Line, bool Counts, int Value)[]
         {
            ( 0, true, 1 ), ( 1, c.IsNotRelevant, 1 ), ( 2, c.IsNotUsable, 1 ), ( 3, c.IsUsableAndRelevant, 1 ),
            ( 4, c.IsUsableAndRelevant && c.TotalDeficits == 0, 1 ), ( 5, c.TotalDeficits > 0, c.TotalDeficits ),
            ( 6, c.TotalWarnings > 0, c.TotalWarnings ),
         };
         foreach ( var line in lines.Where( l => l.Counts ) )
         {
            overviewValues[ line.Line, column ] += line.Value;
            model.OverviewCases[ line.Line, column ].Add( c );
         }

         // Cases without relevance still appear in the overview but are kept out of the tumour
         // table.
         if ( c.IsNotRelevant )
         {
            continue;
         }

         var manifestations = c.OriginalXmlData.Diagnose.Tumormanifestation;
         // The first three entries select columns cat0 to cat2 and the always-true fourth entry
         // selects the total column; j is cat+1 because column 0 holds the description.
         var categories = new[]
         {
            manifestations.Contains( tumormanifestation_mehrfachtypWert.PL ),
            manifestations.Contains( tumormanifestation_mehrfachtypWert.R ),
            manifestations.Contains( tumormanifestation_mehrfachtypWert.FM ),
            true,
         };
         for ( var cat = 0; cat < categories.Length; cat++ )
         {
            if ( !categories[ cat ] )
            {
               continue;
            }

            var j = cat + 1;
            // Row 0 is for primary cases, row 1 for non-primary cases and row 2 for every case; -1
            // marks a skipped row, so a case flagged as both lands in rows 0 and 1.
            foreach ( var line in new[] { c.IsPrimaryCase ? 0 : -1, c.IsNonPrimaryCase ? 1 : -1, 2 }.Where( l => l >= 0 ) )
            {
               tumorValues[ line, j ]++;
               model.TumorCases[ line, j ].Add( c );
            }

            // Only a patient's first case in a column raises row 3 and is listed there.
            if ( tumorPatients[ j ].Add( c.PatientId ) )
            {
               tumorValues[ 3, j ]++;
               model.TumorCases[ 3, j ].Add( c );
            }
         }
      }

      UpdateOverviewTable( model, overviewValues );
      UpdateTumorTable( model, tumorValues );
      VerifyCaseCount( model );
   }

   /// <summary>
   /// The Conditional attribute drops calls to this method from builds without the DEBUG symbol.
   /// </summary>
   [Conditional( "DEBUG" )]
   private static void VerifyCaseCount( ViewModel model )
   {
      for ( int i = 0, yi = model.OverviewCases.GetLength( 0 ); i < yi; i++ )
      {
         for ( int j = 1, xi = model.OverviewCases.GetLength( 1 ); j < xi; j++ )
         {
            if ( i == 5 ){
               model.OverviewCases[ i, j ].Sum( x => x.TotalDeficits );
            }
            else if ( i == 6 )
            {
               model.OverviewCases[ i, j ].Sum( x => x.TotalWarnings );
            }
         }
      }

      for ( int i = 0, yi = model.TumorCases.GetLength( 0 ); i < yi; i++ )
      {
         for ( int j = 1, xi = model.TumorCases.GetLength( 1 ); j < xi; j++ )
         {
         }
      }
   }

   /// <summary>
   /// Copies every value column including total, because the loop already counted into the total
   /// column.
   /// </summary>
   private static void UpdateTumorTable( ViewModel model, int[,] tumorValues )
   {
      for ( int i = 0; i < model.Tumors.Rows.Count; i++ )
      {
         for ( int j = 1; j < model.Tumors.Columns.Count; j++ )
         {
            model.Tumors.Rows[ i ][ j ] = tumorValues[ i, j ];
         }
      }
   }

   /// <summary>
   /// Example: a row with 2 in year0 and 1 in noyear gets 3 in total, and its total-column list
   /// receives the case lists of columns 1 to Count-2 in that order.
   /// </summary>
   private static void UpdateOverviewTable( ViewModel model, int[,] overviewValues )
   {
      for ( int i = 0; i < model.Overview.Rows.Count; i++ )
      {
         int total = 0;
         for ( int j = 1; j < model.Overview.Columns.Count - 1; j++ )
         {
            int value             = overviewValues[ i, j ];
            var casesByLineAndCat = model.OverviewCases[ i, j ];

            // set the table value for the given line and case-date category
            model.Overview.Rows[ i ][ j ] = value;

            // add the value of the given line and case-date category to the count for that line
            total += value;

            // add the list of cases to the list for that line and category "Total"
            model.OverviewCases[ i, model.Overview.Columns.Count - 1 ].AddRange( casesByLineAndCat );
         }

         model.Overview.Rows[ i ][ model.Overview.Columns.Count - 1 ] = total;
      }
   }

   /// <summary>
   /// Dated cases outside the start/end range or after the audit year are dropped. Undated cases
   /// pass the date checks and are dropped only when ShowCasesWithoutDate is off. A case flagged
   /// both primary and non-primary is dropped if either type is disabled.
   /// </summary>
   private bool ShouldSkipCase(
      CaseOverview  c,
      DateTime      startDate,
      DateTime      endDate,
      FilterSettings filter
   )
   {
      var caseYear = CaseDateUtil.GetCaseDate( c );
      if ( caseYear.HasValue && caseYear.Value < startDate )
      {
         return true;
      }

      if ( caseYear.HasValue && caseYear.Value > endDate )
      {
         return true;
      }

      if ( caseYear.HasValue )
      {
         if ( caseYear.Value.Year > _dataService.AuditYear )
         {
            return true;
         }
      }

      if ( !caseYear.HasValue && !filter.ShowCasesWithoutDate )
      {
         return true;
      }

      if ( c.IsPrimaryCase && !filter.UsePrimaryCase )
      {
         return true;
      }

      if ( c.IsNonPrimaryCase && !filter.UseNonPrimaryCase )
      {
         return true;
      }

      if ( filter.OnlyDocumentationDone && !c.IsDocumentationDone )
      {
         return true;
      }

      return false;
   }

   /// <summary>
   /// The number of years back from the audit year picks the column: 0 gives Year0, 3 gives Year3,
   /// 7 gives Years_5_to_9 and 12 gives Years_after_9, while a later year gives FutureCase.
   /// </summary>
   private CaseAge ClassifyCaseToYear(
      CaseOverview c,
      int         auditYear
   )
   {
      var caseYear = CaseDateUtil.GetCaseYear( c );
      if ( caseYear is null )
      {
         return CaseAge.NoYear;
      }

      int years;
      if ( caseYear > auditYear )
      {
         return CaseAge.FutureCase;
      }
      years = auditYear - caseYear!.Value;
      if ( years <= 4 )
      {
         return (CaseAge)( years + 1 );
      }

      if ( years >= 5 && years <= 9 )
      {
         return CaseAge.Years_5_to_9;
      }

      return CaseAge.Years_after_9;
   }
}
