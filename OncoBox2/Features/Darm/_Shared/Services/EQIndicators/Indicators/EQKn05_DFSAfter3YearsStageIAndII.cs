/*
 * Marks, for each case, whether it counts in the denominator and numerator of a three-year stage
 * I–II indicator. ProcessCase sets the denominator flag first and runs the numerator test only
 * when that flag is true. Both flags go into index-aligned collections inherited from
 * EQIndicatorBase. The denominator needs one of six CaseEQClinicalCategoryAfter3Years values, a
 * case year at least three before the indicator year, and a stage of I, IIA or IIB from UICCPraeth
 * or UICCPostop. The three sealed subclasses supply only UniqueId and Scope.
 */
using OncoBox2.Features.Darm._Shared.Models;
using System;
using System.Collections.Generic;
using OncoBox2.Xml.Darm;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.UICCEvaluators;

namespace OncoBox2.Features.Darm._Shared.Services.EQIndicators.Indicators
{
    /// <summary>
    /// Disease-free Survival after 3 years (Primärfälle mit Stadium I u II)
    /// </summary>
    public abstract class EQKn05_DFSAfter3YearsStageIAndII : EQIndicatorBase
    {
        /// <summary>
        /// Each read builds a new dictionary keyed "DE" and "EN".
        /// </summary>
        public override Dictionary<string, string> Name => new()
        {
            { "DE", "Disease-Free Survival nach 3 Jahren - Primärfälle Stadium I und II" },
            { "EN", "Disease-Free Survival after 3 years - Primary cases stage I and II" },
        };

        public override Dictionary<string, string> TargetValueDescription => new()
        {
            { "DE", $"---" },
            { "EN", $"---" },
        };

        public override Dictionary<string, string> PlausabilityDescription => new()
        {
            { "DE", $"---" },
            { "EN", $"---" },
        };

        // Calculations
        public override bool DoesCalculations => true;
        public override bool HasCustomNumerator => false;
        public override Dictionary<string, string> NumeratorDescription => new()
        {
            { "DE", "Primärfälle des Nenners, die nach 3 Jahren tumorfrei sind" },
            { "EN", "Primary cases of the denominator that are tumour-free after 3 years" },
        };
        public override bool HasCustomDenominator => false;
        public override bool HasDenominator => true;
        public override Dictionary<string, string> DenominatorDescription => new()
        {
            { "DE", "Primärfälle mit Stadium I-II mit Follow-Up nach 3 Jahren" },
            { "EN", "Primary cases stage I-II with follow-up after 3 years" },
        };
        public override bool IsTargetReached => true;
        public override bool IsUnplausible => false;

        protected EQKn05_DFSAfter3YearsStageIAndII(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }

        // Core Case Processing
        public override void ProcessCase(int idx)
        {
            // Must run before the next line, which reads this flag back from the same index.
            _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
            // The && short-circuits, so a case outside the denominator is never tested for the
            // numerator and can never be counted in it.
            _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
        }

        private bool IsValidForNumerator(CaseOverview caseOverview)
        {
            // Only PT_L_OE_3, one of the six values the denominator accepts, counts here; the
            // other five stay denominator-only.
            return caseOverview.CaseEQClinicalCategoryAfter3Years == DarmCaseEQClinicalCategory.PT_L_OE_3;
        }

        /// <summary>
        /// Returns false at the first failed check: follow-up category, missing date, case
        /// category, then stage.
        /// </summary>
        private bool IsValidForDenominator(CaseOverview caseOverview)
        {
            // keine Evaluation
            if (caseOverview.CaseEQClinicalCategoryAfter3Years != DarmCaseEQClinicalCategory.PT_V_ME_3 &&
                caseOverview.CaseEQClinicalCategoryAfter3Years != DarmCaseEQClinicalCategory.PT_V_OE_3 &&
                caseOverview.CaseEQClinicalCategoryAfter3Years != DarmCaseEQClinicalCategory.PNT_V_3 &&
                caseOverview.CaseEQClinicalCategoryAfter3Years != DarmCaseEQClinicalCategory.PT_L_OE_3 &&
                caseOverview.CaseEQClinicalCategoryAfter3Years != DarmCaseEQClinicalCategory.PT_L_ME_3 &&
                caseOverview.CaseEQClinicalCategoryAfter3Years != DarmCaseEQClinicalCategory.PNT_L_3
                )
            {
                return false;
            }

            // Read from the application-wide MainApp.Instance for every case evaluated.
            int EQIndicatorYear = MainApp.Instance.DataService.IndicatorYear;
            // Keeps the .Value access below from throwing on a case with no date.
            if (caseOverview.CaseDate == null) { return false; }
            // The three-year offset means that with indicator year Y, a case from year Y−3 passes,
            // while one from Y−2 fails even with a valid follow-up category.
            bool dateIsValid = caseOverview.CaseDate.Value.Year <= (EQIndicatorYear - 3);

            if (caseOverview.CaseCategory is DarmCaseCategory.NO or DarmCaseCategory.ONV or DarmCaseCategory.WW)
            {
                // Primary cases use UICCPraeth and must be I, IIA or IIB.
                bool categoryValid = new List<UICCStadium> { UICCStadium.I, UICCStadium.IIA, UICCStadium.IIB }.Contains(caseOverview.UICCPraeth);
                return dateIsValid && categoryValid;
            }
            else if (caseOverview.CaseCategory is DarmCaseCategory.ONN or DarmCaseCategory.E)
            {
                // ONN and E cases are staged by UICCPostop, so their UICCPraeth is ignored.
                bool categoryValid = new List<UICCStadium> { UICCStadium.I, UICCStadium.IIA, UICCStadium.IIB }.Contains(caseOverview.UICCPostop);
                return dateIsValid && categoryValid ;
            }

            // Any other case category is excluded whatever its date and stage.
            return false;
        }
    }

    /// <summary>
    /// Scoped variant that sets only UniqueId and Scope; ProcessCase never reads Scope, so all
    /// three variants count identically.
    /// </summary>
    public sealed class EQKn05_DFSAfter3YearsStageIAndII_Kolon : EQKn05_DFSAfter3YearsStageIAndII
    {
        public override Guid? UniqueId => Guid.Parse("{1E6E9D35-3238-4ECC-A062-27E03AB6AA66}");
        public override EQIndicatorScope Scope => EQIndicatorScope.Kolon;

        public EQKn05_DFSAfter3YearsStageIAndII_Kolon(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }
    }

    public sealed class EQKn05_DFSAfter3YearsStageIAndII_Rektum : EQKn05_DFSAfter3YearsStageIAndII
    {
        public override Guid? UniqueId => Guid.Parse("{9100332E-199A-4B6E-B2C1-58E935BDD37A}");
        public override EQIndicatorScope Scope => EQIndicatorScope.Rektum;

        public EQKn05_DFSAfter3YearsStageIAndII_Rektum(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }
    }

    public sealed class EQKn05_DFSAfter3YearsStageIAndII_Gesamt : EQKn05_DFSAfter3YearsStageIAndII
    {
        public override Guid? UniqueId => Guid.Parse("{7AB3940E-3C3C-475B-B2B6-88FFA3F6B805}");
        public override EQIndicatorScope Scope => EQIndicatorScope.Gesamt;

        public EQKn05_DFSAfter3YearsStageIAndII_Gesamt(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }
    }
}
