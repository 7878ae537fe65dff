using OncoBox2.Extensions;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;

/// <summary>
/// Collects follow-ups across every case of the patient, filtered by examination date.
/// </summary>
internal static class FollowUpHelper
{
    /// <summary>
    /// Získá všechny Follow-Upy pacienta, široce mimo aktuální případ, ve kterém
    /// se nachazí parametr caseOverview z datového intervalu.
    /// </summary>
    /// <param name="caseOverview">Parametr, který obsahuje pacienta a jeho případy spolu s daty z jeho xml (caseOverview.Patient i caseOverview.Patient.Cases[i].OriginalXmlData)</param>
    /// <param name="dateFrom">Od kdy se mají folloupy přebírat</param>
    /// <param name="dateTo">Do kdy se mají folloupy přebírat</param>
    /// <returns>Seznam Follow-Upů pacienta, které byly v dobu této metody v db</returns>
    public static List<OncoBoxLungePatientFallFollow_Up> GetAllFollowUpsInPeriod(CaseOverview caseOverview, DateTime dateFrom, DateTime dateTo, bool withPerformed = false)
    {
        // An empty list comes back when nothing matches; callers treat that as no follow-up.
        List<OncoBoxLungePatientFallFollow_Up> allPatientFollowUps = new List<OncoBoxLungePatientFallFollow_Up>();
        caseOverview.Patient.Cases.ForEach(c =>
        {
            // Only dates are compared, so time of day is ignored. The lower bound is exclusive
            // unless withPerformed is set, and the upper bound is always inclusive. A
            // follow-up with no parseable date yields null and is never included.
            List<OncoBoxLungePatientFallFollow_Up> casePatientFollowUps = c.OriginalXmlData.Follow_Up.Where(f => withPerformed ? f.Untersuchungsdatum_Verlauf.FromXmlDate()?.Date >= dateFrom.Date && f.Untersuchungsdatum_Verlauf.FromXmlDate()?.Date <= dateTo.Date : f.Untersuchungsdatum_Verlauf.FromXmlDate()?.Date > dateFrom.Date && f.Untersuchungsdatum_Verlauf.FromXmlDate()?.Date <= dateTo.Date).ToList();
            allPatientFollowUps.AddRange(casePatientFollowUps);
        });

        return allPatientFollowUps;
    }
}
