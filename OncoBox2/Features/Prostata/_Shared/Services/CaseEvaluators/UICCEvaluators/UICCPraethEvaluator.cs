/*
 * Derives the pre-therapeutic UICC stage from the pre-therapeutic T, N and M values, stores it on
 * the overview and, in debug mode, logs the inputs and result as an informational problem. Rules
 * run in order from 0 to IV and the first match returns, with Unknown when none fits. A
 * postoperative T2 can also yield stage II when the pre-therapeutic T did not already settle the
 * stage.
 */
using OncoBox2.Core;
using OncoBox2.Features.Prostata._Shared.Models;
using OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.UICCEvaluators;
using OncoBox2.Xml.Prostata;

namespace OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.UICCEvaluators;
public class UICCPraethEvaluator : ICaseEvaluator
{
    public int Priority => 20;

    public void Evaluate(CaseOverview caseOverview, OncoBoxProstataPatientFall xmlCase)
    {
        caseOverview.UICCPraeth = GetPraethUICCStadium(xmlCase);

        if (AppConstants.IsDebugModeON)
        {
            var diagnose = xmlCase.Diagnose;

            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Info,
                FieldNames = "UICC-Stadium (prätherapeutisch)",
                XmlValues = $"Praeth_T={diagnose.Praeth_T?.Trim()}, Praeth_N={diagnose.Praeth_N?.Trim()}, Praeth_M={diagnose.Praeth_M?.Trim()}, Postop_T={diagnose.Postop_T?.Trim()}",
                Comments = $"Prätherapeutisches UICC-Stadium: {caseOverview.UICCPraeth.Name} ({caseOverview.UICCPraeth.Value})",
            });
        }
    }

    private static UICCStadium GetPraethUICCStadium(OncoBoxProstataPatientFall xmlCase)
    {
        // Rule order matters for the postoperative fallback: pre-therapeutic T3 N0 M0 with
        // Postop_T T2 returns II, because that check precedes the stage III rule.
        var PraethTNM = xmlCase.Diagnose;

        // All three pre-therapeutic values must be present; a blank one gives Unknown even when
        // the postoperative T is filled.
        if (string.IsNullOrWhiteSpace(PraethTNM.Praeth_T) ||
            string.IsNullOrWhiteSpace(PraethTNM.Praeth_N) ||
            string.IsNullOrWhiteSpace(PraethTNM.Praeth_M))
        {
            return UICCStadium.Unknown;
        }

        // 0

        if (TNM.Is(PraethTNM.Praeth_T, "T0") &&
            TNM.Is(PraethTNM.Praeth_N, "N0") &&
            TNM.Is(PraethTNM.Praeth_M, "M0"))
            return UICCStadium._0;

        // I

        if (TNM.Is(PraethTNM.Praeth_T, "T1a", "T1b", "T1c", "T2a") &&
            TNM.Is(PraethTNM.Praeth_N, "N0") &&
            TNM.Is(PraethTNM.Praeth_M, "M0"))
            return UICCStadium.I;

        // II

        if (TNM.Is(PraethTNM.Praeth_T, "T2b", "T2c") &&
            TNM.Is(PraethTNM.Praeth_N, "N0") &&
            TNM.Is(PraethTNM.Praeth_M, "M0"))
            return UICCStadium.II;

        // Check postop_T as well
        if (TNM.Is(PraethTNM.Postop_T, "T2")
            &&
            TNM.Is(PraethTNM.Praeth_N, "N0") &&
            TNM.Is(PraethTNM.Praeth_M, "M0"))
            return UICCStadium.II;

        // III

        if (TNM.Is(PraethTNM.Praeth_T, "T3", "T3a", "T3b", "T4") &&
            TNM.Is(PraethTNM.Praeth_N, "N0") &&
            TNM.Is(PraethTNM.Praeth_M, "M0"))
            return UICCStadium.III;

        // IV

        if (TNM.Is(PraethTNM.Praeth_T, OncoBox2.Xml.Prostata.Fields.Patient.Fall.Diagnose.Praeth_T.Praeth_T_values.All) &&
            TNM.Is(PraethTNM.Praeth_N, "N1") &&
            TNM.Is(PraethTNM.Praeth_M, "M0"))
            return UICCStadium.IV;

        // Any listed T and N with an M1 code gives stage IV, e.g. T2b, N1, M1a; an M1 case never
        // reaches the earlier rules because each of them requires M0.
        if (TNM.Is(PraethTNM.Praeth_T, OncoBox2.Xml.Prostata.Fields.Patient.Fall.Diagnose.Praeth_T.Praeth_T_values.All) &&
            TNM.Is(PraethTNM.Praeth_N, OncoBox2.Xml.Prostata.Fields.Patient.Fall.Diagnose.Praeth_N.Praeth_N_values.All) &&
            TNM.Is(PraethTNM.Praeth_M, "M1", "M1a", "M1b", "M1c"))
            return UICCStadium.IV;

        // unknown?

        return UICCStadium.Unknown;
    }
}
