using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Follow_Up_Aktiv_Passiv;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Follow_Up_Melder;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Gesamtbeurteilung_Tumorstatus;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Verlauf_Tumorstatus_Lymphknoten;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Verlauf_Tumorstatus_Fernmetastasen;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Zweittumor;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;

/*
 * Einleitung:
 * Diese Klasse implementiert NUR die PT_L_OE‑Logik – ohne Abhängigkeit von Top100Survivor
 * oder anderen Kategorien. Die PT_L_OE‑Bedingung lässt sich in folgende Schritte zerlegen:
 *
 * 1) Basisprüfungen:
 *    - caseOverview.CaseCategory ist in { NO, CategoryONV, CategoryONN, CategoryONPatientKeinGewebe } (a primary case)
 *    - Kein Tod vor deathCompareDate (erster Tag des Indikatorjahres),
 *      falls caseOverview.Patient.DeathDate vorhanden ist.
 *
 * 2) Residualstatus = R0 OR Tumorstatus = V:
 *    - xmlCase.Diagnose.Gesamtbeurteilung_Residualstatus = "R0"
 *    - ODER xmlCase.Diagnose.Gesamtbeurteilung_Tumorstatus = "V"
 *
 * 3) caseOverview.DateDiagnosis ist nicht null.
 *
 * 4) Keine FUPs oder alle FUPs vom Diagnosedatum bis zum letzten Tag des Vorjahres erfüllen:
 *    - vit_stat = "L"
 *    - Gesamtbeurteilung_Tumorstatus = "V" bzw. "U" oder "X" oder null oder nicht vorhanden
 *    - Verlauf_Lokaler_Tumorstatus = "K" bzw. "U" oder "X" oder null oder nicht vorhanden
 *    - Verlauf_Tumorstatus_Lymphknoten = "K" bzw. "U" oder "X" oder null oder nicht vorhanden
 *    - Verlauf_Tumorstatus_Fernmetastasen = "K" bzw. "U" oder "X" oder null oder nicht vorhanden
 *    - Zweittumor = "N" bzw. "U" oder null oder nicht vorhanden
 *
 * 5) Mindestens ein FUP im Zeitraum [anyFUPCompareDateStart .. anyFUPCompareDateEnd],
 *    wo FUP erfüllt:
 *    - vit_stat = "T" || vit_stat = "L"
 *    - follow_up_melder ∈ Follow_Up_Melder_values.All
 *    - follow_up_aktiv_passiv ∈ Follow_Up_Aktiv_Passiv_values.All
 *    - Gesamtbeurteilung_Tumorstatus = "V"
 *    - Verlauf_Lokaler_Tumorstatus = "K"
 *    - Verlauf_Tumorstatus_Lymphknoten = "K"
 *    - Verlauf_Tumorstatus_Fernmetastasen = "K"
 *    - Zweittumor = "N"
 *
 * => Falls Tod vor deathCompareDate => Kategorie nicht zutreffend.
 */
internal class CategoryPT_L_OE : ICategoryEQEvaluator
{
    /// <summary>
    /// Fixed category for this evaluator. It needs the case to stay event-free up to the end of the
    /// year before the indicator year, unlike PT_L_ME.
    /// </summary>
    public LungeCaseEQCategory CategoryEQ => LungeCaseEQCategory.PrimaerPt_Lebend_OhneEreignis;

    /// <summary>
    /// Prüft, ob der CaseOverview/Pat/FUP-Daten die PT_L_OE‑Kriterien erfüllen.
    /// Die Vergleichsdaten orientieren sich hier an MainApp.Instance.DataService.PreIndicatorYear etc.,
    /// ohne oberflächlichen "latestFollowUp" oder sonstiges.
    /// </summary>
    public bool CaseMatches(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {

        // Beispiel: letzter Tag im Vorjahr als "dath-Vergleichsdatum"
        DateTime deathCompareDate = new DateTime(MainApp.Instance.DataService.IndicatorYear, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        //Extra:
        DateTime allFUPsCompareDate = new DateTime(MainApp.Instance.DataService.PreIndicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc);

        // Zeitfenster für allgemeine FUPs (anyFUPCompareDateStart .. anyFUPCompareDateEnd).
        DateTime diagDateCompareBeginDate = new DateTime(MainApp.Instance.DataService.PreIndicatorYear, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        //Extra:
        DateTime anyFUPCompareDateEnd = DateTime.Today.ToUniversalTime();

        // The first window runs from diagnosis to 31 December of the year before the indicator
        // year. The second runs from 1 January of that year to today, so its end moves with the
        // current date.
        bool result = ComputePT_L_OE(caseOverview, xmlCase, deathCompareDate, allFUPsCompareDate, diagDateCompareBeginDate, anyFUPCompareDateEnd);
        return result;
    }

    /*
     * --------------------------------------------
     *  LOGIK: KEINE Top100Survivor-Abhängigkeit
     * --------------------------------------------
     */
    public static bool ComputePT_L_OE(
        CaseOverview caseOverview,
        OncoBoxLungePatientFall xmlCase,
        DateTime deathCompareDate,
        DateTime allFUPsCompareDate,
        DateTime anyFUPCompareDateStart,
        DateTime anyFUPCompareDateEnd
    )
    {
        // A) Basisprüfungen:
        //    1) CaseCategory in { NO, CategoryONV, CategoryONN, CategoryONPatientKeinGewebe } (a primary case)
        if (!caseOverview.CaseCategory.In(LungeCaseCategory.Primaerfaelle))
        {
            // Same six case categories as the other evaluators.
            return false;
        }

        //    2) Kein Tod (oder DeathDate <  deathCompareDate)
        if (caseOverview.Patient.DeathDate.HasValue)
        {
            if (caseOverview.Patient.DeathDate.Value < deathCompareDate)
            {
                // Same death rule as PNT_L and PT_L_ME.
                return false;
            }
        }

        // B) Residualstatus OR Tumorstatus -> R0 OR V
        if (xmlCase.Diagnose.Gesamtbeurteilung_Residualstatus != "R0" && // Residualstatus
            xmlCase.Diagnose.Gesamtbeurteilung_Tumorstatus != "V")       // Tumorstatus
        {
            // Same "R0" or "V" diagnosis rule as PT_L_ME.
            return false;
        }

        // C) Diagnosedatum muss vorhanden sein
        if (caseOverview.DateDiagnosis == null)
            return false;

        // diagDate opens the all-follow-ups window in step D.
        var diagDate = caseOverview.DateDiagnosis.Value;

        // D) Bisher keine FUP oder alle FUPs vom Diagnosedatum bis zum letzten Tag des Vorjahres erfüllen:
        //    - vit_stat = "L"
        //    - Gesamtbeurteilung_Tumorstatus = "V" bzw. "U" oder "X" oder null oder nicht vorhanden
        //    - Verlauf_Lokaler_Tumorstatus = "K" bzw. "U" oder "X" oder null oder nicht vorhanden
        //    - Verlauf_Tumorstatus_Lymphknoten = "K" bzw. "U" oder "X" oder null oder nicht vorhanden
        //    - Verlauf_Tumorstatus_Fernmetastasen = "K" bzw. "U" oder "X" oder null oder nicht vorhanden
        //    - Zweittumor = "N" bzw. "U" oder null oder nicht vorhanden
        var followUps1 = FollowUpHelper.GetAllFollowUpsInPeriod(caseOverview, diagDate, allFUPsCompareDate, withPerformed: false);
        // An empty first window passes this step, because .All alone would also be true on empty
        // and the explicit .Any keeps that rule visible. Each follow-up must be "L", and each
        // status field may be "K"/"V", "U", "X" or blank. For Zweittumor only "N", "U" or blank
        // are allowed, not "X". All comparisons are case-sensitive, and whitespace-only values
        // count as blank.
        if (followUps1.Any() &&
            !followUps1.All(fup =>
            (fup.Vitalstatus == "L")
            && (fup.Gesamtbeurteilung_Tumorstatus == "V" || fup.Gesamtbeurteilung_Tumorstatus == "U" || fup.Gesamtbeurteilung_Tumorstatus == "X" || String.IsNullOrWhiteSpace(fup.Gesamtbeurteilung_Tumorstatus))  // gesamtbeurteilung_tumorstatus
            && (fup.Verlauf_Lokaler_Tumorstatus == "K" || fup.Verlauf_Lokaler_Tumorstatus == "U" || fup.Verlauf_Lokaler_Tumorstatus == "X" || String.IsNullOrWhiteSpace(fup.Verlauf_Lokaler_Tumorstatus))  // verlauf_lokaler_tumorstatus
            && (fup.Verlauf_Tumorstatus_Lymphknoten == "K" || fup.Verlauf_Tumorstatus_Lymphknoten == "U" || fup.Verlauf_Tumorstatus_Lymphknoten == "X" || String.IsNullOrWhiteSpace(fup.Verlauf_Tumorstatus_Lymphknoten))  // verlauf_tumorstatus_lymphknoten
            && (fup.Verlauf_Tumorstatus_Fernmetastasen == "K" || fup.Verlauf_Tumorstatus_Fernmetastasen == "U" || fup.Verlauf_Tumorstatus_Fernmetastasen == "X" || String.IsNullOrWhiteSpace(fup.Verlauf_Tumorstatus_Fernmetastasen))  // verlauf_tumorstatus_fernmetastasen
            && (fup.Zweittumor == "N" || fup.Zweittumor == "U" || String.IsNullOrWhiteSpace(fup.Zweittumor))  // zweittumor
        ))
        {
            // A single follow-up with "T" or an "R"/"J" finding anywhere in the first window
            // excludes the case.
            return false;
        }

        // E) Mindestens ein FUP im Zeitraum [anyFUPCompareDateStart .. anyFUPCompareDateEnd],
        //    der die PT_L_OE‑spezifischen Bedingungen erfüllt!
        var followUps2 = FollowUpHelper.GetAllFollowUpsInPeriod(caseOverview, anyFUPCompareDateStart, anyFUPCompareDateEnd, withPerformed: true);
        // Unlike PT_L_ME, every status here must be exactly "V", "K" or "N". Blanks and "U" or "X"
        // do not count, and Follow_Up_Aktiv_Passiv must also be in its list.
        if (!followUps2.Any(fup =>
            (fup.Vitalstatus == "T" || fup.Vitalstatus == "L")
            && Follow_Up_Melder_values.All.Contains(fup.Follow_Up_Melder,     StringComparer.OrdinalIgnoreCase)  // follow-up-melder
            && Follow_Up_Aktiv_Passiv_values.All.Contains(fup.Follow_Up_Aktiv_Passiv, StringComparer.OrdinalIgnoreCase)  // follow-up-aktiv-passiv
            && (fup.Gesamtbeurteilung_Tumorstatus == "V")
            && (fup.Verlauf_Lokaler_Tumorstatus == "K")
            && (fup.Verlauf_Tumorstatus_Lymphknoten == "K")
            && (fup.Verlauf_Tumorstatus_Fernmetastasen == "K")
            && (fup.Zweittumor == "N")
        ))
        {
            // Together with step D, this requires a fully event-free follow-up in the second
            // window even when all earlier follow-ups were blank.
            return false;
        }

        // Alle Bedingungen erfüllt => PT_L_OE
        return true;
    }
}
