/*
 * Rates a year against a first registration date as "nicht relevant", "EZ" or "relevant" and
 * returns that label.
 */
namespace OncoBox2.Features._Shared.MatrixEQ;

public class RelevantMatrixYears
{
    public static string SetRelevanteNachsorgejahre(int aYear, DateTime firstRegistrationDate)
    {
        var aNachsorgeJahrRelevance = string.Empty;

        // An unset date (DateTime.MinValue) is not relevant for any year; for first year Y, Y-1
        // gives "nicht relevant", Y gives "EZ" and Y+1 gives "relevant".
        if (aYear < firstRegistrationDate.Year || firstRegistrationDate == DateTime.MinValue)
            aNachsorgeJahrRelevance = "nicht relevant";
        else if (aYear == firstRegistrationDate.Year)
            aNachsorgeJahrRelevance = "EZ";
        else if (aYear > firstRegistrationDate.Year) aNachsorgeJahrRelevance = "relevant";

        return aNachsorgeJahrRelevance;
    }
}
