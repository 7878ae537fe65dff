/*
 * Computes the share of cases with an R0 local residual status among cases staged in the IIIA/IIIB
 * range, against a target of at least 85 percent. ProcessCase decides denominator membership from
 * the case category and the matching stage field. It sets the numerator flag only for denominator
 * cases that have a histology entry with an R0 residual status. The flags live in arrays inherited
 * from the base class, indexed in parallel with the case list. Three sub-indicators are created
 * once in the constructor and are judged against the same threshold.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;
using OncoBox2.Xml.Lunge;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators
{
    public class Kn17_LocalR0ResectionsInStages : KeyExpertiseIndicator
    {
        /// <summary>
        /// Percentage threshold shared by the indicator, its sub-indicators and the displayed
        /// target text.
        /// </summary>
        private int TargetValue = 85;
        private GenericSubIndicator[] _subIndicators;

        public override System.Guid? UniqueId => System.Guid.Parse("{72723113-56AD-4076-8978-87EC946B7B8A}");

        public override Dictionary<string, string> Name => new()
        {
            ["DE"] = "Lokale R0-Resektionen im Stadium IIIA/B",
            ["EN"] = "Local R0 resections in stages IIIA/B"
        };

        public override Dictionary<string, string> TargetValueDescription => new()
        {
            ["DE"] = $"≥ {TargetValue}%",
            ["EN"] = $"≥ {TargetValue}%"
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
            ["DE"] = "Primärfälle des Nenners mit lokalen R0-Resektionen nach Abschluss der operativen Therapie",
            ["EN"] = "Primary cases of the denominator with local R0 resections after completion of surgical treatment"
        };

        public override bool HasCustomDenominator => false;

        public override bool HasDenominator => true;

        public override Dictionary<string, string> DenominatorDescription => new()
        {
            ["DE"] = "Operative Primärfälle mit anatomischer Lungenresektion im Stadium IIIA/B",
            ["EN"] = "Surgical primary cases of anatomical lung resection in stages IIIA/B"
        };

        public override bool IsTargetReached
        {
            get
            {
                // Without a percentage the target counts as not reached. The test is inclusive: 85
                // reaches it and 84 does not.
                if (PercentAchieved.HasValue)
                    return PercentAchieved >= TargetValue;
                return false;
            }
        }

        public override bool IsChildTargetReached(KeySubindicatorBase child)
        {
            // Each sub-indicator is checked against the same 85 percent threshold using its own
            // percentage only.
            if (child.PercentAchieved.HasValue)
                return child.PercentAchieved >= TargetValue;
            return false;
        }

        public override bool IsUnplausible => false;

        public override bool IsChildValueUnplausible(KeySubindicatorBase child) => false;

        public override IReadOnlyList<KeySubindicatorBase> SubIndicators => _subIndicators;

        public Kn17_LocalR0ResectionsInStages(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
            _subIndicators = new GenericSubIndicator[3];
            for (int i = 1; i <= 3; i++)
            {
                _subIndicators[i - 1] = new GenericSubIndicator(this, true, true, new Dictionary<string, string>
                {
                    ["DE"] = $"Thoraxchirurgie {i}" ,
                    ["EN"] = $"Thoracic surgery {i}",
                });
            }
        }

        public override void ProcessCase(int idx)
        {
            _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
            // The numerator flag is computed only after the denominator flag and requires it. As a
            // result, a case outside the stage range can never count as an R0 success.
            _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
        }

        private bool IsValidForNumerator(CaseOverview caseOverview)
        {
            // Any single histology entry with Praeparat "R" and residual status "R0" qualifies the
            // case. Matching is exact and case-sensitive, and an empty histology list gives false.
            return caseOverview.OriginalXmlData.Histologie.Any(h =>
                h.Praeparat == "R" &&
                h.Lokale_Beurteilung_Residualstatus == "R0"
            );
        }

        private bool IsValidForDenominator(CaseOverview caseOverview)
        {
            var caseCategory = caseOverview.CaseCategory;
            var originalData = caseOverview.OriginalXmlData;

            // ONV cases are matched on Praeth_Stadium against IIIA, IIIA3, IIIA4 and IIIB. ONN
            // cases are matched on Postop_Stadium against a list that also contains IIIA1 and
            // IIIA2. For example, "IIIA1" admits an ONN case but not an ONV case, and any other
            // category returns false.
            if (caseCategory == LungeCaseCategory.CategoryONV)
            {
                return new[] {
                    "IIIA",
                    "IIIA3", 
                    "IIIA4",
                    "IIIB"
                }.Contains(originalData.Diagnose.Praeth_Stadium);
            }
            else if (caseCategory == LungeCaseCategory.CategoryONN)
            {
                return new[] {
                    "IIIA",
                    "IIIA1",
                    "IIIA2",
                    "IIIA3", 
                    "IIIA4",
                    "IIIB"
                }.Contains(originalData.Diagnose.Postop_Stadium);
            }

            return false;
        }
    }
}
