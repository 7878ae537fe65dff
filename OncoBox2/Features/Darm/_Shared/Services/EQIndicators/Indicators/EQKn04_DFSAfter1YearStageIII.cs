/*
 * Marks, for each case, whether it counts in the denominator and numerator of a one-year stage III
 * indicator. ProcessCase decides denominator membership first and tests the numerator only for
 * those cases, storing both flags by index in collections inherited from EQIndicatorBase. The
 * denominator needs one of six CaseEQClinicalCategoryAfter1Year values and a case year at least
 * one before the indicator year. It also needs a stage of IIIA, IIIB or IIIC, read from UICCPraeth
 * or UICCPostop depending on the case category. Three sealed subclasses differ only in UniqueId
 * and Scope.
 */
using OncoBox2.Features.Darm._Shared.Models;
using System;
using System.Collections.Generic;
using OncoBox2.Xml.Darm;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.UICCEvaluators;

namespace OncoBox2.Features.Darm._Shared.Services.EQIndicators.Indicators
{
    /// <summary>
    /// Disease-free Survival after 1 year (Primärfälle mit Stadium III)
    /// </summary>
    public abstract class EQKn04_DFSAfter1YearStageIII : EQIndicatorBase
    {
        /// <summary>
        /// Each read returns a newly built dictionary keyed "DE" and "EN".
        /// </summary>
        public override Dictionary<string, string> Name => new()
        {
            { "DE", "Disease-Free Survival nach 1 Jahr - Primärfälle Stadium III" },
            { "EN", "Disease-Free Survival after 1 year - Primary cases stage III" },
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
            { "DE", "Primärfälle des Nenners, die nach 1 Jahr tumorfrei sind" },
            { "EN", "Primary cases of the denominator that are tumour-free after 1 year" },
        };
        public override bool HasCustomDenominator => false;
        public override bool HasDenominator => true;
        public override Dictionary<string, string> DenominatorDescription => new()
        {
            { "DE", "Primärfälle mit Stadium III mit Follow-Up nach 1 Jahr" },
            { "EN", "Primary cases stage III with follow-up after 1 year" },
        };
        public override bool IsTargetReached => true;
        public override bool IsUnplausible => false;

        protected EQKn04_DFSAfter1YearStageIII(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }

        // Core Case Processing
        public override void ProcessCase(int idx)
        {
            // Written before the numerator flag, which reads this value back at the same index.
            _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
            // Because && short-circuits, the numerator test runs only for denominator cases,
            // keeping the numerator a subset of the denominator.
            _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
        }

        private bool IsValidForNumerator(CaseOverview caseOverview)
        {
            // Of the six follow-up values the denominator accepts, only PT_L_OE_1 also counts
            // here.
            return caseOverview.CaseEQClinicalCategoryAfter1Year == DarmCaseEQClinicalCategory.PT_L_OE_1;
        }

        /// <summary>
        /// Returns false at the first failed check: follow-up category, missing date, case
        /// category, then stage.
        /// </summary>
        private bool IsValidForDenominator(CaseOverview caseOverview)
        {
            // keine Evaluation
            if (caseOverview.CaseEQClinicalCategoryAfter1Year != DarmCaseEQClinicalCategory.PT_V_ME_1 &&
                caseOverview.CaseEQClinicalCategoryAfter1Year != DarmCaseEQClinicalCategory.PT_V_OE_1 &&
                caseOverview.CaseEQClinicalCategoryAfter1Year != DarmCaseEQClinicalCategory.PNT_V_1 &&
                caseOverview.CaseEQClinicalCategoryAfter1Year != DarmCaseEQClinicalCategory.PT_L_OE_1 &&
                caseOverview.CaseEQClinicalCategoryAfter1Year != DarmCaseEQClinicalCategory.PT_L_ME_1 &&
                caseOverview.CaseEQClinicalCategoryAfter1Year != DarmCaseEQClinicalCategory.PNT_L_1
                )
            {
                return false;
            }

            // Read from the application-wide MainApp.Instance on every call.
            int EQIndicatorYear = MainApp.Instance.DataService.IndicatorYear;
            // Guards the .Value access below, which would throw for a case without a date.
            if (caseOverview.CaseDate == null) { return false; }
            // Year-only comparison: with indicator year Y, cases from year Y−1 or earlier pass,
            // and a case from year Y fails.
            bool dateIsValid = caseOverview.CaseDate.Value.Year <= (EQIndicatorYear - 1);

            if (caseOverview.CaseCategory is DarmCaseCategory.NO or DarmCaseCategory.ONV or DarmCaseCategory.WW)
            {
                // The case passes only if its stage is one of the three listed substages; any
                // other value, such as II, IV or an unset stage, excludes it.
                bool categoryValid = new List<UICCStadium> { UICCStadium.IIIA, UICCStadium.IIIB, UICCStadium.IIIC }.Contains(caseOverview.UICCPraeth);
                return dateIsValid && categoryValid;
            }
            else if (caseOverview.CaseCategory is DarmCaseCategory.ONN or DarmCaseCategory.E)
            {
                // The same substages are checked, but against UICCPostop, so for ONN and E the
                // UICCPraeth value plays no part.
                bool categoryValid = new List<UICCStadium> { UICCStadium.IIIA, UICCStadium.IIIB, UICCStadium.IIIC }.Contains(caseOverview.UICCPostop);
                return dateIsValid && categoryValid;
            }

            // Case categories other than NO, ONV, WW, ONN and E never enter the denominator.
            return false;
        }
    }

    /// <summary>
    /// Scoped variant with its own UniqueId and Scope; ProcessCase does not read Scope, so the
    /// counting rule is unchanged.
    /// </summary>
    public sealed class EQKn04_DFSAfter1YearStageIII_Kolon : EQKn04_DFSAfter1YearStageIII
    {
        public override Guid? UniqueId => Guid.Parse("{40DDEDB8-E126-40EB-A9DB-A33C14C24E98}");
        public override EQIndicatorScope Scope => EQIndicatorScope.Kolon;

        public EQKn04_DFSAfter1YearStageIII_Kolon(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }
    }

    public sealed class EQKn04_DFSAfter1YearStageIII_Rektum : EQKn04_DFSAfter1YearStageIII
    {
        public override Guid? UniqueId => Guid.Parse("{7BB7A45B-0541-446A-B94D-D64A938C5F67}");
        public override EQIndicatorScope Scope => EQIndicatorScope.Rektum;

        public EQKn04_DFSAfter1YearStageIII_Rektum(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }
    }

    public sealed class EQKn04_DFSAfter1YearStageIII_Gesamt : EQKn04_DFSAfter1YearStageIII
    {
        public override Guid? UniqueId => Guid.Parse("{97C820FD-E135-4367-BBB7-B48F96126D69}");
        public override EQIndicatorScope Scope => EQIndicatorScope.Gesamt;

        public EQKn04_DFSAfter1YearStageIII_Gesamt(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }
    }
}
