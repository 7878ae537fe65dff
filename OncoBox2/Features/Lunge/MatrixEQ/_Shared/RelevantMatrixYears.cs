/*
 * Labels a year by comparing it with a registration date's year: earlier years and an unset
 * (MinValue) date give "nicht relevant", the same year gives "EZ", and later years give
 * "relevant".
 */
namespace OncoBox2.Features.Lunge.MatrixEQ._Shared;

internal class RelevantMatrixYears
{
   public static string SetRelevanteNachsorgejahre(
      int     aYear,
      DateTime firstRegistrationDate
   )
   {
      var anz = string.Empty;
      if ( aYear < firstRegistrationDate.Year || firstRegistrationDate == DateTime.MinValue )
      {
         anz = "nicht relevant";
      }
      else if ( aYear == firstRegistrationDate.Year )
      {
         anz = "EZ";
      }
      else if ( aYear > firstRegistrationDate.Year )
      {
         anz = "relevant";
      }

      return anz;
   }
}
