using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Follow_Up_Melder;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Gesamtbeurteilung_Tumorstatus;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Verlauf_Tumorstatus_Lymphknoten;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Verlauf_Tumorstatus_Fernmetastasen;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Zweittumor;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;

/*
 * Einleitung:
 * Diese Klasse implementiert NUR die PNT_L‑Logik – ohne Abhängigkeit von Top100Survivor
 * oder anderen Kategorien. Die PNT_L‑Bedingung lässt sich in folgende Schritte zerlegen:
 *
 * 1) Basisprüfungen:
 *    - caseOverview.CaseCategory ist in { NO, CategoryONV, CategoryONN, CategoryONPatientKeinGewebe } (a primary case)
 *    - Kein Tod vor deathCompareDate (erster Tag des Indikatorjahres),
 *      falls caseOverview.Patient.DeathDate vorhanden ist.
 *
 * 2) Residualstatus OR Tumorstatus:
 *    - xmlCase.Diagnose.Gesamtbeurteilung_Residualstatus in { "R1", "R2", "R1is", "R1cy+", "RX" }
 *    - ODER xmlCase.Diagnose.Gesamtbeurteilung_Tumorstatus in
 *      { "T", "K", "P", "D", "B", "R", "Y", "U", "X" }
 *
 * 3) caseOverview.DateDiagnosis ist nicht null.
 *
 * 4) Mindestens ein FUP (Follow-Up) im Zeitraum
 *    [anyFUPCompareDateStart .. anyFUPCompareDateEnd], wo FUP erfüllt:
 *    - vit_stat = "T" || vit_stat = "L"
 *    - follow_up_melder ∈ Follow_Up_Melder_values.All
 *    - Gesamtbeurteilung_Tumorstatus ∈ Gesamtbeurteilung_Tumorstatus_values.All
 *    - Verlauf_Lokaler_Tumorstatus ∈ Tumorstatus_values.All
 *    - Verlauf_Tumorstatus_Lymphknoten ∈ Verlauf_Tumorstatus_Lymphknoten_values.All
 *    - Verlauf_Tumorstatus_Fernmetastasen ∈ Verlauf_Tumorstatus_Fernmetastasen_values.All
 *    - Zweittumor ∈ Zweittumor_values.All
 *
 * => Falls Tod vor deathCompareDate => Kategorie nicht zutreffend.
 */
internal class CategoryPNT_L : ICategoryEQEvaluator
{
    /// <summary>
    /// Fixed category this evaluator reports; each of the four classes returns a different value,
    /// so the classes cannot share one implementation through this property.
    /// </summary>
    public LungeCaseEQCategory CategoryEQ => LungeCaseEQCategory.PrimaerPnt_Lebend;

    /// <summary>
    /// Prüft, ob der CaseOverview/Pat/FUP-Daten die PNT_L‑Kriterien erfüllen.
    /// Die Vergleichsdaten orientieren sich hier an MainApp.Instance.DataService.PreIndicatorYear etc.,
    /// ohne oberflächlichen "latestFollowUp" oder sonstiges.
    /// </summary>
    public bool CaseMatches(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        // Beispiel: letzter Tag im Vorjahr als "dath-Vergleichsdatum"
        DateTime deathCompareDate = new DateTime(MainApp.Instance.DataService.IndicatorYear, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        // Zeitfenster für allgemeine FUPs (anyFUPCompareDateStart .. anyFUPCompareDateEnd).
        DateTime diagDateCompareBeginDate = new DateTime(MainApp.Instance.DataService.PreIndicatorYear, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // The follow-up window ends today, not at a fixed year end, so the same case can change
        // result from one day to the next as new follow-ups come inside the window.
        DateTime timeframeEndDate = DateTime.Today.ToUniversalTime();

        // The window starts on 1 January of the year before the indicator year. For indicator year
        // 2024 it opens on 2024-01-01 minus one year, that is 2023-01-01, and runs to today.
        bool result = ComputePNT_L(caseOverview, xmlCase, deathCompareDate, diagDateCompareBeginDate, timeframeEndDate);
        return result;
    }

    /*
     * --------------------------------------------
     *  LOGIK: KEINE Top100Survivor-Abhängigkeit
     * --------------------------------------------
     */
    public static bool ComputePNT_L(
        CaseOverview caseOverview,
        OncoBoxLungePatientFall xmlCase,
        DateTime deathCompareDate,
        DateTime anyFUPCompareDateStart,
        DateTime anyFUPCompareDateEnd
    )
    {
        // A) Basisprüfungen:
        //    1) CaseCategory in { NO, CategoryONV, CategoryONN, CategoryONPatientKeinGewebe } (a primary case)
        if (!caseOverview.CaseCategory.In(LungeCaseCategory.Primaerfaelle))
        {
            // Cases outside these six categories are never in PNT_L, whatever their status or
            // follow-ups.
            return false;
        }

        //    2) Kein Tod (oder DeathDate <  deathCompareDate)
        if (caseOverview.Patient.DeathDate.HasValue)
        {
            // A death on or after 1 January of the indicator year still passes; only a death
            // strictly before that instant excludes the case. A missing death date also passes.
            if (caseOverview.Patient.DeathDate.Value < deathCompareDate)
            {
                return false;
            }
        }

        // B) Residualstatus OR Tumorstatus -> R1, R2, R1is, R1cy+, RX OR T,K,P,D,B,R,Y,U,X
        if (!new List<string> { "R1", "R2", "R1is", "R1cy+", "RX" }.Contains(
                 xmlCase.Diagnose.Gesamtbeurteilung_Residualstatus)
            &&
            !new List<string> { "T", "K", "P", "D", "B", "R", "Y", "U", "X" }.Contains(
                 xmlCase.Diagnose.Gesamtbeurteilung_Tumorstatus))
        {
            // Either condition is enough: the diagnosis needs only a residual code or a tumour
            // status code from these lists. The match is exact and case-sensitive, so "r1" or "RX
            // " does not count.
            return false;
        }

        // C) Diagnosedatum muss vorhanden sein
        if (caseOverview.DateDiagnosis == null)
            return false;

        // diagDate is read here, but the follow-up window below is built from the parameters, not
        // from diagDate.
        DateTime diagDate = caseOverview.DateDiagnosis.Value;

        // D) Mindestens ein FUP im Zeitraum [anyFUPCompareDateStart .. anyFUPCompareDateEnd],
        //    der die PNT_L‑spezifischen Bedingungen erfüllt (vit_stat = "T" || "L", Zweittumor etc.)
        var followUps = FollowUpHelper.GetAllFollowUpsInPeriod(caseOverview, anyFUPCompareDateStart, anyFUPCompareDateEnd, withPerformed: true);
        // One qualifying follow-up is enough. The code lists are compared case-insensitively,
        // unlike the exact vit_stat test. A case with no follow-ups in the window fails here.
        if (!followUps.Any(fup =>
            (fup.Vitalstatus == "T" || fup.Vitalstatus == "L")
            && Follow_Up_Melder_values.All.Contains(fup.Follow_Up_Melder,     StringComparer.OrdinalIgnoreCase)         // follow_up_melder
            && Gesamtbeurteilung_Tumorstatus_values.All.Contains(fup.Gesamtbeurteilung_Tumorstatus, StringComparer.OrdinalIgnoreCase)    // gesamtbeurteilung_tumorstatus
            && Tumorstatus_values.All.Contains(fup.Verlauf_Lokaler_Tumorstatus, StringComparer.OrdinalIgnoreCase)    // verlauf_lokaler_tumorstatus
            && Verlauf_Tumorstatus_Lymphknoten_values.All.Contains(fup.Verlauf_Tumorstatus_Lymphknoten, StringComparer.OrdinalIgnoreCase)    // verlauf_tumorstatus_lymphknoten
            && Verlauf_Tumorstatus_Fernmetastasen_values.All.Contains(fup.Verlauf_Tumorstatus_Fernmetastasen, StringComparer.OrdinalIgnoreCase)    // verlauf_tumorstatus_fernmetastasen
            && Zweittumor_values.All.Contains(fup.Zweittumor, StringComparer.OrdinalIgnoreCase)    // zweittumor
        ))
        {
            // withPerformed is true here, which the death-branch evaluators do not use for their
            // diagnosis-to-year-end window.
            return false;
        }

        // Alle Bedingungen erfüllt => PNT_L
        return true;
    }
}
