/*
 * Marks, for each case, whether it counts in the denominator and numerator of a three-year stage
 * III–IV indicator. ProcessCase fills the denominator flag first and tests the numerator only for
 * cases that passed, storing both by index in collections inherited from EQIndicatorBase. The
 * denominator needs one of six CaseEQClinicalCategoryAfter3Years values and a case year at least
 * three before the indicator year. It also needs a stage of IIIA, IIIB, IIIC or IV from UICCPraeth
 * or UICCPostop. Unlike the single-value numerators, this numerator accepts three of the six
 * values. Three sealed subclasses add only UniqueId and Scope.
 */
using OncoBox2.Features.Darm._Shared.Models;
using System;
using System.Collections.Generic;
using OncoBox2.Xml.Darm;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.UICCEvaluators;

namespace OncoBox2.Features.Darm._Shared.Services.EQIndicators.Indicators
{
    /// <summary>
    /// Overall Survival after 3 years (Primärfälle mit UICC Stadium III u IV)
    /// </summary>
    public abstract class EQKn06_OASAfter3YearsStageIIIAndIV : EQIndicatorBase
    {
        /// <summary>
        /// Each read returns a newly built dictionary keyed "DE" and "EN".
        /// </summary>
        public override Dictionary<string, string> Name => new()
        {
            { "DE", "Overall Survival nach 3 Jahren - Primärfälle Stadium III und IV" },
            { "EN", "Overall survival after 3 years - Primary cases stage III and IV" },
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
            { "DE", "Primärfälle des Nenners, die nach 3 Jahren leben" },
            { "EN", "Primary cases of the denominator that are alive after 3 years" },
        };
        public override bool HasCustomDenominator => false;
        public override bool HasDenominator => true;
        public override Dictionary<string, string> DenominatorDescription => new()
        {
            { "DE", "Primärfälle mit Stadium III-IV mit Follow-Up nach 3 Jahren" },
            { "EN", "Primary cases stage III-IV with follow-up after 3 years" },
        };
        public override bool IsTargetReached => true;
        public override bool IsUnplausible => false;

        protected EQKn06_OASAfter3YearsStageIIIAndIV(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }

        // Core Case Processing
        public override void ProcessCase(int idx)
        {
            // Written first, because the numerator line reads this flag at the same index.
            _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
            // The && short-circuits, so only denominator cases reach the numerator test and the
            // numerator stays a subset.
            _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
        }

        private bool IsValidForNumerator(CaseOverview caseOverview)
        {
            // Three of the six accepted values count here: PT_L_OE_3, PT_L_ME_3 and PNT_L_3. A
            // case with PT_V_ME_3, PT_V_OE_3 or PNT_V_3 is in the denominator only.
            return caseOverview.CaseEQClinicalCategoryAfter3Years == DarmCaseEQClinicalCategory.PT_L_OE_3 ||
                caseOverview.CaseEQClinicalCategoryAfter3Years == DarmCaseEQClinicalCategory.PT_L_ME_3 ||
                caseOverview.CaseEQClinicalCategoryAfter3Years == DarmCaseEQClinicalCategory.PNT_L_3;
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


            // Read from the application-wide MainApp.Instance each time a case is evaluated.
            int EQIndicatorYear = MainApp.Instance.DataService.IndicatorYear;
            // Guards the .Value access on the next line against a case without a date.
            if (caseOverview.CaseDate == null) { return false; }
            // With indicator year Y, only case years Y−3 or earlier pass; a case from year Y−2 is
            // excluded.
            bool dateIsValid = caseOverview.CaseDate.Value.Year <= (EQIndicatorYear - 3);

            if (caseOverview.CaseCategory is DarmCaseCategory.NO or DarmCaseCategory.ONV or DarmCaseCategory.WW)
            {
                // IV sits in the same list as the three stage III substages, so a stage IV case
                // passes this check exactly like a IIIA case.
                bool categoryValid = new List<UICCStadium> { UICCStadium.IIIA, UICCStadium.IIIB, UICCStadium.IIIC, UICCStadium.IV }.Contains(caseOverview.UICCPraeth);
                return dateIsValid && categoryValid;
            }
            else if (caseOverview.CaseCategory is DarmCaseCategory.ONN or DarmCaseCategory.E)
            {
                // The same four stages are checked against UICCPostop, so for ONN and E cases
                // UICCPraeth does not matter.
                bool categoryValid = new List<UICCStadium> { UICCStadium.IIIA, UICCStadium.IIIB, UICCStadium.IIIC, UICCStadium.IV }.Contains(caseOverview.UICCPostop);
                return dateIsValid && categoryValid;
            }

            // Case categories outside the five named ones never enter the denominator.
            return false;
        }
    }

    /// <summary>
    /// Scoped variant with its own UniqueId and Scope; ProcessCase does not read Scope, so the
    /// counting rule is shared.
    /// </summary>
    public sealed class EQKn06_OASAfter3YearsStageIIIAndIV_Kolon : EQKn06_OASAfter3YearsStageIIIAndIV
    {
        public override Guid? UniqueId => Guid.Parse("{876EE920-72A2-4106-AAE3-4CEA713B5AD3}");
        public override EQIndicatorScope Scope => EQIndicatorScope.Kolon;

        public EQKn06_OASAfter3YearsStageIIIAndIV_Kolon(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }
    }

    public sealed class EQKn06_OASAfter3YearsStageIIIAndIV_Rektum : EQKn06_OASAfter3YearsStageIIIAndIV
    {
        public override Guid? UniqueId => Guid.Parse("{A65B38C3-7D43-408C-9F11-665446EC26C2}");
        public override EQIndicatorScope Scope => EQIndicatorScope.Rektum;

        public EQKn06_OASAfter3YearsStageIIIAndIV_Rektum(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }
    }

    public sealed class EQKn06_OASAfter3YearsStageIIIAndIV_Gesamt : EQKn06_OASAfter3YearsStageIIIAndIV
    {
        public override Guid? UniqueId => Guid.Parse("{D7D1E162-0EBE-4603-B6F4-03175F25A6A9}");
        public override EQIndicatorScope Scope => EQIndicatorScope.Gesamt;

        public EQKn06_OASAfter3YearsStageIIIAndIV_Gesamt(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }
    }
}
