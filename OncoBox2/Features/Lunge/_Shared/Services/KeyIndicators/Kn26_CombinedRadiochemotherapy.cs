/*
 * Scores a lung key indicator over category NO cases only. A case enters the denominator when its
 * pretherapeutic T, N and M values, its performance status and all its histology tumor types fit
 * the accepted sets. It enters the numerator when one of its radiotherapy records has a readable
 * start date and radiochemotherapy code S. ProcessCase evaluates the numerator only for cases
 * already in the denominator.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Extensions;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators
{
    public class Kn26_CombinedRadiochemotherapy : KeyIndicatorBase
    {
        public override Guid? UniqueId => Guid.Parse("{ED5BF231-8BBB-4F5C-9422-A95AC720C4FC}");

        public override Dictionary<string, string> Name => new()
        {
            ["DE"] = "Kombinierte Radiochemotherapie bei SCLC Stad. IIB – IIIC",
            ["EN"] = "Combined radiochemotherapy for SCLC stages IIB – IIIC"
        };

        public override Dictionary<string, string> TargetValueDescription => new()
        {
            ["DE"] = "Derzeit keine Vorgaben",
            ["EN"] = "no target value"
        };

        public override Dictionary<string, string> PlausabilityDescription => new()
        {
            ["DE"] = "< 30%",
            ["EN"] = "< 30%"
        };

        public override bool DoesCalculations => true;

        public override bool HasCustomNumerator => false;

        public override Dictionary<string, string> NumeratorDescription => new()
        {
            ["DE"] = "Primärfälle des Nenners mit Radiochemotherapie",
            ["EN"] = "Primary cases of the denominator with radiochemotherapy"
        };

        public override bool HasCustomDenominator => false;

        public override bool HasDenominator => true;

        public override Dictionary<string, string> DenominatorDescription => new()
        {
            ["DE"] = "Primärfälle mit SCLC Stadium IIB[T3] – IIIC [TNM: cT1/2 N2-3 M0, cT3/4 N0-3 M0] und ECOG 0/1",
            ["EN"] = "Primary cases with SCLC stages IIB[T3] – IIIC [TNM: cT1/2 N2-3 M0, cT3/4 N0-3 M0] and ECOG 0/1"
        };

        public override bool IsTargetReached => true;

        /// <summary>
        /// False while no percentage exists; for example, 25 gives true and 30 gives false.
        /// </summary>
        public override bool IsUnplausible => !(PercentAchieved == null) && PercentAchieved < 30;

        public override void ProcessCase(int idx)
        {
            _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
            _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
        }

        private bool IsValidForNumerator(CaseOverview caseOverview)
        {
            // Only the code S is accepted here. A record whose start date FromXmlDate cannot read
            // is skipped even when its code is S.
            var hasValidRadiatherapie = caseOverview.OriginalXmlData.Strahlentherapie
                .Any(t => t.Strahlentherapie_Beginn.FromXmlDate() != null && t.Radiochemotherapie == "S");

            return hasValidRadiatherapie;
        }

        private bool IsValidForDenominator(CaseOverview caseOverview)
        {
            var caseCategory = caseOverview.CaseCategory;
            var data = caseOverview.OriginalXmlData;

            // Cases of any other category skip all the checks below and return false at the end.
            if (caseCategory == LungeCaseCategory.NO)
            {
                var hasValidPraethDiagnoses1 = data.Diagnose.Praeth_T == "T3" && data.Diagnose.Praeth_N == "N0";
                var hasValidPraethDiagnoses2 = new List<string> { "T1", "T1mi", "T1a", "T1b", "T1c", "T2", "T2a", "T2b" }.Contains(data.Diagnose.Praeth_T) && (data.Diagnose.Praeth_N == "N2" || data.Diagnose.Praeth_N == "N3" );
                var hasValidPraethDiagnoses3 = new List<string> { "T3", "T4" }.Contains(data.Diagnose.Praeth_T) && new List<string> { "N0", "N1", "N2", "N3" }.Contains(data.Diagnose.Praeth_N);
                var hasValidPraethDiagnoses4 = data.Diagnose.Praeth_M == "M0";
                // Performance status is compared as the strings 0 and 1, so any other value,
                // including null, excludes the case.
                var hasValidPraethDiagnoses5 = data.Diagnose.Allgemeiner_Leistungszustand == "0" || data.Diagnose.Allgemeiner_Leistungszustand == "1";

                var hasValidTumorTypes = "8041/3 | 8041/6 | 8042/3 | 8042/6 | 8043/3 | 8043/6 | 8044/3 | 8044/6 | 8045/3 | 8045/6 | ";
                string[] tumorCodes = Icd03ValueParser.ExtractValues(hasValidTumorTypes).ToArray();

                // An empty histology list or a blank tumor type passes, while a single code
                // outside the list excludes the case.
                bool hasValidHistologyTumorTyp = data.Histologie.All(hist =>
                tumorCodes.Contains(hist.Tumortyp) || string.IsNullOrWhiteSpace(hist.Tumortyp));

                // The three T/N groups are alternatives, while M0, performance status 0 or 1 and
                // the histology check must all hold. For example, T2a N2 M0 with status 1
                // qualifies through the second group, whereas T2 N1 matches none of the groups and
                // fails.
                var hasValidPraethDiagnoses = (hasValidPraethDiagnoses1 || hasValidPraethDiagnoses2 || hasValidPraethDiagnoses3) &&
                hasValidPraethDiagnoses4 && hasValidPraethDiagnoses5 && hasValidHistologyTumorTyp;

                return hasValidPraethDiagnoses;
            }
            return false;
        }

        public Kn26_CombinedRadiochemotherapy(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }
    }
}
