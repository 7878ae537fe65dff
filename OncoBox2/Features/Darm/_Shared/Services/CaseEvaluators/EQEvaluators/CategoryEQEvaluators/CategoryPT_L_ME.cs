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
 * Diese Klasse implementiert NUR die PT_L_ME‑Logik – ohne Abhängigkeit von Top100Survivor
 * oder anderen Kategorien. Die PT_L_ME‑Bedingung lässt sich in folgende Schritte zerlegen:
 *
 * 1) Basisprüfungen:
 *    - caseOverview.CaseCategory ist in { ONV, ONN, E, NO, WW } (the primary cases)
 *    - Kein Tod vor deathCompareDate (erster Tag des Indikatorjahres),
 *      falls caseOverview.Patient.DeathDate vorhanden ist.
 *
 * 2) Residualstatus = R0 OR Tumorstatus = V:
 *    - xmlCase.Diagnose.Gesamtbeurteilung_Residualstatus = "R0"
 *    - ODER xmlCase.Diagnose.Gesamtbeurteilung_Tumorstatus = "V"
 *
 * 3) caseOverview.DateDiagnosis ist nicht null.
 *
 * 4) Mindestens ein FUP vom Diagnosedatum bis zum letzten Vorjahrestag (fupCompareDate):
 *    - vit_stat = "L"
 *    - Gesamtbeurteilung_Tumorstatus ∈ Gesamtbeurteilung_Tumorstatus_values.All
 *    - Verlauf_Lokaler_Tumorstatus = "R" || Verlauf_Tumorstatus_Lymphknoten = "R" || Verlauf_Tumorstatus_Fernmetastasen = "R" || Zweittumor = "J"
 *
 * 5) Mindestens ein FUP im Zeitraum [anyFUPCompareDateStart .. anyFUPCompareDateEnd],
 *    wo FUP erfüllt:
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
internal class CategoryPT_L_ME : ICategoryEQEvaluator
{
    /// <summary>
    /// Fixed category for this evaluator. It uses two follow-up windows, and both must contain a
    /// match.
    /// </summary>
    public DarmCaseEQCategory CategoryEQ => DarmCaseEQCategory.PT_L_ME;

    /// <summary>
    /// Prüft, ob der CaseOverview/Pat/FUP-Daten die PT_L_ME‑Kriterien erfüllen.
    /// Die Vergleichsdaten orientieren sich hier an MainApp.Instance.DataService.PreIndicatorYear etc.,
    /// ohne oberflächlichen "latestFollowUp" oder sonstiges.
    /// </summary>
    public bool CaseMatches(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        // Beispiel: letzter Tag im Vorjahr als "dath-Vergleichsdatum"
        DateTime deathCompareDate = new DateTime(MainApp.Instance.DataService.IndicatorYear, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // Neues Sonderfall FUP PT_L_ME
        DateTime fupCompareDate = new DateTime(MainApp.Instance.DataService.PreIndicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc);

        // Zeitfenster für allgemeine FUPs (anyFUPCompareDateStart .. anyFUPCompareDateEnd).
        DateTime diagDateCompareBeginDate = new DateTime(MainApp.Instance.DataService.PreIndicatorYear, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // For indicator year 2024 the second window is 2023-01-01 to 2023-12-31 23:59:59 UTC, a
        // fixed year, unlike PNT_L and PT_L_OE, which run to today.
        DateTime timeframeEndDate = new DateTime(MainApp.Instance.DataService.PreIndicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc);

        // Argument order matters: the fourth argument ends the window that starts at diagnosis,
        // and the last two bound the general follow-up window.
        bool result = ComputePT_L_ME(caseOverview, xmlCase, deathCompareDate, fupCompareDate, diagDateCompareBeginDate, timeframeEndDate);
        return result;
    }

    /*
     * --------------------------------------------
     *  LOGIK: KEINE Top100Survivor-Abhängigkeit
     * --------------------------------------------
     */
    public static bool ComputePT_L_ME(
        CaseOverview caseOverview,
        OncoBoxDarmPatientFall xmlCase,
        DateTime deathCompareDate,
        DateTime fupCompareDate,
        DateTime anyFUPCompareDateStart,
        DateTime anyFUPCompareDateEnd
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
            // Same primary case categories as PNT_L.
            return false;
        }

        //    2) Kein Tod (oder DeathDate <  deathCompareDate)
        if (caseOverview.Patient.DeathDate.HasValue)
        {
            if (caseOverview.Patient.DeathDate.Value < deathCompareDate)
            {
                // Same death rule as PNT_L: only a death before 1 January of the indicator year
                // excludes the case.
                return false;
            }
        }

        // B) Residualstatus OR Tumorstatus -> R0 OR V
        if (xmlCase.Diagnose.Gesamtbeurteilung_Residualstatus != "R0" && // Residualstatus
            xmlCase.Diagnose.Gesamtbeurteilung_Tumorstatus != "V")       // Tumorstatus
        {
            // Only "R0" or "V", compared exactly. A case with both fields null or empty fails
            // here.
            return false;
        }

        // C) Diagnosedatum muss vorhanden sein
        if (caseOverview.DateDiagnosis == null)
            return false;

        // diagDate opens the first window, so it must be set before step D runs.
        var diagDate = caseOverview.DateDiagnosis.Value;

        // D) Mindestens ein FUP vom Diagnosedatum bis zum letzten Tag des Vorjahres (bzw. Vergleichsdatum):
        //    - vit_stat == "L"
        //    - Gesamtbeurteilung_Tumorstatus ∈ Gesamtbeurteilung_Tumorstatus_values.All
        //    - Verlauf_Lokaler_Tumorstatus = "R" || Verlauf_Tumorstatus_Lymphknoten = "R" || Verlauf_Tumorstatus_Fernmetastasen = "R" || Zweittumor = "J"
        var followUps1 = FollowUpHelper.GetAllFollowUpsInPeriod(caseOverview, diagDate, fupCompareDate, dateFromCanBeEqual: false);
        // This needs a living follow-up that reports a local, lymph node or distant recurrence
        // ("R") or a second tumour ("J"). These codes are compared case-sensitively, while
        // Gesamtbeurteilung_Tumorstatus is compared against its list case-insensitively.
        if (!followUps1.Any(fup =>
            (fup.Vitalstatus == "L")
            && Gesamtbeurteilung_Tumorstatus_values.All.Contains(fup.Gesamtbeurteilung_Tumorstatus, StringComparer.OrdinalIgnoreCase)    // gesamtbeurteilung_tumorstatus
            && (fup.Verlauf_Lokaler_Tumorstatus == "R" || fup.Verlauf_Tumorstatus_Lymphknoten == "R" || fup.Verlauf_Tumorstatus_Fernmetastasen == "R" || fup.Zweittumor == "J")
        ))
        {
            // If there are no follow-ups from diagnosis to the end of the year before the
            // indicator year, the case fails, so it can never be PT_L_ME without at least one
            // recorded event.
            return false;
        }

        // E) Mindestens ein FUP im Zeitraum [anyFUPCompareDateStart .. anyFUPCompareDateEnd],
        //    der die PT_L_ME‑spezifischen Bedingungen erfüllt!
        var followUps2 = FollowUpHelper.GetAllFollowUpsInPeriod(caseOverview, anyFUPCompareDateStart, anyFUPCompareDateEnd, dateFromCanBeEqual: true);
        // This check runs independently of step D. The same follow-up may satisfy both checks if
        // it lies in both windows and meets both sets of conditions.
        if (!followUps2.Any(fup =>
            (fup.Vitalstatus == "T" || fup.Vitalstatus == "L")
            && Follow_Up_Melder_values.All.Contains(fup.Follow_Up_Melder,     StringComparer.OrdinalIgnoreCase)  // follow-up-melder
            && Gesamtbeurteilung_Tumorstatus_values.All.Contains(fup.Gesamtbeurteilung_Tumorstatus, StringComparer.OrdinalIgnoreCase)  // gesamtbeurteilung_tumorstatus
            && Tumorstatus_values.All.Contains(fup.Verlauf_Lokaler_Tumorstatus, StringComparer.OrdinalIgnoreCase)  // verlauf_lokaler_tumorstatus
            && Verlauf_Tumorstatus_Lymphknoten_values.All.Contains(fup.Verlauf_Tumorstatus_Lymphknoten, StringComparer.OrdinalIgnoreCase)  // verlauf_tumorstatus_lymphknoten
            && Verlauf_Tumorstatus_Fernmetastasen_values.All.Contains(fup.Verlauf_Tumorstatus_Fernmetastasen, StringComparer.OrdinalIgnoreCase)  // verlauf_tumorstatus_fernmetastasen
            && Zweittumor_values.All.Contains(fup.Zweittumor, StringComparer.OrdinalIgnoreCase)  // zweittumor
        ))
        {
            // dateFromCanBeEqual is true only for this general window, matching PNT_L.
            return false;
        }

        // Alle Bedingungen erfüllt => PT_L_ME
        return true;
    }
}
