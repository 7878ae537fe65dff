/*
 * Quality indicator built on KeyIndicatorBase that marks, per case index, a denominator and a
 * numerator. The denominator holds primary cases in stage III or IV that have one of six
 * three-year follow-up categories and a case year at least three years before the indicator year.
 * The numerator holds the denominator cases whose three-year category is one of three listed
 * values. ProcessCase fills the base class arrays for one index, and the text properties build new
 * dictionaries on each read.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.EQIndicators.Indicators
{
    public class EQKn06_OASAfter3YearsStageIIIAndIV : KeyIndicatorBase, IKnIsEQIndicator
    {
        public EQKn06_OASAfter3YearsStageIIIAndIV(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }

        /// <summary>
        /// Fixed identifier, parsed anew on each access.
        /// </summary>
        public override Guid? UniqueId => Guid.Parse("{A299A0C9-1ED9-4873-A700-AA30AC1BD238}");

        public override Dictionary<string, string> Name => new()
        {
            ["DE"] = "Overall Survival nach 3 Jahren - Primärfälle Stadium III und IV",
            ["EN"] = "Overall survival after 3 years - Primary cases stage III and IV"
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
            ["DE"] = "Primärfälle des Nenners, die nach 3 Jahren leben",
            ["EN"] = "Primary cases of the denominator that are alive after 3 years"
        };

        public override bool HasCustomDenominator => false;
        public override bool HasDenominator => true;

        public override Dictionary<string, string> DenominatorDescription => new()
        {
            ["DE"] = "Primärfälle mit Stadium III-IV mit Follow-Up nach 3 Jahren",
            ["EN"] = "Primary cases stage III-IV with follow-up after 3 years"
        };

        public override bool IsTargetReached => true;
        public override bool IsUnplausible => false;

        public override void ProcessCase(int idx)
        {
            // The denominator is evaluated first, and the numerator can only be true when the
            // denominator is.
            _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
            _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
        }

        private bool IsValidForNumerator(CaseOverview caseOverview)
        {
            // Three of the six denominator categories count here; PT_V_MED_3, PT_V_OE_3 and
            // PNT_V_3 never reach the numerator.
            return caseOverview.CaseEQClinicalCategoryAfter3Years == 
                   LungeCaseEQClinicalCategory.PT_L_OE_3 ||
                   caseOverview.CaseEQClinicalCategoryAfter3Years == 
                   LungeCaseEQClinicalCategory.PNT_L_3 ||
                   caseOverview.CaseEQClinicalCategoryAfter3Years == 
                   LungeCaseEQClinicalCategory.PT_L_MED_3;
        }

        private bool IsValidForDenominator(CaseOverview caseOverview)
        {
            // A three-year category outside these six values excludes the case before the date and
            // stage checks.
            if (caseOverview.CaseEQClinicalCategoryAfter3Years != LungeCaseEQClinicalCategory.PT_L_OE_3 &&
                caseOverview.CaseEQClinicalCategoryAfter3Years != LungeCaseEQClinicalCategory.PNT_L_3 &&
                caseOverview.CaseEQClinicalCategoryAfter3Years != LungeCaseEQClinicalCategory.PT_L_MED_3 &&
                caseOverview.CaseEQClinicalCategoryAfter3Years != LungeCaseEQClinicalCategory.PT_V_MED_3 &&
                caseOverview.CaseEQClinicalCategoryAfter3Years != LungeCaseEQClinicalCategory.PT_V_OE_3 &&
                caseOverview.CaseEQClinicalCategoryAfter3Years != LungeCaseEQClinicalCategory.PNT_V_3) 
                return false;
            
            // Taken from the application-wide data service, so all cases share the same reference
            // year.
            var secIndicatorYear = MainApp.Instance.DataService.IndicatorYear;
            if (!caseOverview.CaseDate.HasValue)                
                return false; // no case date -> not usable
            
            // For example, with indicator year 2024 a case dated 2020 passes (2020 <= 2021) and
            // one dated 2023 fails.
            var secIndicatorYearMinus3 = caseOverview.CaseDate.Value.Year <= secIndicatorYear - 3;

            bool isPrimaryStageIIIorIV;
            // Exact equality on CaseCategory, so a combined-flag category falls through to false.
            if (caseOverview.CaseCategory == LungeCaseCategory.NO ||
                caseOverview.CaseCategory == LungeCaseCategory.CategoryONV ||
                caseOverview.CaseCategory == LungeCaseCategory.CategoryONPatientKeinGewebe)
            {
                // The pre-therapy stage is matched exactly against this list, which accepts plain
                // "IV" as well as "IVA" and "IVB".
                isPrimaryStageIIIorIV = new List<string> { "IIIA", "IIIA3", "IIIA4", "IIIB", "IIIC", "IV", "IVA", "IVB" }
                    .Contains(caseOverview.OriginalXmlData.Diagnose.Praeth_Stadium);
                return secIndicatorYearMinus3 && isPrimaryStageIIIorIV;
            }
                
            if (caseOverview.CaseCategory == LungeCaseCategory.CategoryONN)
            {
                // For ONN the post-operative stage is matched against its own list instead.
                isPrimaryStageIIIorIV= new List<string>
                        { "IIIA", "IIIA1", "IIIA2", "IIIA3", "IIIA4", "IIIB", "IIIC", "IV", "IVA", "IVB" }
                    .Contains(caseOverview.OriginalXmlData.Diagnose.Postop_Stadium);
                return secIndicatorYearMinus3 && isPrimaryStageIIIorIV;
            }

            // Any other category is never in this denominator.
            return false;
        }
    }
}
