/*
 * Scores a lung key indicator for category NO cases. The denominator takes cases with an accepted
 * pretherapeutic T/N group, M0, an overall tumor status of V, T or R, and histology tumor types
 * all in the listed codes or blank. It also needs at least one finished chemoradiation record. A
 * denominator case counts in the numerator when any of its radiotherapy records has the
 * prophylactic cranial irradiation flag J. Plausibility is never flagged.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Extensions;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators
{
    public class Kn27_ProphylacticCranialIrradiation : KeyIndicatorBase
    {
        public override Guid? UniqueId => Guid.Parse("{3A73E57B-5610-44BF-8253-4C82EB9F61D8}");

        public override Dictionary<string, string> Name => new()
        {
            ["DE"] = "Prophylaktische Schädelbestrahlung bei SCLC (Limited disease)",
            ["EN"] = "Prophylactic cranial irradiation for SCLC (limited disease)"
        };

        public override Dictionary<string, string> TargetValueDescription => new()
        {
            ["DE"] = "Derzeit keine Vorgaben",
            ["EN"] = "no target value"
        };

        public override Dictionary<string, string> PlausabilityDescription => new()
        {
            ["DE"] = "---",
            ["EN"] = "---"
        };

        public override bool DoesCalculations => true;

        public override bool HasCustomNumerator => false;

        public override Dictionary<string, string> NumeratorDescription => new()
        {
            ["DE"] = "Primärfälle des Nenners mit prophylaktischer Schädelbestrahlung nach Ende Chemo-Strahlentherapie",
            ["EN"] = "Primary cases of denominator with prophylactic cranial irradiation after end of chemoradiation therapy"
        };

        public override bool HasCustomDenominator => false;

        public override bool HasDenominator => true;

        public override Dictionary<string, string> DenominatorDescription => new()
        {
            ["DE"] = "Primärfälle mit SCLC in den Tumorstadien T3-4 N0-1 M0 und T1-4 N2-3 M0 (Limited disease) und Remission nach Chemo-Strahlentherapie",
            ["EN"] = "Primary cases with SCLC in tumor stages T3-4 N0-1 M0 and T1-4 N2-3 M0 (limited disease) and remission after chemo-radiotherapy"
        };

        public override bool IsTargetReached => true;

        public override bool IsUnplausible => false;

        public override void ProcessCase(int idx)
        {
            _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
            // The && keeps numerator membership a subset of the denominator and skips the
            // numerator check for excluded cases.
            _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
        }

        private bool IsValidForNumerator(CaseOverview caseOverview)
        {
            // The flag may sit on any radiotherapy record. It need not be the record that
            // satisfied the chemoradiation check in the denominator, and no dates are compared.
            var hasValidRadiatherapie = caseOverview.OriginalXmlData.Strahlentherapie
                .Any(t => t.Prophylaktische_Schaedelbestrahlung == "J");

            return hasValidRadiatherapie;
        }

        private bool IsValidForDenominator(CaseOverview caseOverview)
        {
            var caseCategory = caseOverview.CaseCategory;
            var data = caseOverview.OriginalXmlData;

            if (caseCategory == LungeCaseCategory.NO)
            {
                // The first group is T3 or T4 with N0 or N1. The second group accepts any listed T
                // value, T3 and T4 included, with N2 or N3, so for example T4 N3 M0 qualifies
                // through it.
                var hasValidPraethDiagnoses1 = (data.Diagnose.Praeth_T == "T3" || data.Diagnose.Praeth_T == "T4") && (data.Diagnose.Praeth_N == "N0" || data.Diagnose.Praeth_N == "N1");
                var hasValidPraethDiagnoses2 = new List<string> { "T1", "T1mi", "T1a", "T1b", "T1c", "T2", "T2a", "T2b", "T3", "T4" }.Contains(data.Diagnose.Praeth_T) && (data.Diagnose.Praeth_N == "N2" || data.Diagnose.Praeth_N == "N3");
                var hasValidPraethDiagnoses3 = data.Diagnose.Praeth_M == "M0";
                // Any status other than V, T or R, including null, excludes the case.
                var hasValidPraethDiagnoses4 = data.Diagnose.Gesamtbeurteilung_Tumorstatus switch
                {
                    "V" or "T" or "R" => true,
                    _ => false
                };

                var hasValidTumorTypes = "8041/3 | 8041/6 | 8042/3 | 8042/6 | 8043/3 | 8043/6 | 8044/3 | 8044/6 | 8045/3 | 8045/6 | ";
                string[] tumorCodes = Icd03ValueParser.ExtractValues(hasValidTumorTypes).ToArray();

                // An empty histology list or a blank tumor type passes, while one code outside the
                // list excludes the case.
                bool hasValidHistologyTumorTyp = data.Histologie.All(hist =>
                tumorCodes.Contains(hist.Tumortyp) || string.IsNullOrWhiteSpace(hist.Tumortyp));

                // Both "S" and "SQ" entries need a readable end date.
                var hasCompletedChemoradiation = caseOverview.OriginalXmlData.Strahlentherapie
                .Any(t => t.Strahlentherapie_Ende.FromXmlDate() != null && (t.Radiochemotherapie == "S" || t.Radiochemotherapie == "SQ"));


                // All conditions meet here. For example, T1c N2 M0 with status R and an S record
                // with a readable end date is included, while the same case with no readable end
                // date is not.
                var hasValidPraethDiagnoses = (hasValidPraethDiagnoses1 || hasValidPraethDiagnoses2) &&
                hasValidPraethDiagnoses3 && hasValidPraethDiagnoses4 && hasValidHistologyTumorTyp && hasCompletedChemoradiation;

                return hasValidPraethDiagnoses;
            }
            // Categories other than NO never enter the denominator.
            return false;
        }

        public Kn27_ProphylacticCranialIrradiation(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }
    }
}
