using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.EQIndicators.Indicators
{
    public class EQKn05_DFSAfter3YearsStageIAndII : KeyIndicatorBase, IKnIsEQIndicator
    {
        public EQKn05_DFSAfter3YearsStageIAndII(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }

        /// <summary>
        /// Fixed identifier, parsed anew on each access.
        /// </summary>
        public override Guid? UniqueId => Guid.Parse("{AF41069F-5CC3-4D0F-8145-294ABFA4D65C}");

        public override Dictionary<string, string> Name => new()
        {
            ["DE"] = "Disease-Free Survival nach 3 Jahren - Primärfälle Stadium I und II",
            ["EN"] = "Disease-Free Survival after 3 years - Primary cases stage I and II"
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
            ["DE"] = "Primärfälle des Nenners, die nach 3 Jahren tumorfrei sind",
            ["EN"] = "Primary cases of the denominator that are tumour-free after 3 years"
        };

        public override bool HasCustomDenominator => false;
        public override bool HasDenominator => true;

        public override Dictionary<string, string> DenominatorDescription => new()
        {
            ["DE"] = "Primärfälle mit Stadium I-II mit Follow-Up nach 3 Jahren",
            ["EN"] = "Primary cases stage I-II with follow-up after 3 years"
        };

        public override bool IsTargetReached => true;
        public override bool IsUnplausible => false;

        public override void ProcessCase(int idx)
        {
            // The denominator is decided first because the numerator is only ever set for cases
            // that are already in it.
            _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
            _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
        }

        private bool IsValidForNumerator(CaseOverview caseOverview)
        {
            // Only one of the six accepted three-year categories counts here, so cases in the
            // other five stay in the denominator but not in the numerator.
            return caseOverview.CaseEQClinicalCategoryAfter3Years == 
                   LungeCaseEQClinicalCategory.PT_L_OE_3;
        }

        private bool IsValidForDenominator(CaseOverview caseOverview)
        {
            // A case whose three-year category is outside these six values is excluded before any
            // date or stage check.
            if (caseOverview.CaseEQClinicalCategoryAfter3Years != LungeCaseEQClinicalCategory.PT_L_OE_3 &&
                caseOverview.CaseEQClinicalCategoryAfter3Years != LungeCaseEQClinicalCategory.PNT_L_3 &&
                caseOverview.CaseEQClinicalCategoryAfter3Years != LungeCaseEQClinicalCategory.PT_L_MED_3 &&
                caseOverview.CaseEQClinicalCategoryAfter3Years != LungeCaseEQClinicalCategory.PT_V_MED_3 &&
                caseOverview.CaseEQClinicalCategoryAfter3Years != LungeCaseEQClinicalCategory.PT_V_OE_3 &&
                caseOverview.CaseEQClinicalCategoryAfter3Years != LungeCaseEQClinicalCategory.PNT_V_3) 
                return false;

            // Read from the application-wide data service, so every case evaluated against it uses
            // the same reference year.
            var secIndicatorYear = MainApp.Instance.DataService.IndicatorYear;
            if (!caseOverview.CaseDate.HasValue)                
                return false; // no case date -> not usable
            
            // For example, with indicator year 2024 a case dated 2021 passes (2021 <= 2021) and a
            // case dated 2022 does not.
            var secIndicatorYearMinus3 = caseOverview.CaseDate.Value.Year <= secIndicatorYear - 3;

            bool isPrimaryStageIorII;
            // CaseCategory is compared with exact equality, so a case whose category combines
            // several flags matches none of these branches and ends at false.
            if (caseOverview.CaseCategory == LungeCaseCategory.NO ||
                caseOverview.CaseCategory == LungeCaseCategory.CategoryONV ||
                caseOverview.CaseCategory == LungeCaseCategory.CategoryONPatientKeinGewebe)
            {
                isPrimaryStageIorII = new List<string> { "IA", "IA1", "IA2", "IA3", "IB", "IIA", "IIB" }
                    .Contains(caseOverview.OriginalXmlData.Diagnose.Praeth_Stadium);
                return secIndicatorYearMinus3 && isPrimaryStageIorII;
            }
                
            if (caseOverview.CaseCategory == LungeCaseCategory.CategoryONN)
            {
                // For ONN the post-operative stage is used instead.
                isPrimaryStageIorII = new List<string> { "IA", "IA1", "IA2", "IA3", "IB", "IIA", "IIB" }
                    .Contains(caseOverview.OriginalXmlData.Diagnose.Postop_Stadium);
                return secIndicatorYearMinus3 && isPrimaryStageIorII;
            }
            
            // Every other category, R and F included, is left out of this denominator.
            return false;
            
        }
    }
}
