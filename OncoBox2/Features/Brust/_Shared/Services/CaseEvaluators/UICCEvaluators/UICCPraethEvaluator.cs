/*
 * Derives the pre-therapy UICC stage from Praeth_T, Praeth_N and Praeth_M with the same rule table
 * as the post-operative evaluator and stores it in caseOverview.UICCPraeth. When the debug flag is
 * on, it also adds a debug Info entry. Matching goes through the TNM helper declared with
 * UICCPostopEvaluator, so trimming and case rules are the same for both stages.
 */
using System;
using System.Linq;
using OncoBox2.Core;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;
using Praeth_N_values = OncoBox2.Xml.Brust.Fields.Patient.Fall.Diagnose.Praeth_N.Praeth_N_values;
using Praeth_T_values = OncoBox2.Xml.Brust.Fields.Patient.Fall.Diagnose.Praeth_T.Praeth_T_values;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.UICCEvaluators
{
    public class UICCPraethEvaluator : ICaseEvaluator
    {
        /// <summary>
        /// Same priority 20 as the post-operative evaluator. The two write separate properties and
        /// read only the XML, so their relative order does not change either stage.
        /// </summary>
        public int Priority => 20;

        public void Evaluate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
        {
            var xmlDiagnose = xmlCase.Diagnose;
            caseOverview.UICCPraeth = GetPraethUICCStadium(xmlCase);

            if (AppConstants.IsDebugModeON == true)
            {
                var problems = caseOverview.Problems;
                problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.Info,
                    FieldNames = "UICC-Stadium (prätherapeutisch)",
                    XmlValues = $"Praeth_T={xmlDiagnose.Praeth_T?.Trim()}, " +
                        $"Praeth_N={xmlDiagnose.Praeth_N?.Trim()}, " +
                        $"Praeth_M={xmlDiagnose.Praeth_M?.Trim()}",
                    Comments = $"Prätherapeutisches UICC-Stadium: " +
                        $"{caseOverview.UICCPraeth.Name} ({caseOverview.UICCPraeth.Value})"
                });
            }
        }

        private static UICCStadium GetPraethUICCStadium(OncoBoxBrustPatientFall xmlCase)
        {
            var d = xmlCase.Diagnose;

            // Any blank T, N or M returns Unknown straight away.
            if (string.IsNullOrWhiteSpace(d.Praeth_T) || string.IsNullOrWhiteSpace(d.Praeth_N) || string.IsNullOrWhiteSpace(d.Praeth_M))
            {
                return UICCStadium.Unknown;
            }

            // The first match wins, so each combination maps to at most one stage even where rules
            // overlap.
            if (TNM.Is(d.Praeth_T, "Tis", "LCIS", "DCIS", "Paget") && TNM.Is(d.Praeth_N, "N0") && TNM.Is(d.Praeth_M, "M0"))
            {
                return UICCStadium._0;
            }

            if (TNM.Is(d.Praeth_T, "T1", "T1mi", "T1a", "T1b", "T1c") && TNM.Is(d.Praeth_N, "N0") && TNM.Is(d.Praeth_M, "M0"))
            {
                return UICCStadium.IA;
            }

            // T1mi is absent from this rule and the later N1 rule excludes N1mi, so T1mi/N1mi/M0
            // returns Unknown.
            if (TNM.Is(d.Praeth_T, "T0", "T1", "T1a", "T1b", "T1c") && TNM.Is(d.Praeth_N, "N1mi") && TNM.Is(d.Praeth_M, "M0"))
            {
                return UICCStadium.IB;
            }

            if (TNM.Is(d.Praeth_T, "T0", "T1", "T1mi", "T1a", "T1b", "T1c") && TNM.Is(d.Praeth_N, "N1", "N1a", "N1b", "N1c") && TNM.Is(d.Praeth_M, "M0"))
            {
                return UICCStadium.IIA;
            }

            if (TNM.Is(d.Praeth_T, "T2") && TNM.Is(d.Praeth_N, "N0") && TNM.Is(d.Praeth_M, "M0"))
            {
                return UICCStadium.IIA;
            }

            // T2 with N1mi lands here as IIB, while T0 or T1 with N1mi was already taken as IB
            // above.
            if (TNM.Is(d.Praeth_T, "T2") && TNM.Is(d.Praeth_N, "N1", "N1mi", "N1a", "N1b", "N1c") && TNM.Is(d.Praeth_M, "M0"))
            {
                return UICCStadium.IIB;
            }

            if (TNM.Is(d.Praeth_T, "T3") && TNM.Is(d.Praeth_N, "N0") && TNM.Is(d.Praeth_M, "M0"))
            {
                return UICCStadium.IIB;
            }

            if (TNM.Is(d.Praeth_T, "T0", "T1", "T1mi", "T1a", "T1b", "T1c", "T2") && TNM.Is(d.Praeth_N, "N2", "N2a", "N2b") && TNM.Is(d.Praeth_M, "M0"))
            {
                return UICCStadium.IIIA;
            }

            if (TNM.Is(d.Praeth_T, "T3") && TNM.Is(d.Praeth_N, "N1", "N1mi", "N1a", "N1b", "N1c", "N2", "N2a", "N2b") && TNM.Is(d.Praeth_M, "M0"))
            {
                return UICCStadium.IIIA;
            }

            // Any T4 variant with N0 to N2b and M0 is IIIB, while N3 values skip to the IIIC rule.
            if (TNM.Is(d.Praeth_T, "T4", "T4a", "T4b", "T4c", "T4d") && TNM.Is(d.Praeth_N, "N0", "N1", "N1mi", "N1a", "N1b", "N1c", "N2", "N2a", "N2b") && TNM.Is(d.Praeth_M, "M0"))
            {
                return UICCStadium.IIIB;
            }

            // Praeth_T_values.All admits every listed T code, so N3 with M0 is IIIC regardless of
            // T.
            if (TNM.Is(d.Praeth_T, Praeth_T_values.All) && TNM.Is(d.Praeth_N, "N3", "N3a", "N3b", "N3c") && TNM.Is(d.Praeth_M, "M0"))
            {
                return UICCStadium.IIIC;
            }

            // M1 gives IV for any listed T and N, and an M value other than M0 or M1 reaches the
            // Unknown fallback.
            if (TNM.Is(d.Praeth_T, Praeth_T_values.All) && TNM.Is(d.Praeth_N, Praeth_N_values.All) && TNM.Is(d.Praeth_M, "M1"))
            {
                return UICCStadium.IV;
            }

            return UICCStadium.Unknown;
        }
    }
}
