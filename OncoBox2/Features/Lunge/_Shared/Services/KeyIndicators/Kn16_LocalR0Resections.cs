/*
 * Computes the share of cases with an R0 local residual status among cases staged IA to IIB,
 * against a target of at least 95 percent. For each case index, ProcessCase first decides whether
 * the case belongs in the denominator, from its category and stage. It then marks the case as a
 * numerator case only if it is already in the denominator and has a qualifying histology record.
 * The case list and both per-case flag arrays come from the base class. Three sub-indicators are
 * built in the constructor and exposed through SubIndicators.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;
using OncoBox2.Xml.Lunge;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators
{
    public class Kn16_LocalR0Resections : KeyExpertiseIndicator
    {
        private const int TargetValue = 95;
        private GenericSubIndicator[] _subIndicators;

        public override System.Guid? UniqueId => System.Guid.Parse("{29B0C2EA-E97A-41F1-AFF2-580E5B661A2A}");

        public override Dictionary<string, string> Name => new()
        {
            ["DE"] = "Lokale R0-Resektionen im Stadium IA/B u. IIA/B",
            ["EN"] = "Local R0 resections in stages IA/B and IIA/B"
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
            ["DE"] = "Operative Primärfälle mit anatomischer Lungenresektion im Stadium IA/B u. IIA/B",
            ["EN"] = "Surgical primary cases of anatomical lung resection in stages IA/B and IIA/B"
        };

        public override bool IsTargetReached
        {
            get
            {
                // A missing percentage counts as not reached. Otherwise the test is inclusive: 95
                // reaches the target and 94 does not.
                if (PercentAchieved.HasValue)
                    return PercentAchieved >= TargetValue;
                return false;
            }
        }

        /// <summary>
        /// Applies the same inclusive 95 percent rule to one sub-indicator's own percentage, so
        /// each child is judged on its own value rather than the parent's.
        /// </summary>
        public override bool IsChildTargetReached(KeySubindicatorBase child)
        {
            if (child.PercentAchieved.HasValue)
                return child.PercentAchieved >= TargetValue;
            return false;
        }

        public override bool IsUnplausible => false;

        public override bool IsChildValueUnplausible(KeySubindicatorBase child) => false;

        public override IReadOnlyList<KeySubindicatorBase> SubIndicators => _subIndicators;

        public Kn16_LocalR0Resections(IReadOnlyList<CaseOverview> cases) : base(cases)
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
            // Denominator membership is set first because the numerator flag depends on it. The &&
            // short-circuit skips the histology scan for excluded cases and keeps every numerator
            // case inside the denominator.
            _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
            _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
        }

        private bool IsValidForNumerator(CaseOverview caseOverview)
        {
            // True as soon as any one histology entry has Praeparat exactly "R" and residual
            // status exactly "R0". The comparisons are case-sensitive, and an empty histology list
            // yields false.
            return caseOverview.OriginalXmlData.Histologie.Any(h => 
                h.Praeparat == "R" && 
                h.Lokale_Beurteilung_Residualstatus == "R0"
            );
        }

        private bool IsValidForDenominator(CaseOverview caseOverview)
        {
            var caseCategory = caseOverview.CaseCategory;
            var originalData = caseOverview.OriginalXmlData;

            // The category chooses the stage field: ONV cases are checked on Praeth_Stadium, ONN
            // cases on Postop_Stadium, and every other category is excluded. Matching is exact
            // string equality, so "IA2" qualifies while "IIIA" or a lowercase "ia" does not.
            if (caseCategory == LungeCaseCategory.CategoryONV)
            {
                return new[] { "IA", "IA1", "IA2", "IA3", "IB", "IIA", "IIB" }.Contains(originalData.Diagnose.Praeth_Stadium);
            }
            else if (caseCategory == LungeCaseCategory.CategoryONN)
            {
                return new[] { "IA", "IA1", "IA2", "IA3", "IB", "IIA", "IIB" }.Contains(originalData.Diagnose.Postop_Stadium);
            }

            return false;
        }
    }
}
