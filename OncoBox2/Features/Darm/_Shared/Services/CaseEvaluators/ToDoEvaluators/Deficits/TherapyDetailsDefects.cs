/*
 * Checks radiotherapy and systemic therapy groups for a missing intention and timing, and flags
 * therapies in Watch-and-Wait (WW) cases whose timing is implausible there. Evaluate runs three
 * checks in order, and each appends Deficit entries to caseOverview.Problems through
 * AddGroupDeficit, which tags the message with the 1-based index of the therapy group. A group is
 * examined only when FromXmlDate yields a value for its start date and its type passes IsIn, so
 * partly filled groups are skipped rather than reported.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Strahlentherapie.Strahlentherapie_Applikationsart;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Systemtherapie.Systemtherapie_Therapieart;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

public class TherapyDetailsDefects : ICaseEvaluator
{
    /// <summary>
    /// Radiotherapy timings that make a WW case implausible; the timing is trimmed before matching.
    /// </summary>
    private static readonly string[] WatchAndWaitRadiotherapyTimings = { "A", "I", "Z" };
    private static readonly string[] WatchAndWaitTherapyTypes = { "WA" };

    /// <summary>
    /// Watch and Wait may not have any sytemic therapies applied,
    /// as systemic therapies are not possible to decide on for this case.
    /// The reverse is not true, as you can do systemic therapy before deciding
    /// to go with (and succeed with) a Watch and Wait treatment.
    /// </summary>
    private static readonly string[] WatchAndWaitSystemicTherapyTypes = Systemtherapie_Therapieart_values.All
        .Where(t => t != "WS").ToArray();

    /// <summary>
    /// Only timing "A" triggers the WW systemic-therapy deficit, whereas radiotherapy triggers on
    /// any of three timings.
    /// </summary>
    private static readonly string[] WatchAndWaitSystemicTherapyTimings = { "A" };

    public int Priority => 30;

    public void Evaluate(
        CaseOverview caseOverview,
        OncoBoxDarmPatientFall xmlCase)
    {
        CheckRadiotherapyDetails(caseOverview, xmlCase);
        CheckSystemicTherapyDetails(caseOverview, xmlCase);
        CheckWatchAndWaitTherapies(caseOverview, xmlCase);
    }

    private static void CheckRadiotherapyDetails(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        for (var i = 0; i < xmlCase.Strahlentherapie.Length; i++)
        {
            var radiotherapy = xmlCase.Strahlentherapie[i];

            if (!radiotherapy.Strahlentherapie_Beginn.FromXmlDate().HasValue) continue;
            // A blank type, or one not in Strahlentherapie_Applikationsart_values.All, skips the
            // group, so its missing intention and timing go unreported.
            if (!IsIn(radiotherapy.Strahlentherapie_Applikationsart, Strahlentherapie_Applikationsart_values.All)) continue;

            var xmlDate = radiotherapy.Strahlentherapie_Beginn.AsFormattedDate();
            // Intention and timing are checked independently, so one group can produce two entries
            // with the same index.
            if (string.IsNullOrWhiteSpace(radiotherapy.Strahlentherapie_Intention))
            {
                AddGroupDeficit(caseOverview, i,
                    "Beginndatum Strahlentherapie; Art Strahlentherapie; Intention Strahlentherapie",
                    "Die Therapieintention der Strahlentherapie fehlt.",
                    xmlDate + "; " + radiotherapy.Strahlentherapie_Applikationsart + "; leer");
            }

            // A blank timing also keeps the group out of CheckWatchAndWaitTherapies, since IsIn
            // rejects blank values.
            if (string.IsNullOrWhiteSpace(radiotherapy.Strahlentherapie_Stellung_OP))
            {
                AddGroupDeficit(caseOverview, i,
                    "Beginndatum Strahlentherapie; Art Strahlentherapie; Zeitpunkt Strahlentherapie",
                    "Der Therapiezeitpunkt der Strahlentherapie fehlt.",
                    xmlDate + "; " + radiotherapy.Strahlentherapie_Applikationsart + "; leer");
            }
        }
    }

    private static void CheckSystemicTherapyDetails(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        for (var i = 0; i < xmlCase.Systemtherapie.Length; i++)
        {
            var systemicTherapy = xmlCase.Systemtherapie[i];

            if (!systemicTherapy.Systemtherapie_Beginn.FromXmlDate().HasValue) continue;
            // Same gating as the radiotherapy loop, using the systemic-therapy type list.
            if (!IsIn(systemicTherapy.Systemtherapie_Therapieart, Systemtherapie_Therapieart_values.All)) continue;

            var xmlDate = systemicTherapy.Systemtherapie_Beginn.AsFormattedDate();
            if (string.IsNullOrWhiteSpace(systemicTherapy.Systemtherapie_Intention))
            {
                AddGroupDeficit(caseOverview, i,
                    "Beginndatum Systemtherapie; Art Systemtherapie; Intention Systemtherapie",
                    "Die Therapieintention der Systemtherapie fehlt.",
                    xmlDate + "; " + systemicTherapy.Systemtherapie_Therapieart + "; leer");
            }

            if (string.IsNullOrWhiteSpace(systemicTherapy.Systemtherapie_Stellung_OP))
            {
                AddGroupDeficit(caseOverview, i,
                    "Beginndatum Systemtherapie; Art Systemtherapie; Zeitpunkt Systemtherapie",
                    "Der Therapiezeitpunkt der Systemtherapie fehlt.",
                    xmlDate + "; " + systemicTherapy.Systemtherapie_Therapieart + "; leer");
            }
        }
    }

    private static void CheckWatchAndWaitTherapies(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        // Runs only for category WW, separately from the operated-case categories used by the
        // operation checks.
        if (caseOverview.CaseCategory != DarmCaseCategory.WW) return;

        for (var i = 0; i < xmlCase.Strahlentherapie.Length; i++)
        {
            var radiotherapy = xmlCase.Strahlentherapie[i];

            if (!IsIn(radiotherapy.Strahlentherapie_Applikationsart, Strahlentherapie_Applikationsart_values.All)) continue;
            if (!radiotherapy.Strahlentherapie_Beginn.FromXmlDate().HasValue) continue;
            // In a WW case, a dated radiotherapy of known type timed " Z " is reported, because
            // IsIn trims; one timed "O" or left blank is not.
            if (!IsIn(radiotherapy.Strahlentherapie_Stellung_OP, WatchAndWaitRadiotherapyTimings)) continue;

            AddGroupDeficit(caseOverview, i,
                "Art Strahlentherapie; Beginndatum Strahlentherapie; Zeitpunkt Strahlentherapie",
                "Adjuvante Strahlentherapie bei WW-Fall, nicht plausibel.",
                $"{radiotherapy.Strahlentherapie_Applikationsart}; {radiotherapy.Strahlentherapie_Beginn.AsFormattedDate()}; {radiotherapy.Strahlentherapie_Stellung_OP}");
        }

        for (var i = 0; i < xmlCase.Systemtherapie.Length; i++)
        {
            var systemicTherapy = xmlCase.Systemtherapie[i];

            // WatchAndWaitSystemicTherapyTypes excludes "WS", so a group of that type is never
            // reported here, whatever its timing.
            if (!IsIn(systemicTherapy.Systemtherapie_Therapieart, WatchAndWaitSystemicTherapyTypes)) continue;
            if (!systemicTherapy.Systemtherapie_Beginn.FromXmlDate().HasValue) continue;
            if (!IsIn(systemicTherapy.Systemtherapie_Stellung_OP, WatchAndWaitSystemicTherapyTimings)) continue;

            // XmlValues shows the raw, untrimmed type and timing around the formatted start date.
            AddGroupDeficit(caseOverview, i,
                "Art Systemtherapie; Beginndatum Systemtherapie; Zeitpunkt Systemtherapie",
                "Adjuvante Systemtherapie bei WW-Fall, nicht plausibel.",
                $"{systemicTherapy.Systemtherapie_Therapieart}; {systemicTherapy.Systemtherapie_Beginn.AsFormattedDate()}; {systemicTherapy.Systemtherapie_Stellung_OP}");
        }
    }

    /// <summary>
    /// Blank values are rejected, and only the value is trimmed, not the list entries, so list
    /// entries must be stored without padding.
    /// </summary>
    private static bool IsIn(string value, string[] allowedValues) =>
        !string.IsNullOrWhiteSpace(value) && allowedValues.Contains(value.Trim());


    /// <summary>
    /// The appended index is the 0-based loop position plus one, so the first group reads "(1)".
    /// </summary>
    private static void AddGroupDeficit(CaseOverview caseOverview, int groupIndex,
        string fieldNames, string comment, string xmlValues)
    {
        caseOverview.Problems.Add(new CaseProblem
        {
            ProblemType = ProblemType.Deficit,
            FieldNames = fieldNames,
            Comments = $"{comment} ({groupIndex + 1})",
            XmlValues = xmlValues
        });
    }
}
