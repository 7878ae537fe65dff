/*
 * Adds Deficit entries for two unrelated consistency problems. The first is a y prefix on the
 * primary tumour when no therapy is documented at a neoadjuvant timing; the second is a histology
 * group that reports more affected than examined lymph nodes. Evaluate runs both checks in order,
 * and they share nothing beyond caseOverview.Problems.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

public class PraefixYAndLymphNodeDefects : ICaseEvaluator
{
    public int Priority => 0;
    /// <summary>
    /// Timings treated as not neoadjuvant; any other non-blank timing counts as neoadjuvant and
    /// suppresses the y-prefix deficit. The systemic list has no "Z", so a systemic therapy timed
    /// "Z" does suppress it.
    /// </summary>
    private static readonly string[] NonNeoadjuvantRadiotherapyTimings = { "O", "A", "I", "Z", "S" };
    private static readonly string[] NonNeoadjuvantSystemicTherapyTimings = { "O", "A", "I", "S" };

    public void Evaluate(
        CaseOverview caseOverview,
        OncoBoxDarmPatientFall xmlCase)
    {
        CheckPraefixYWithoutNeoadjuvantTherapy(caseOverview, xmlCase);
        CheckLymphNodeCounts(caseOverview, xmlCase);
    }

    private static void CheckPraefixYWithoutNeoadjuvantTherapy(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        var primaryTumor = xmlCase.Diagnose;
        var praefixY = primaryTumor.y_Symbol;

        // Exact, case-sensitive match: "Y" or " y" skips the check.
        if (praefixY != "y") return;

        // All on an empty array is true, so a y prefix with no radiotherapy and no systemic
        // therapy at all is reported.
        var noNeoadjuvantRadiotherapy = xmlCase.Strahlentherapie
            .All(r => IsTimingIn(r.Strahlentherapie_Stellung_OP, NonNeoadjuvantRadiotherapyTimings));
        var noNeoadjuvantSystemicTherapy = xmlCase.Systemtherapie
            .All(s => IsTimingIn(s.Systemtherapie_Stellung_OP, NonNeoadjuvantSystemicTherapyTimings));

        if (!noNeoadjuvantRadiotherapy || !noNeoadjuvantSystemicTherapy) return;

        caseOverview.Problems.Add(new CaseProblem
        {
            ProblemType = ProblemType.Deficit,
            FieldNames = "Präfix - y; Zeitpunkt Strahlentherapie; Zeitpunkt Systemtherapie",
            Comments = "Es wurde ein postoperatives TNM mit Klassifikation nach einer neoadjuvanten Therapie dokumentiert, jedoch wurde keine Therapie mit Zeitpunkt neoadjuvant angegeben.",
            XmlValues = primaryTumor.y_Symbol ?? ""
        });
    }

    /// <summary>
    /// Blank timings count as allowed, so a therapy with no timing never suppresses the deficit.
    /// </summary>
    private static bool IsTimingIn(string timing, string[] allowedTimings) =>
        string.IsNullOrWhiteSpace(timing) || allowedTimings.Contains(timing.Trim());

    private static void CheckLymphNodeCounts(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        for (var i = 0; i < xmlCase.Histologie.Length; i++)
        {
            var histology = xmlCase.Histologie[i];

            // Groups where either count is missing or not an integer are skipped; 5 affected with
            // 3 examined is reported, while 3 with 3 is not.
            if (!int.TryParse(histology.LK_befallen?.Trim(), out var lkBefallen)) continue;
            if (!int.TryParse(histology.LK_untersucht?.Trim(), out var lkUntersucht)) continue;
            if (lkBefallen <= lkUntersucht) continue;

            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Anzahl der untersuchten Lymphknoten; Anzahl der befallenen Lymphknoten",
                Comments = $"Die Anzahl der befallenen Lymphknoten ist größer als die Anzahl der untersuchten Lymphknoten. ({i + 1})",
                XmlValues = histology.LK_untersucht + "; " + histology.LK_befallen
            });
        }
    }
}
