/*
 * Decides whether a lung case falls into the PtVerstorbenOhneEreignis EQ category. CaseMatches
 * fixes a cut-off at the last second of PreIndicatorYear in UTC and passes it to the static
 * Compute_PT_V_OE. That method rejects the case at the first check that fails, in this order: case
 * category, death recorded by the cut-off, diagnosis codes, diagnosis date, then the follow-ups
 * that FollowUpHelper pools from every case of the patient.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;

internal class CategoryPT_V_OE : ICategoryEQEvaluator
{
    public LungeCaseEQCategory CategoryEQ => LungeCaseEQCategory.PtVerstorbenOhneEreignis;

    public bool CaseMatches(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        // For example, PreIndicatorYear 2023 gives 2023-12-31 23:59:59 UTC, so a death on the last
        // day of that year still counts.
        var now = new DateTime(
           MainApp.Instance.DataService.PreIndicatorYear, 12, 31,
           23, 59, 59,
           DateTimeKind.Utc
       );

        return Compute_PT_V_OE(caseOverview, xmlCase, now);
    }

    public static bool Compute_PT_V_OE(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase, DateTime comparisonDate)
    {

        if (!caseOverview.CaseCategory.In(LungeCaseCategory.PrimaryOp))
        {
            return false;
        }

        if (!caseOverview.Patient.DeathDate.HasValue)
        {
            return false;
        }

        // Only a death strictly after the cut-off fails; a death exactly at the cut-off passes.
        if (caseOverview.Patient.DeathDate.Value > comparisonDate)
        {
            return false;
        }

        // This fails only when both codes miss. Residual status "R0" alone, or tumour status "V"
        // alone, is enough to continue.
        if (xmlCase.Diagnose.Gesamtbeurteilung_Residualstatus != "R0" && xmlCase.Diagnose.Gesamtbeurteilung_Tumorstatus != "V")
        {
            return false;
        }

        if (caseOverview.DateDiagnosis == null)
        {
            return false;
        }

        DateTime dateFrom = caseOverview.DateDiagnosis.Value;
        // The window excludes the diagnosis day and includes the cut-off day.
        List<OncoBoxLungePatientFallFollow_Up> fups = FollowUpHelper.GetAllFollowUpsInPeriod(caseOverview, dateFrom, comparisonDate);

        // With no follow-ups in the window this check passes. Otherwise every follow-up needs
        // Vitalstatus "T" or "L", and each status field must hold one of its listed codes or be
        // blank.
        if (fups.Any() && !fups.All(fup =>
            fup.Vitalstatus is "T" or "L" &&
            (fup.Gesamtbeurteilung_Tumorstatus == "V" || fup.Gesamtbeurteilung_Tumorstatus == "U" || fup.Gesamtbeurteilung_Tumorstatus == "X" || string.IsNullOrWhiteSpace(fup.Gesamtbeurteilung_Tumorstatus)) &&
            (fup.Verlauf_Lokaler_Tumorstatus == "K" || fup.Verlauf_Lokaler_Tumorstatus == "U" || fup.Verlauf_Lokaler_Tumorstatus == "X" || string.IsNullOrWhiteSpace(fup.Verlauf_Lokaler_Tumorstatus)) &&
            (fup.Verlauf_Tumorstatus_Lymphknoten == "K" || fup.Verlauf_Tumorstatus_Lymphknoten == "U" || fup.Verlauf_Tumorstatus_Lymphknoten == "X" || string.IsNullOrWhiteSpace(fup.Verlauf_Tumorstatus_Lymphknoten)) &&
            (fup.Verlauf_Tumorstatus_Fernmetastasen == "K" || fup.Verlauf_Tumorstatus_Fernmetastasen == "U" || fup.Verlauf_Tumorstatus_Fernmetastasen == "X" || string.IsNullOrWhiteSpace(fup.Verlauf_Tumorstatus_Fernmetastasen)) &&
            (fup.Zweittumor == "N" || fup.Zweittumor == "U" || string.IsNullOrWhiteSpace(fup.Zweittumor))))
        {
            return false;
        }

        // One follow-up with Vitalstatus "T", a reporter found in Follow_Up_Melder_values.All
        // (case ignored) and every status field set to a listed code, none blank, rejects the
        // case.
        if (fups.Any(fup =>
            fup.Vitalstatus == "T" &&
            OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Follow_Up_Melder.Follow_Up_Melder_values.All.Contains(fup.Follow_Up_Melder, StringComparer.OrdinalIgnoreCase) &&
            (fup.Gesamtbeurteilung_Tumorstatus == "V" || fup.Gesamtbeurteilung_Tumorstatus == "U" || fup.Gesamtbeurteilung_Tumorstatus == "X") &&
            (fup.Verlauf_Lokaler_Tumorstatus == "K" || fup.Verlauf_Lokaler_Tumorstatus == "U" || fup.Verlauf_Lokaler_Tumorstatus == "X") &&
            (fup.Verlauf_Tumorstatus_Lymphknoten == "K" || fup.Verlauf_Tumorstatus_Lymphknoten == "U" || fup.Verlauf_Tumorstatus_Lymphknoten == "X") &&
            (fup.Verlauf_Tumorstatus_Fernmetastasen == "K" || fup.Verlauf_Tumorstatus_Fernmetastasen == "U" || fup.Verlauf_Tumorstatus_Fernmetastasen == "X") &&
            (fup.Zweittumor == "N" || fup.Zweittumor == "U")))
        {
            return false;
        }

        return true;
    }

}
