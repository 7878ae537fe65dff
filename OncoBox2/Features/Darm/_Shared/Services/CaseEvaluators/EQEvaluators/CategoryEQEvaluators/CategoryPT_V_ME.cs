/*
 * Decides whether an operated primary case falls into the PT_V_ME category. The patient must have
 * died by the cut-off date, and the diagnosis must show R0 or overall tumor status V. No follow-up
 * between diagnosis and cut-off may report relapse or a second tumor, and none may record a death
 * with every reporter and status field inside its known value list. CaseMatches fixes the cut-off
 * at the last second of the pre-indicator year, while the static ComputePT_V_ME accepts any
 * cut-off. Follow-ups come from all of the patient's cases through
 * FollowUpHelper.GetAllFollowUpsInPeriod.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Follow_Up.Follow_Up_Melder;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Follow_Up.Gesamtbeurteilung_Tumorstatus;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Follow_Up.Verlauf_Tumorstatus_Fernmetastasen;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Follow_Up.Verlauf_Tumorstatus_Lymphknoten;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Follow_Up.Zweittumor;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;

internal class CategoryPT_V_ME : ICategoryEQEvaluator
{
    public DarmCaseEQCategory CategoryEQ => DarmCaseEQCategory.PT_V_ME;

    public bool CaseMatches(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        // The cut-off is the last second of PreIndicatorYear in UTC, so a death dated on any day
        // of that year still counts.
        var now = new DateTime(
            MainApp.Instance.DataService.PreIndicatorYear, 12, 31,
            23, 59, 59,
            DateTimeKind.Utc
        );

        return ComputePT_V_ME(caseOverview, xmlCase, now);
    }

    public static bool ComputePT_V_ME(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase, DateTime compareDate)
    {

        // Only the operated primary cases (ONV, ONN, E) qualify; every other treatment category is rejected before any
        // date is read.
        if (caseOverview.CaseCategory is not (DarmCaseCategory.ONV or DarmCaseCategory.ONN or DarmCaseCategory.E))
        {
            return false;
        }

        // A patient with no death date never matches.
        if (!caseOverview.Patient.DeathDate.HasValue)
        {
            return false;
        }

        // Deaths after the cut-off are rejected; a death exactly at the cut-off passes because the
        // test is strictly greater.
        if (caseOverview.Patient.DeathDate.Value > compareDate)
        {
            return false;
        }

        // The case is rejected only when both conditions fail, so residual status R0 alone or
        // overall tumor status V alone is enough to continue.
        if (xmlCase.Diagnose.Gesamtbeurteilung_Residualstatus != "R0" && xmlCase.Diagnose.Gesamtbeurteilung_Tumorstatus != "V")
        {
            return false;
        }

        // The diagnosis date becomes the lower bound of the follow-up window.
        if (caseOverview.DateDiagnosis == null)
        {
            return false;
        }

        DateTime dateFrom = caseOverview.DateDiagnosis.Value;
        // Gathers follow-ups from every case of the patient dated after the diagnosis day and up
        // to the cut-off day, compared by calendar date only. A follow-up whose date converts to
        // null fails both comparisons and is left out.
        List<OncoBoxDarmPatientFallFollow_Up> fups = FollowUpHelper.GetAllFollowUpsInPeriod(caseOverview, dateFrom, compareDate);

        // Any follow-up with Vitalstatus T or L and a listed overall status excludes the case if
        // it reports R in the local, lymph node or distant field, or J for a second tumor. The
        // letter tests are case-sensitive; the list lookup ignores case. Example: Vitalstatus L, a
        // listed overall status and lymph node R returns false.
        if (fups.Any(fup =>
            fup.Vitalstatus is "T" or "L" &&
            Gesamtbeurteilung_Tumorstatus_values.All.Contains(fup.Gesamtbeurteilung_Tumorstatus, StringComparer.OrdinalIgnoreCase) &&
            (fup.Verlauf_Lokaler_Tumorstatus == "R" ||
                fup.Verlauf_Tumorstatus_Lymphknoten == "R" ||
                fup.Verlauf_Tumorstatus_Fernmetastasen == "R" ||
                fup.Zweittumor == "J")
        ))
        {
            return false;
        }

        // A death follow-up (T) excludes the case only when the reporter and all five status
        // fields hold values from their lists, compared ignoring case. If any field is outside its
        // list, this rejection does not fire.
        if (fups.Any(fup =>
            fup.Vitalstatus == "T" &&
            Follow_Up_Melder_values.All.Contains(fup.Follow_Up_Melder, StringComparer.OrdinalIgnoreCase) &&
            Gesamtbeurteilung_Tumorstatus_values.All.Contains(fup.Gesamtbeurteilung_Tumorstatus, StringComparer.OrdinalIgnoreCase) &&
            Tumorstatus_values.All.Contains(fup.Verlauf_Lokaler_Tumorstatus, StringComparer.OrdinalIgnoreCase) &&
            Verlauf_Tumorstatus_Lymphknoten_values.All.Contains(fup.Verlauf_Tumorstatus_Lymphknoten, StringComparer.OrdinalIgnoreCase) &&
            Verlauf_Tumorstatus_Fernmetastasen_values.All.Contains(fup.Verlauf_Tumorstatus_Fernmetastasen, StringComparer.OrdinalIgnoreCase) &&
            Zweittumor_values.All.Contains(fup.Zweittumor, StringComparer.OrdinalIgnoreCase)
        ))
        {
            return false;
        }

        // Reached only when every earlier check let the case through.
        return true;
    }
}
