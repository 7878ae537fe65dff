/*
 * Scores a lung key indicator for category NO cases. The denominator needs pretherapeutic stage
 * IV, IVA or IVB and histology tumor types all in the listed codes or blank. It also needs a
 * systemic therapy record with a readable start date whose chemotherapy substances include both
 * the CHT_Etoposid_Value code and one of the two CHT_Substance_Any_Values codes. A denominator
 * case counts in the numerator when any systemic therapy record has one of two immunotherapy
 * substance codes. Plausibility is never flagged.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Extensions;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators
{
    public class Kn28_ChemoImmunotherapySCLC : KeyIndicatorBase
    {
        public override Guid? UniqueId => Guid.Parse("{FAE6CDB0-3F02-4B56-83B0-CB8ECFF66254}");

        public override Dictionary<string, string> Name => new()
        {
            ["DE"] = "Chemo-Immuntherapie bei SCLC",
            ["EN"] = "Chemo-immunotherapy in SCLC"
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
            ["DE"] = "Primärfälle des Nenners mit Kombination mit PD-L1-Antikörper-Therapie (Atezolizumab oder Durvalumab)",
            ["EN"] = "Primary cases of denominator with combination with PD-L1 antibody therapy (atezolizumab or durvalumab)"
        };

        public override bool HasCustomDenominator => false;

        public override bool HasDenominator => true;

        public override Dictionary<string, string> DenominatorDescription => new()
        {
            ["DE"] = "Primärfälle mit SCLC Stad. IV und Chemotherapie (Platin/Etoposid)",
            ["EN"] = "Primary cases with SCLC stad. IV and chemotherapy (platinum/etoposide)"
        };

        public override bool IsTargetReached => true;

        public override bool IsUnplausible => false;

        public override void ProcessCase(int idx)
        {
            _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
            _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
        }

        private bool IsValidForNumerator(CaseOverview caseOverview)
        {
            // Comparison ignores case, so a lowercase code still matches, and a record with a null
            // IM_Substanz matches neither code. Unlike the denominator, no start date is required
            // here.
            var hasValidSystemtherapie = caseOverview.OriginalXmlData.Systemtherapie
                .Any(t => new[] { "L01FF05", "L01FF03" }
                    .Any(v => string.Equals(t.IM_Substanz, v, StringComparison.OrdinalIgnoreCase)));

            return hasValidSystemtherapie;
        }

        private bool IsValidForDenominator(CaseOverview caseOverview)
        {
            var caseCategory = caseOverview.CaseCategory;
            var data = caseOverview.OriginalXmlData;

            if (caseCategory == LungeCaseCategory.NO)
            {
                // The stage must match one of the three values exactly; null or any other spelling
                // excludes the case.
                var hasValidPraethDiagnoses = new List<string> { "IV", "IVA", "IVB" }.Contains(data.Diagnose.Praeth_Stadium);

                string[] tumorCodes = Icd03ValueParser.ExtractValues("8041/3 | 8041/6 | 8042/3 | 8042/6 | 8043/3 | 8043/6 | 8044/3 | 8044/6 | 8045/3 | 8045/6 | ").ToArray();

                bool hasValidHistologyTumorTyp = data.Histologie.All(hist =>
                tumorCodes.Contains(hist.Tumortyp) || string.IsNullOrWhiteSpace(hist.Tumortyp));

                // The codes are held in arrays so that both sides of the requirement are tested
                // with the same case-insensitive Any pattern.
                var CHT_Etoposid_Value = new[] { "L01CB01" };
                var CHT_Substance_Any_Values = new[] { "L01XA02", "L01XA01" };

                var hasValidSystemtherapie = caseOverview.OriginalXmlData.Systemtherapie
                .Any(t =>
                {
                    // A record whose start date is missing or unreadable cannot qualify, whatever
                    // substances it lists.
                    if (t.Systemtherapie_Beginn.FromXmlDate() == null) return false;

                    // A null substance list becomes an empty one, so the Any calls below get an
                    // empty sequence and both checks fail.
                    var substanzen = t.CHT_Substanzen ?? Array.Empty<string>();

                    bool containsEtoposid = substanzen.Any(s => CHT_Etoposid_Value.Any(v => string.Equals(s, v, StringComparison.OrdinalIgnoreCase)));
                    bool containsSubstance = substanzen.Any(s => CHT_Substance_Any_Values.Any(v => string.Equals(s, v, StringComparison.OrdinalIgnoreCase)));

                    // Both code groups must appear in the same record. For example, substances
                    // L01CB01 and L01XA02 qualify, while L01CB01 alone does not, nor does one
                    // record with L01CB01 and another with L01XA01.
                    return containsEtoposid && containsSubstance;
                });

                var hasValidDiagnoses = hasValidPraethDiagnoses && hasValidHistologyTumorTyp && hasValidSystemtherapie;

                return hasValidDiagnoses;
            }
            // Categories other than NO never enter the denominator.
            return false;
        }

        public Kn28_ChemoImmunotherapySCLC(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }
    }
}
