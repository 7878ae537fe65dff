using System.Data;
using OncoBox2.Features.Lunge._Shared.Models;

namespace OncoBox2.Features.Lunge.Overview.Models;

public record ViewModel
{
   /// <summary>
   /// Row order fixes the row indexes used elsewhere; rows 5 and 6 are read as deficit and warning
   /// counts. The leading spaces and size tag are part of the shown text.
   /// </summary>
   private static readonly string[] OverviewTableLines = new string[]
   {
      "Falldatensätze gesamt"            , // 0
      "Falldatensätze ohne Relevanz"     , 
      "Falldatensätze nicht verwertbar"  , 
      "Falldatensätze verwertbar"        ,
      "      <size=-1>davon ohne Defizit</size>",
      "Anzahl Defizite"                  , 
      "Anzahl Hinweise"                  , // 6      
   };

   private static readonly string[] TumorTableLines = new string[]
   {
      "Primärfälle"        , 
      "Nicht-Primärfälle"  ,  
      "Gesamt Fälle"       , 
      "Gesamt Patienten"   ,
   };

   /// <summary>
   /// The tables are built first because MakeCaseList takes its dimensions from them.
   /// </summary>
   public ViewModel( int? indicatorYear )
   {
      Overview = MakeOverviewTable();
      Tumors   = MakeTumorTable();

      Filter = new FilterSettings( indicatorYear );

      OverviewCases = MakeCaseList( Overview );
      TumorCases    = MakeCaseList( Tumors );
   }

   public DataTable Overview { get; private set; } // matrix counting cases by line and case-date category

   // contains all relevant cases and patients by tumor classification in columns category1...category3, category4==total
   public DataTable Tumors { get; private set; }

   /// <summary>
   /// Set only through ResetCaseData.
   /// </summary>
   public int TotalCases { get; private set; }

   public int MatchingCases { get; set; }

   public int MatchingPatients { get; set; }

   public FilterSettings Filter { get; private set; }

   public List<CaseOverview>[,] OverviewCases { get; private set; } // matrix with case lists per overview-table
   public List<CaseOverview>[,] TumorCases    { get; private set; } // matrix with case lists per tumor-table

   /// <summary>
   /// Adjust to new coale source data
   /// </summary>
   /// <param name="totalCases"></param>
   public void ResetCaseData( int totalCases )
   {
      TotalCases      = totalCases;
      MatchingCases   = default;
      MatchingPatients = default;

      // Only the case lists are cleared, keeping the same list instances; table cell values stay
      // until the tables are refilled.
      foreach ( var col in OverviewCases )
      {
         col.Clear();
      }

      foreach ( var cats in TumorCases )
      {
         cats.Clear();
      }
   }

   /// <summary>
   /// Return a matrix with as many <see cref="CaseOverview"/> lists as
   /// there are rows in the given <see cref="System.Data.DataTable"/>
   /// and as many categories (second list index) as there are columns
   /// per row in the given <see cref="DataTable"/>
   /// </summary>
   /// <param name="totals">Defines the number of lists</param>
   /// <returns></returns>
   /// <remarks>See <see cref="OverviewCases"/> and <see cref="TumorCases"/><br/>
   /// that means that there's one inner list for every cell in the underlying
   /// <see cref="Overview"/> and <see cref="Tumors"/> tables</remarks>
   private List<CaseOverview>[,] MakeCaseList( DataTable totals )
   {
      // One list per table cell, the description column included, so list and table indexes match;
      // every cell starts with an empty list, never null.
      var arr = new List<CaseOverview>[ totals.Rows.Count, totals.Columns.Count ];
      for ( var r = 0; r < totals.Rows.Count; r++ )
      {
         for ( var c = 0; c < totals.Columns.Count; c++ )
         {
            arr[ r, c ] = [];
         }
      }

      return arr;
   }

   private DataTable MakeTumorTable()
   {
      var t = new DataTable();
      // Five columns: description, then cat0 to cat2, then total.
      t.Columns.Add( "description", typeof( string ) );
      for ( var i = 0; i < 3; i++ )
      {
         t.Columns.Add( $"cat{i}", typeof( int ) );
      }

      t.Columns.Add( "total", typeof( int ) );

      foreach ( var s in TumorTableLines )
      {
         // Numeric cells start at 0 so a row never holds DBNull before it is filled.
         var values = new object[ t.Columns.Count ];
         values[ 0 ] = s;
         for ( var i = 1; i < values.Length; i++ )
         {
            values[ i ] = 0;
         }

         t.Rows.Add( values );
      }

      return t;
   }

   private DataTable MakeOverviewTable()
   {
      var t = new DataTable();
      // Ten columns: description at 0, year0 to year6 at 1 to 7, noyear at 8 and total at 9.
      t.Columns.Add( "description", typeof( string ) );
      for ( var i = 0; i < 7; i++ )
      {
         t.Columns.Add( $"year{i}", typeof( int ) );
      }

      t.Columns.Add( "noyear", typeof( int ) );
      t.Columns.Add( "total" , typeof( int ) );

      foreach ( var s in OverviewTableLines )
      {
         var values = new object[ t.Columns.Count ];
         values[ 0 ] = s;
         for ( var i = 1; i < values.Length; i++ )
         {
            values[ i ] = 0;
         }

         t.Rows.Add( values );
      }

      return t;
   }
}
