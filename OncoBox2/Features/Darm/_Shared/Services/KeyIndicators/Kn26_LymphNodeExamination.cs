/*
 * Counts elective colorectal operations with lymph node examination and checks whether at least 12
 * nodes were examined. The denominator needs an ONV, ONN or RWW case, a non-null elective
 * resection group from SurgeryGroupUtil, and at least one histology entry with a positive
 * examined-node count. The numerator reuses those same filtered entries and needs one of them to
 * reach 12. Counts are judged per entry and never summed across entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.Util;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators
{
    public class Kn26_LymphNodeExamination : KeyIndicatorBase
    {
        public override Guid? UniqueId => Guid.Parse("8E034249-125C-44A8-A138-49F4B40FA245");

        public override Dictionary<string, string> Name => new(){
            { "DE", "Lymphknotenuntersuchung" },
            { "EN", "Lymph Node Examination" }
        };

        public override Dictionary<string, string> TargetValueDescription =>
            new() {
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
            {
                "DE",
                "Pat. des Nenners mit ≥ 12 pathologisch untersuchten Lymphknoten"
            },
            {
                "EN",
                "Patients of the denominator with pathological examination of lymph nodes ≥ 12"
            }
        };

        public override bool HasCustomDenominator => false;

        public override bool HasDenominator => true;

        public override Dictionary<string, string> DenominatorDescription => new()
        {
            {
                "DE",
                "Pat. mit KRK, die eine elektive OP mit Lymphadenektomie erhalten haben (ohne TVE)"
            },
            {
                "EN",
                "Patients with CRC who had elective surgery with lymphadenectomy (without transanal wall resection)"
            }
        };

        /// <summary>
        /// The target is met at 95 or more: 95.0 meets it, 94.9 does not, and a missing rate means
        /// not met.
        /// </summary>
        public override bool IsTargetReached =>
            PercentAchieved.HasValue && PercentAchieved.Value >= 95;

        public override bool IsUnplausible => false;

        public override void ProcessCase(int idx)
        {
            // Set first; the numerator flag is only computed for cases in the denominator.
            _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);

            _caseInNumerator[idx] =
                _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
        }

        /// <summary>
        /// The test is per entry. Entries with "8" and "14" examined nodes qualify through the
        /// second entry, while "8" and "10" do not, even though together they exceed 12.
        /// </summary>
        private bool IsValidForNumerator(CaseOverview caseOverview) =>
            GetDenominatorHistologyGroups(caseOverview).Any(HasAtLeast12ExaminedLymphNodes);

        private bool IsValidForDenominator(CaseOverview caseOverview)
        {
            bool isIncludedCaseCategory = IsIncludedCaseCategory(caseOverview);
            bool hasElectiveOperativeSurgery = HasElectiveOperativeSurgery(caseOverview);
            // A case whose entries all have zero, empty or non-numeric counts is dropped from the
            // denominator rather than failing the numerator.
            bool hasAnyExaminedLymphNodes =
                GetDenominatorHistologyGroups(caseOverview).Any();

            return isIncludedCaseCategory && hasElectiveOperativeSurgery && hasAnyExaminedLymphNodes;
        }

        private static bool HasElectiveOperativeSurgery(CaseOverview caseOverview) =>
            SurgeryGroupUtil.GetFirstElectiveResectionGroup(caseOverview) is not null;

        /// <summary>
        /// Numerator and denominator share this filter, so both always look at the same entries.
        /// </summary>
        private static IEnumerable<OncoBoxDarmPatientFallHistologie> GetDenominatorHistologyGroups(
            CaseOverview caseOverview) =>
            caseOverview.OriginalXmlData.Histologie.Where(HasAnyExaminedLymphNodes);

        /// <summary>
        /// int.TryParse without a format provider uses the current culture's integer rules. "12"
        /// passes, while "11" or "12.0" fail.
        /// </summary>
        private static bool HasAtLeast12ExaminedLymphNodes(OncoBoxDarmPatientFallHistologie histologie) =>
            int.TryParse(histologie.LK_untersucht, out var examinedLymphNodeCount) &&
            examinedLymphNodeCount >= 12;

        private static bool HasAnyExaminedLymphNodes(OncoBoxDarmPatientFallHistologie histologie) =>
            int.TryParse(histologie.LK_untersucht, out var examinedLymphNodeCount) &&
            examinedLymphNodeCount > 0;

        private static bool IsIncludedCaseCategory(CaseOverview caseOverview) =>
            caseOverview.CaseCategory switch
            {
                DarmCaseCategory.ONV or DarmCaseCategory.ONN or DarmCaseCategory.RWW => true,
                _ => false
            };

        public Kn26_LymphNodeExamination(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }
    }
}
