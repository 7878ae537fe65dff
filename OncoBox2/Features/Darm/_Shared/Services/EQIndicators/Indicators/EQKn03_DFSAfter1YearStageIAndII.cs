/*
 * Marks, for each case, whether it counts in the denominator and numerator of a one-year stage
 * I–II indicator. ProcessCase runs the denominator test first, and runs the numerator test only
 * for cases that passed it. It writes both flags at the case index into collections inherited from
 * EQIndicatorBase. To enter the denominator, a case needs one of six
 * CaseEQClinicalCategoryAfter1Year values, a case year at least one before the indicator year, and
 * a stage of I, IIA or IIB. The three sealed subclasses add only a UniqueId and a Scope.
 */
using OncoBox2.Features.Darm._Shared.Models;
using System;
using System.Collections.Generic;
using OncoBox2.Xml.Darm;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.UICCEvaluators;

namespace OncoBox2.Features.Darm._Shared.Services.EQIndicators.Indicators
{
    /// <summary>
    /// Disease-free Survival after 1 year (Primärfälle mit Stadium I u II)
    /// </summary>
    public abstract class EQKn03_DFSAfter1YearStageIAndII : EQIndicatorBase
    {
        /// <summary>
        /// Each read builds a new dictionary keyed "DE" and "EN", so changing a returned instance
        /// does not alter later reads.
        /// </summary>
        public override Dictionary<string, string> Name => new()
        {
            { "DE", "Disease-Free Survival nach 1 Jahr - Primärfälle Stadium I und II" },
            { "EN", "Disease-Free Survival after 1 year - Primary cases stage I and II" },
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
            { "DE", "Primärfälle mit Stadium I-II mit Follow-Up nach 1 Jahr " },
            { "EN", "Primary cases stage I or II with follow-up after 1 year" },
        };
        public override bool IsTargetReached => true;
        public override bool IsUnplausible => false;

        protected EQKn03_DFSAfter1YearStageIAndII(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }

        // Core Case Processing
        public override void ProcessCase(int idx)
        {
            // The denominator flag is written first because the next line reads it back from the
            // same index.
            _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
            // The && short-circuits, so the numerator test runs only for denominator cases and the
            // numerator can never hold a case the denominator lacks.
            _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
        }

        private bool IsValidForNumerator(CaseOverview caseOverview)
        {
            // PT_L_OE_1 is one of the six values the denominator gate accepts; the other five keep
            // a case in the denominator only.
            return caseOverview.CaseEQClinicalCategoryAfter1Year == DarmCaseEQClinicalCategory.PT_L_OE_1;
        }

        /// <summary>
        /// Exits false at the first failed check, in this order: follow-up category, missing date,
        /// case category, then stage.
        /// </summary>
        private bool IsValidForDenominator(CaseOverview caseOverview)
        {
            // keine Evaluation
            if (
                caseOverview.CaseEQClinicalCategoryAfter1Year != DarmCaseEQClinicalCategory.PT_V_ME_1 &&
                caseOverview.CaseEQClinicalCategoryAfter1Year != DarmCaseEQClinicalCategory.PT_V_OE_1 &&
                caseOverview.CaseEQClinicalCategoryAfter1Year != DarmCaseEQClinicalCategory.PNT_V_1 &&
                caseOverview.CaseEQClinicalCategoryAfter1Year != DarmCaseEQClinicalCategory.PT_L_OE_1 &&
                caseOverview.CaseEQClinicalCategoryAfter1Year != DarmCaseEQClinicalCategory.PT_L_ME_1 &&
                caseOverview.CaseEQClinicalCategoryAfter1Year != DarmCaseEQClinicalCategory.PNT_L_1
                )
            {
                return false;
            }

            // The year is read from the application-wide MainApp.Instance on every call rather
            // than held by the indicator.
            int EQIndicatorYear = MainApp.Instance.DataService.IndicatorYear;
            // CaseDate is nullable; returning here keeps the following .Value from throwing on a
            // case without a date.
            if (caseOverview.CaseDate == null) { return false; }
            // Only the year is compared, so with indicator year Y any case from year Y−1 or
            // earlier passes, while a case from year Y fails.
            bool dateIsValid = caseOverview.CaseDate.Value.Year <= (EQIndicatorYear - 1);

            if (caseOverview.CaseCategory is DarmCaseCategory.NO or DarmCaseCategory.ONV or DarmCaseCategory.WW)
            {
                // Primary cases are staged by UICCPraeth. Any stage outside I, IIA and IIB, including
                // stage III, IV or an unset stage, excludes the case.
                bool categoryValid = new List<UICCStadium> { UICCStadium.I, UICCStadium.IIA, UICCStadium.IIB }.Contains(caseOverview.UICCPraeth);
                return dateIsValid && categoryValid;
            }
            else if (caseOverview.CaseCategory is DarmCaseCategory.ONN or DarmCaseCategory.E)
            {
                // The stage set is the same, but it is read from UICCPostop, so a valid UICCPraeth
                // does not help cases of these categories.
                bool categoryValid = new List<UICCStadium> { UICCStadium.I, UICCStadium.IIA, UICCStadium.IIB }.Contains(caseOverview.UICCPostop);
                return dateIsValid && categoryValid;
            }

            // Any case category other than the five named ones is left out, whatever its date and
            // stage.
            return false;
        }
    }

    /// <summary>
    /// Scoped variant: sets only a UniqueId and a Scope; ProcessCase never reads Scope, so the
    /// counting rule is identical across variants.
    /// </summary>
    public sealed class EQKn03_DFSAfter1YearStageIAndII_Kolon : EQKn03_DFSAfter1YearStageIAndII
    {
        public override Guid? UniqueId => Guid.Parse("{080B751A-CAE9-4D26-8B53-7434424B1B0E}");
        public override EQIndicatorScope Scope => EQIndicatorScope.Kolon;

        public EQKn03_DFSAfter1YearStageIAndII_Kolon(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }
    }

    public sealed class EQKn03_DFSAfter1YearStageIAndII_Rektum : EQKn03_DFSAfter1YearStageIAndII
    {
        public override Guid? UniqueId => Guid.Parse("{428E19A7-C0E4-45D4-9B3C-B291B6EB33AE}");
        public override EQIndicatorScope Scope => EQIndicatorScope.Rektum;

        public EQKn03_DFSAfter1YearStageIAndII_Rektum(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }
    }

    public sealed class EQKn03_DFSAfter1YearStageIAndII_Gesamt : EQKn03_DFSAfter1YearStageIAndII
    {
        public override Guid? UniqueId => Guid.Parse("{B1AAE305-9D61-4C0C-B55E-44BB1853DD6B}");
        public override EQIndicatorScope Scope => EQIndicatorScope.Gesamt;

        public EQKn03_DFSAfter1YearStageIAndII_Gesamt(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }
    }
}
