/*
 * Evaluates one breast-cancer key indicator per case: whether a HER-2 positive primary case of
 * sufficient tumour size got a trastuzumab recommendation. ProcessCase fills two per-case flags
 * inherited from KeyIndicatorBase. It sets the denominator flag from diagnosis staging and
 * histology first, then the numerator flag from tumour-conference recommendations. A case can only
 * reach the numerator once it is in the denominator. Each localized text property builds a new
 * "DE"/"EN" dictionary on every read.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OncoBox2.Features.Brust._Shared.Services.KeyIndicators
{
    public class Kn07_AntiHER2 : KeyIndicatorBase
    {
        public Kn07_AntiHER2(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }

        public override Guid? UniqueId => Guid.Parse("45D8D09D-1028-4B61-9223-7F62E3B3C565");

        public override Dictionary<string, string> Name => new()
        {
            { "DE", "Trastuzumab-basierte Therapie über 1 Jahr bei HER-2 pos. Befund" },
            { "EN", "Trastuzumab based therapy over 1 year in the case of HER-2 positive result" }
        };

        public override Dictionary<string, string> TargetValueDescription => new()
        {
            { "DE", "≥ 95%" },
            { "EN", "≥ 95%" }
        };

        public override Dictionary<string, string> PlausabilityDescription => new()
        {
            { "DE", "---" },
            { "EN", "---" }
        };

        public override bool DoesCalculations => true;

        public override bool HasCustomNumerator => false;
        public override Dictionary<string, string> NumeratorDescription => new()
        {
            { "DE", "Primärfälle des Nenners, denen eine Trastuzumab-basierte Therapie über 1 Jahr empfohlen wurde" },
            { "EN", "Primary cases of the denominator for which Trastuzumab based therapy over 1 year was recommended" }
        };

        public override bool HasCustomDenominator => false;
        public override bool HasDenominator => true;
        public override Dictionary<string, string> DenominatorDescription => new()
        {
            { "DE", "Primärfälle mit invasivem Mammakarzinom mit HER-2 pos. Befund ≥ pT1c (bei neoadj. vorbehandelten u. bei nicht operierten Pat: ≥ cT1c) (ohne primär M1 Pat.)" },
            { "EN", "Primary cases with invasive breast carcinoma with HER-2 pos. result ≥ pT1c (in neoadj. pre-treated and in non-operated patients: ≥ cT1c) (without primary M1 patients)" }
        };

        /// <summary>
        /// The target counts as reached only when a percentage exists and is at least 95; a missing
        /// percentage yields false rather than an error.
        /// </summary>
        public override bool IsTargetReached => PercentAchieved.HasValue && PercentAchieved.Value >= 95;

        public override bool IsUnplausible => false;


        public override void ProcessCase(int idx)
        {
            // The index idx addresses the same position in _cases and in both flag arrays, so all
            // three must stay aligned.
            _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
            // Short-circuit skips the numerator check for cases outside the denominator, so the
            // numerator flag can never be true on its own.
            _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
        }

        private bool IsValidForNumerator(CaseOverview caseOverview)
        {
            // A single tumour conference with a trastuzumab recommendation is enough; with no
            // conferences, Any returns false and the case stays out of the numerator.
            return caseOverview.OriginalXmlData.Tumorkonferenz.Any(t => IsValid(t));
        }

        private bool IsValidForDenominator(CaseOverview caseOverview)
        {
            // NO and ONV cases are staged from pre-therapy values and ONN cases from
            // post-operative values; every other category is excluded by the final return false.
            if (caseOverview.CaseCategory is BrustCaseCategory.NO or BrustCaseCategory.ONV)
            {
                var d = caseOverview.OriginalXmlData.Diagnose;
                var praeth_t = new List<string> { "T1c", "T2", "T3", "T4", "T4a", "T4b", "T4c", "T4d" };
                var praeth_m = new List<string> { "MX", "M0" };
                // Here the post-operative M may be empty, but the pre-therapy M must be MX or M0.
                // Example: Praeth_T "T2", Praeth_M "M0" and Postop_M "" pass these checks, while
                // Praeth_T "T1b" fails because the list starts at T1c.
                var postop_m = new List<string> { "MX", "M0", "" };

                // The pre-therapy T prefix must be exactly "c"; any other prefix, including empty,
                // rejects the case.
                var isNotTsCase = d.Praeth_T_c_p == "c";
                var isTPraethValid = praeth_t.Contains(d.Praeth_T);
                var isMPraethValid = praeth_m.Contains(d.Praeth_M);
                var isMPostOpValid = postop_m.Contains(d.Postop_M);
                var hisTologieIsValid = caseOverview.OriginalXmlData.Histologie.Any(h => ValidHistology(h));

               

                return isNotTsCase &&
                    isMPraethValid &&
                    isTPraethValid &&
                    isMPostOpValid &&
                    hisTologieIsValid;
            }
            else if (caseOverview.CaseCategory == BrustCaseCategory.ONN)
            {
                var d = caseOverview.OriginalXmlData.Diagnose;
                // For ONN the post-operative T prefix must be exactly "p", and the empty-allowed M
                // list is swapped: the pre-therapy M may be empty while the post-operative M must
                // be MX or M0.
                var isNotTsCase = d.Postop_T_c_p == "p";
                var postop_t = new List<string> { "T1c", "T2", "T3", "T4", "T4a", "T4b", "T4c", "T4d" };
                var praeth_m = new List<string> { "MX", "M0", "" };
                var postop_m = new List<string> { "MX", "M0" };

                var isTPostOpValid = postop_t.Contains(d.Postop_T);
                var isMPraethValid = praeth_m.Contains(d.Praeth_M);
                var isMPostOpValid = postop_m.Contains(d.Postop_M);
                var hisTologieIsValid = caseOverview.OriginalXmlData.Histologie.Any(h => ValidHistology(h));

                return isNotTsCase &&
                    isMPraethValid &&
                    isTPostOpValid &&
                    isMPostOpValid && hisTologieIsValid;
            }
            return false;
        }

        private bool IsValid(OncoBoxBrustPatientFallTumorkonferenz t)
        {
            // Matches when the recommendation text contains the character 'J' anywhere, so a
            // longer value that holds a J also qualifies.
            return t.Empfehlung_Trastuzumab.Contains('J');
        }

        private bool ValidHistology(OncoBoxBrustPatientFallHistologie h)
        {
            // HER-2 positivity accepts exactly the two values IHC3 and IHC2+, and one matching
            // histology record among several is enough.
            return h.Her2neuStatus == "IHC3" ||
                h.Her2neuStatus == "IHC2+";
        }
    }
}
