/*
 * Derives the post-operative UICC stage from the trimmed Postop_T, Postop_N and Postop_M values
 * and stores it in caseOverview.UICCPostop. When the debug flag is on, it also adds an Info entry
 * showing the inputs and the result. GetPostopUICCStadium checks an ordered list of T/N/M rules
 * and returns the first match, falling back to Unknown. The TNM helper declared here does the
 * string matching and is also used by the pre-therapy evaluator.
 */
using System;
using System.Linq;
using OncoBox2.Core;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;
using Postop_N_values = OncoBox2.Xml.Brust.Fields.Patient.Fall.Diagnose.Postop_N.Postop_N_values;
using Postop_T_values = OncoBox2.Xml.Brust.Fields.Patient.Fall.Diagnose.Postop_T.Postop_T_values;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.UICCEvaluators
{
    internal static class TNM
    {
        /// <summary>
        /// Trims the XML value and looks for an exact, case-sensitive match with one of the listed
        /// codes. A null value trims to null and matches none of them, and "t1" is no match for
        /// "T1".
        /// </summary>
        public static bool Is(string? xmlValue, params string[] requiredValues)
        {
            return requiredValues.Contains(xmlValue?.Trim());
        }
    }
    public class UICCPostopEvaluator : ICaseEvaluator
    {
        /// <summary>
        /// Priority 20 runs this after the evaluators with 0 and before those with 30.
        /// </summary>
        public int Priority => 20;

        public void Evaluate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
        {
            var xmlDiagnose = xmlCase.Diagnose;
            caseOverview.UICCPostop = GetPostopUICCStadium(xmlCase);

            if (AppConstants.IsDebugModeON == true)
            {
                var problems = caseOverview.Problems;
                problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.Info,
                    FieldNames = "UICC-Stadium (postoperativ)",
                    XmlValues = $"Postop_T={xmlDiagnose.Postop_T?.Trim()}, " +
                        $"Postop_N={xmlDiagnose.Postop_N?.Trim()}, " +
                        $"Postop_M={xmlDiagnose.Postop_M?.Trim()}",
                    Comments = $"Postoperatives UICC-Stadium: " +
                        $"{caseOverview.UICCPostop.Name} ({caseOverview.UICCPostop.Value})"
                });
            }
        }

        private static UICCStadium GetPostopUICCStadium(OncoBoxBrustPatientFall xmlCase)
        {
            var d = xmlCase.Diagnose;

            // A blank T, N or M ends the search with Unknown before any rule is tried.
            if (string.IsNullOrWhiteSpace(d.Postop_T) || string.IsNullOrWhiteSpace(d.Postop_N) || string.IsNullOrWhiteSpace(d.Postop_M))
            {
                return UICCStadium.Unknown;
            }

            // Rules are tried top to bottom and the first match wins. A T0/N0/M0 case matches none
            // of them and ends as Unknown.
            if (TNM.Is(d.Postop_T, "Tis", "LCIS", "DCIS", "Paget") && TNM.Is(d.Postop_N, "N0") && TNM.Is(d.Postop_M, "M0"))
            {
                return UICCStadium._0;
            }

            if (TNM.Is(d.Postop_T, "T1", "T1mi", "T1a", "T1b", "T1c") && TNM.Is(d.Postop_N, "N0") && TNM.Is(d.Postop_M, "M0"))
            {
                return UICCStadium.IA;
            }

            if (TNM.Is(d.Postop_T, "T0", "T1", "T1a", "T1b", "T1c") && TNM.Is(d.Postop_N, "N1mi") && TNM.Is(d.Postop_M, "M0"))
            {
                return UICCStadium.IB;
            }

            if (TNM.Is(d.Postop_T, "T0", "T1", "T1mi", "T1a", "T1b", "T1c") && TNM.Is(d.Postop_N, "N1", "N1a", "N1b", "N1c") && TNM.Is(d.Postop_M, "M0"))
            {
                return UICCStadium.IIA;
            }

            if (TNM.Is(d.Postop_T, "T2") && TNM.Is(d.Postop_N, "N0") && TNM.Is(d.Postop_M, "M0"))
            {
                return UICCStadium.IIA;
            }

            // Example: "T2 ", "N1mi", "M0" trims to T2/N1mi/M0, misses the earlier rules and
            // returns IIB here.
            if (TNM.Is(d.Postop_T, "T2") && TNM.Is(d.Postop_N, "N1", "N1mi", "N1a", "N1b", "N1c") && TNM.Is(d.Postop_M, "M0"))
            {
                return UICCStadium.IIB;
            }

            if (TNM.Is(d.Postop_T, "T3") && TNM.Is(d.Postop_N, "N0") && TNM.Is(d.Postop_M, "M0"))
            {
                return UICCStadium.IIB;
            }

            if (TNM.Is(d.Postop_T, "T0", "T1", "T1mi", "T1a", "T1b", "T1c", "T2") && TNM.Is(d.Postop_N, "N2", "N2a", "N2b") && TNM.Is(d.Postop_M, "M0"))
            {
                return UICCStadium.IIIA;
            }

            // N1mi appears for T2 and T3 but not in the T0 to T1 rule with N1, so "T1mi/N1mi/M0" gives
            // Unknown.
            if (TNM.Is(d.Postop_T, "T3") && TNM.Is(d.Postop_N, "N1", "N1mi", "N1a", "N1b", "N1c", "N2", "N2a", "N2b") && TNM.Is(d.Postop_M, "M0"))
            {
                return UICCStadium.IIIA;
            }

            if (TNM.Is(d.Postop_T, "T4", "T4a", "T4b", "T4c", "T4d") && TNM.Is(d.Postop_N, "N0", "N1", "N1mi", "N1a", "N1b", "N1c", "N2", "N2a", "N2b") && TNM.Is(d.Postop_M, "M0"))
            {
                return UICCStadium.IIIB;
            }

            // Any T code in Postop_T_values.All qualifies here, so once M is M0 the N3 group alone
            // decides IIIC. A T value outside that list still gives Unknown.
            if (TNM.Is(d.Postop_T, Postop_T_values.All) && TNM.Is(d.Postop_N, "N3", "N3a", "N3b", "N3c") && TNM.Is(d.Postop_M, "M0"))
            {
                return UICCStadium.IIIC;
            }

            // Stage IV needs M1 plus T and N codes from the full value lists. Any M other than M0
            // or M1 gets no rule and falls through to Unknown.
            if (TNM.Is(d.Postop_T, Postop_T_values.All) && TNM.Is(d.Postop_N, Postop_N_values.All) && TNM.Is(d.Postop_M, "M1"))
            {
                return UICCStadium.IV;
            }

            return UICCStadium.Unknown;
        }
    }
}
