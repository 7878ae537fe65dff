using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Follow_Up.Follow_Up_Melder;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Follow_Up.Gesamtbeurteilung_Tumorstatus;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Follow_Up.Verlauf_Tumorstatus_Lymphknoten;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Follow_Up.Verlauf_Tumorstatus_Fernmetastasen;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Follow_Up.Zweittumor;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;

/*
 * Einleitung:
 * Diese Klasse implementiert NUR die PNT_V‑Logik – ohne Abhängigkeit von Top100Survivor
 * oder anderen Kategorien. Die PNT_V‑Bedingung lässt sich in folgende Schritte zerlegen:
 *
 * 1) Basisprüfungen:
 *    - caseOverview.CaseCategory ist in { ONV, ONN, E, NO, WW } (the primary cases)
 *    - caseOverview.Patient.DeathDate ist vorhanden und liegt nicht nach
 *      compareDate (letzter Tag des Vorjahres).
 *
 * 2) Residualstatus OR Tumorstatus:
 *    - xmlCase.Diagnose.Gesamtbeurteilung_Residualstatus in { "R1", "R2", "R1is", "R1cy+", "RX" }
 *    - ODER xmlCase.Diagnose.Gesamtbeurteilung_Tumorstatus in
 *      { "T", "K", "P", "D", "B", "R", "Y", "U", "X" }
 *
 * 3) caseOverview.DateDiagnosis ist nicht null.
 *
 * 4) Mindestens ein FUP (Follow-Up) im Zeitraum
 *    [DateDiagnosis .. compareDate], wo FUP erfüllt:
 *    - vit_stat = "T"
 *    - Gesamtbeurteilung_Tumorstatus ∈ Gesamtbeurteilung_Tumorstatus_values.All
 *    - Verlauf_Lokaler_Tumorstatus ∈ Tumorstatus_values.All
 *    - Verlauf_Tumorstatus_Lymphknoten ∈ Verlauf_Tumorstatus_Lymphknoten_values.All
 *    - Verlauf_Tumorstatus_Fernmetastasen ∈ Verlauf_Tumorstatus_Fernmetastasen_values.All
 *    - Zweittumor ∈ Zweittumor_values.All
 *
 * => Ohne Tod bis compareDate => Kategorie nicht zutreffend.
 */
internal class CategoryPNT_V : ICategoryEQEvaluator
{
    /// <summary>
    /// Fixed category for this evaluator. PNT_V needs a recorded death, unlike the three living
    /// categories.
    /// </summary>
    public DarmCaseEQCategory CategoryEQ => DarmCaseEQCategory.PNT_V;

    /// <summary>
    /// Prüft, ob der CaseOverview/Pat/FUP-Daten die PNT_V‑Kriterien erfüllen.
    /// Die Vergleichsdaten orientieren sich hier an MainApp.Instance.DataService.PreIndicatorYear etc.,
    /// ohne oberflächlichen "latestFollowUp" oder sonstiges.
    /// </summary>
    public bool CaseMatches(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        // Beispiel: letzter Tag im Vorjahr als "dath-Vergleichsdatum"
        DateTime compareDate = new DateTime(MainApp.Instance.DataService.PreIndicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc);

        // The single compare date serves as both the death cutoff and the end of the follow-up
        // window. For indicator year 2024 that is 2023-12-31 23:59:59 UTC.
        bool result = Compute_PNT_V(caseOverview, xmlCase, compareDate);
        return result;
    }

    /*
     * --------------------------------------------
     *  LOGIK: KEINE Top100Survivor-Abhängigkeit
     * --------------------------------------------
     */
    public static bool Compute_PNT_V(
        CaseOverview caseOverview,
        OncoBoxDarmPatientFall xmlCase,
        DateTime compareDate
    )
    {
        // A) Basisprüfungen:
        //    1) CaseCategory in { ONV, ONN, E, NO, WW } (the primary cases)
        if (caseOverview.CaseCategory != DarmCaseCategory.ONV &&
            caseOverview.CaseCategory != DarmCaseCategory.ONN &&
            caseOverview.CaseCategory != DarmCaseCategory.E &&
            caseOverview.CaseCategory != DarmCaseCategory.NO &&
            caseOverview.CaseCategory != DarmCaseCategory.WW)
        {
            // Same primary case categories as the other evaluators in this set.
            return false;
        }

        //    2) Tod (caseOverview.Patient.DeathDate.HasValue and <= compareDate)
        if (!caseOverview.Patient.DeathDate.HasValue)
        {
            // A case without a death date can never be PNT_V.
            return false;
        }
        // A death at exactly compareDate still passes, because the test is strictly greater. A
        // death one second later, on 1 January of the indicator year, fails, and that case falls
        // to the living categories instead.
        if (caseOverview.Patient.DeathDate.Value > compareDate)
        {
            return false;
        }

        // B) Residualstatus OR Tumorstatus -> R1, R2, R1is, R1cy+, RX OR T,K,P,D,B,R,Y,U,X
        if (!new List<string> { "R1", "R2", "R1is", "R1cy+", "RX" }.Contains(
                 xmlCase.Diagnose.Gesamtbeurteilung_Residualstatus)
            &&
            !new List<string> { "T", "K", "P", "D", "B", "R", "Y", "U", "X" }.Contains(
                 xmlCase.Diagnose.Gesamtbeurteilung_Tumorstatus))
        {
            // Same diagnosis code lists as PNT_L, also matched exactly and case-sensitively.
            return false;
        }

        // C) Diagnosedatum muss vorhanden sein
        if (caseOverview.DateDiagnosis == null)
            return false;

        // Unlike PNT_L, the follow-up window here starts at the diagnosis date, so follow-ups
        // before diagnosis are never considered.
        var diagDate = caseOverview.DateDiagnosis.Value;

        // D) Mindestens ein FUP im Zeitraum [diagDate .. compareDate],
        //    der die PNT_V‑spezifischen Bedingungen erfüllt (vit_stat = "T")
        var followUps = FollowUpHelper.GetAllFollowUpsInPeriod(caseOverview, diagDate, compareDate, dateFromCanBeEqual: false);
        // At least one follow-up in [diagDate .. compareDate] must have vit_stat "T". The
        // follow-up reporter is not checked here, and dateFromCanBeEqual is false.
        if (!followUps.Any(fup =>
            (fup.Vitalstatus == "T")
            && Gesamtbeurteilung_Tumorstatus_values.All.Contains(fup.Gesamtbeurteilung_Tumorstatus, StringComparer.OrdinalIgnoreCase)    // gesamtbeurteilung_tumorstatus
            && Tumorstatus_values.All.Contains(fup.Verlauf_Lokaler_Tumorstatus, StringComparer.OrdinalIgnoreCase)    // verlauf_lokaler_tumorstatus
            && Verlauf_Tumorstatus_Lymphknoten_values.All.Contains(fup.Verlauf_Tumorstatus_Lymphknoten, StringComparer.OrdinalIgnoreCase)    // verlauf_tumorstatus_lymphknoten
            && Verlauf_Tumorstatus_Fernmetastasen_values.All.Contains(fup.Verlauf_Tumorstatus_Fernmetastasen, StringComparer.OrdinalIgnoreCase)    // verlauf_tumorstatus_fernmetastasen
            && Zweittumor_values.All.Contains(fup.Zweittumor, StringComparer.OrdinalIgnoreCase)    // zweittumor
        ))
        {
            // With no follow-up in the window, or none with "T", the case is rejected even when
            // the death date is set.
            return false;
        }

        // Alle Bedingungen erfüllt => PNT_V
        return true;
    }
}
