/*
 * Derives the postoperative UICC stage from the postoperative T and N values, stores it on the
 * overview, and in debug mode logs the inputs and result as an informational problem. The stage
 * rules are tried from 0 to IV and the first match returns, with Unknown when none fits. Values
 * are compared trimmed and case-sensitively, so "t2" or "T2a" does not count as T2.
 */
using OncoBox2.Core;
using OncoBox2.Features.Prostata._Shared.Models;
using OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.UICCEvaluators;
using OncoBox2.Xml.Prostata;

namespace OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.UICCEvaluators;
public class UICCPostopEvaluator : ICaseEvaluator
{
    public int Priority => 20;

    public void Evaluate(CaseOverview caseOverview, OncoBoxProstataPatientFall xmlCase)
    {
        caseOverview.UICCPostop = GetPostopUICCStadium(xmlCase);

        if (AppConstants.IsDebugModeON)
        {
            var diagnose = xmlCase.Diagnose;

            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Info,
                FieldNames = "UICC-Stadium (postoperativ)",
                XmlValues = $"Postop_T={diagnose.Postop_T?.Trim()}, Postop_N={diagnose.Postop_N?.Trim()}, Postop_M={diagnose.Postop_M?.Trim()}, Praeth_M={diagnose.Praeth_M?.Trim()}",
                Comments = $"Postoperatives UICC-Stadium: {caseOverview.UICCPostop.Name} ({caseOverview.UICCPostop.Value})",
            });
        }
    }

    private static UICCStadium GetPostopUICCStadium(OncoBoxProstataPatientFall xmlCase)
    {
        var PostopTNM = xmlCase.Diagnose;

        // Postop_M may be blank here; that only blocks stage 0 and the M1 branch, since stages II
        // to IV with M0 read the pre-therapeutic M value instead.
        if (string.IsNullOrWhiteSpace(PostopTNM.Postop_T) ||
            string.IsNullOrWhiteSpace(PostopTNM.Postop_N))
        {
            return UICCStadium.Unknown;
        }

        // 0

        if (TNM.Is(PostopTNM.Postop_T, "T0") &&
            TNM.Is(PostopTNM.Postop_N, "N0") &&
            TNM.Is(PostopTNM.Postop_M, "M0"))
            return UICCStadium._0;

        // II

        if (TNM.Is(PostopTNM.Postop_T, "T2") &&
            TNM.Is(PostopTNM.Postop_N, "N0") &&
            TNM.Is(xmlCase.Diagnose.Praeth_M, "M0"))
            return UICCStadium.II;

        // III

        if (TNM.Is(PostopTNM.Postop_T, "T3", "T3a", "T3b", "T4") &&
            TNM.Is(PostopTNM.Postop_N, "N0") &&
            TNM.Is(xmlCase.Diagnose.Praeth_M, "M0"))
            return UICCStadium.III;

        // IV

        if (TNM.Is(PostopTNM.Postop_T, OncoBox2.Xml.Prostata.Fields.Patient.Fall.Diagnose.Postop_T.Postop_T_values.All) &&
            TNM.Is(PostopTNM.Postop_N, "N1") &&
            TNM.Is(xmlCase.Diagnose.Praeth_M, "M0"))
            return UICCStadium.IV;

        // With a postoperative M1 code, any T and N found in the value lists give stage IV, as
        // long as no earlier rule matched.
        if (TNM.Is(PostopTNM.Postop_T, OncoBox2.Xml.Prostata.Fields.Patient.Fall.Diagnose.Postop_T.Postop_T_values.All) &&
            TNM.Is(PostopTNM.Postop_N, OncoBox2.Xml.Prostata.Fields.Patient.Fall.Diagnose.Postop_N.Postop_N_values.All) &&
            TNM.Is(PostopTNM.Postop_M, "M1", "M1a", "M1b", "M1c"))
            return UICCStadium.IV;

        // unknown?

        return UICCStadium.Unknown;
    }
}
