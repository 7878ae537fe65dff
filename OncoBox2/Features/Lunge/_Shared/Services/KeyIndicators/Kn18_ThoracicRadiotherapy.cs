/*
 * Describes a count-based indicator for thoracic radiotherapy whose target is at least 50, judged
 * on Numerator rather than on a percentage. It performs no per-case evaluation: DoesCalculations
 * is false, the numerator is marked as custom, and ProcessCase is empty, so the case list does not
 * feed its values here. Four sub-indicators are created in the constructor and are judged against
 * the same count threshold.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;
using System;
using System.Collections.Generic;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators
{
    public class Kn18_ThoracicRadiotherapy : KeyExpertiseIndicator
    {
        /// <summary>
        /// An absolute count, not a percentage, which is why the target text carries no percent
        /// sign.
        /// </summary>
        private const int TargetValue = 50;
        private GenericSubIndicator[] _subIndicators;

        public override System.Guid? UniqueId => System.Guid.Parse("{BEE7A8E6-D1AE-4FD7-9B07-BDD7BE804B9F}");

        public override Dictionary<string, string> Name => new()
        {
            ["DE"] = "Thorakale Bestrahlungen",
            ["EN"] = "Thoracic radiotherapy"
        };

        public override Dictionary<string, string> TargetValueDescription => new()
        {
            ["DE"] = $"≥ {TargetValue}",
            ["EN"] = $"≥ {TargetValue}"
        };

        public override Dictionary<string, string> PlausabilityDescription => new()
        {
            ["DE"] = "---",
            ["EN"] = "---"
        };

        public override bool DoesCalculations => false;

        public override bool HasCustomNumerator => true;

        public override Dictionary<string, string> NumeratorDescription => new()
        {
            ["DE"] = 
"Anzahl Pat. mit Lungenkarzinom und thorakaler Bestrahlung als Primärbehandlung (keine Beschränkung auf Primärfälle des Zentrums, erstmalige thorakale Bestrahlung)\n(siehe Reiter \"Leistungserbringer/Kooperationspartner\")",
            ["EN"] =
"Number of patients with lung cancer and thoracic radiotherapy as primary treatment (no restriction to primary cases of the center, first time thoracic radiotherapy\n(see tab \"Leistungserbringer/Kooperationspartner\")"
        };

        public override bool HasCustomDenominator => false;

        public override bool HasDenominator => false;

        public override Dictionary<string, string> DenominatorDescription => new()
        {
            ["DE"] = "---",
            ["EN"] = "---"
        };

        public override bool IsTargetReached
        {
            get
            {
                // A missing numerator counts as not reached. Otherwise the check is inclusive: 50
                // reaches the target and 49 does not.
                if (Numerator.HasValue)
                    return Numerator >= TargetValue;
                return false;
            }
        }

        public override bool IsChildTargetReached(KeySubindicatorBase child)
        {
            // Sub-indicators are judged on their own Numerator with the same inclusive threshold
            // of 50.
            if (child.Numerator.HasValue)
                return child.Numerator >= TargetValue;
            return false;
        }

        public override bool IsUnplausible => false;

        public override bool IsChildValueUnplausible(KeySubindicatorBase child) => false;

        public override IReadOnlyList<KeySubindicatorBase> SubIndicators => _subIndicators;

        public Kn18_ThoracicRadiotherapy(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
            // Four sub-indicators are created here, one more than in the percentage indicators.
            // Slot i - 1 holds the label numbered i.
            _subIndicators = new GenericSubIndicator[4];
            for (int i = 1; i <= 4; i++)
            {
                _subIndicators[i - 1] = new GenericSubIndicator(this, true, false, new Dictionary<string, string>
                {
                    ["DE"] = $"Strahlentherapie {i}" ,
                    ["EN"] = $"Radiotherapy {i}",
                });
            }
        }

        /// <summary>
        /// Sets no per-case flags, so nothing is derived from the cases passed to the constructor.
        /// </summary>
        public override void ProcessCase(int idx)
        {
        }
    }
}
