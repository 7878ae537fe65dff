/*
 * Quality indicator built on KeyIndicatorBase that marks, per case index, a denominator of cases
 * in category R or F. Those cases need one of six one-year follow-up categories and a case year at
 * least one year before the indicator year. The numerator holds the denominator cases whose
 * one-year category is one of three listed values. ProcessCase fills both base class arrays for
 * one index.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.EQIndicators.Indicators
{
    public class EQKn07_OASAfter1Year : KeyIndicatorBase, IKnIsEQIndicator
    {
        public EQKn07_OASAfter1Year(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }

        /// <summary>
        /// Fixed identifier, parsed anew on each access.
        /// </summary>
        public override Guid? UniqueId => Guid.Parse("{A7460D26-FE8C-4F29-B234-41C5FDDEB71D}");

        public override Dictionary<string, string> Name => new()
        {
            ["DE"] = "Overall Survival nach 1 Jahr - Nicht-Primärfälle",
            ["EN"] = "Overall survival after 1 year - Non-primary cases"
        };

        public override Dictionary<string, string> TargetValueDescription => new()
        {
            ["DE"] = "---",
            ["EN"] = "---"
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
            ["DE"] = "Nicht-Primärfälle des Nenners, die nach 1 Jahr leben",
            ["EN"] = "Non-primary cases of the denominator that are alive after 1 year"
        };

        public override bool HasCustomDenominator => false;
        public override bool HasDenominator => true;

        public override Dictionary<string, string> DenominatorDescription => new()
        {
            ["DE"] = "Nicht-Primärfälle mit Follow-Up nach 1 Jahr",
            ["EN"] = "Non-primary cases with follow-up after 1 year"
        };

        public override bool IsTargetReached => true;
        public override bool IsUnplausible => false;

        public override void ProcessCase(int idx)
        {
            // The denominator is set first, and the numerator is only true for cases already in
            // it.
            _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
            _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
        }

        private bool IsValidForNumerator(CaseOverview caseOverview)
        {
            // Only these three of the six one-year categories count; PT_V_MED_1, PT_V_OE_1 and
            // PNT_V_1 stay out of the numerator.
            return caseOverview.CaseEQClinicalCategoryAfter1Year == 
                   LungeCaseEQClinicalCategory.PT_L_OE_1 ||
                   caseOverview.CaseEQClinicalCategoryAfter1Year == 
                   LungeCaseEQClinicalCategory.PNT_L_1 ||
                   caseOverview.CaseEQClinicalCategoryAfter1Year == 
                   LungeCaseEQClinicalCategory.PT_L_MED_1;
        }

        private bool IsValidForDenominator(CaseOverview caseOverview)
        {
            // A one-year category outside these six values ends the check before the date is
            // looked at.
            if (caseOverview.CaseEQClinicalCategoryAfter1Year != LungeCaseEQClinicalCategory.PT_L_OE_1 &&
                caseOverview.CaseEQClinicalCategoryAfter1Year != LungeCaseEQClinicalCategory.PNT_L_1 &&
                caseOverview.CaseEQClinicalCategoryAfter1Year != LungeCaseEQClinicalCategory.PT_L_MED_1 &&
                caseOverview.CaseEQClinicalCategoryAfter1Year != LungeCaseEQClinicalCategory.PT_V_MED_1 &&
                caseOverview.CaseEQClinicalCategoryAfter1Year != LungeCaseEQClinicalCategory.PT_V_OE_1 &&
                caseOverview.CaseEQClinicalCategoryAfter1Year != LungeCaseEQClinicalCategory.PNT_V_1)
                return false;

            // Starts false, so every category other than R or F stays out of the denominator.
            var validForDenominator = false;
            // Read before the date check, but only used inside the R/F branch.
            var secIndicatorYear = MainApp.Instance.DataService.IndicatorYear;
            if (!caseOverview.CaseDate.HasValue)
                return false; // no case date -> not usable

            // Exact equality, so a category that combines R or F with another flag does not enter
            // here.
            if (caseOverview.CaseCategory == LungeCaseCategory.R ||
                caseOverview.CaseCategory == LungeCaseCategory.F)
            {
                // For example, with indicator year 2024 a case dated 2023 passes (2023 <= 2023)
                // and one dated 2024 does not.
                var secIndicatorYearMinus1 = caseOverview.CaseDate.Value.Year <= secIndicatorYear - 1;
                validForDenominator = secIndicatorYearMinus1;
            }

            return validForDenominator;
        }
    }
}
