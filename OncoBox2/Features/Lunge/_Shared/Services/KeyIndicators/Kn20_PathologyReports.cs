/*
 * Describes a count-based indicator for pathology reports with a target of at least 200, judged on
 * Numerator rather than on a percentage. No per-case evaluation happens here: DoesCalculations is
 * false, the numerator is marked as custom, and ProcessCase is empty. Four sub-indicators are
 * built in the constructor, and each is compared with the same threshold.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;
using System;
using System.Collections.Generic;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators
{
    public class Kn20_PathologyReports : KeyExpertiseIndicator
    {
        /// <summary>
        /// An absolute case count. The per-specialist figure of 100 in the target text is fixed
        /// text and is not derived from this constant.
        /// </summary>
        private const int TargetValue = 200;
        private GenericSubIndicator[] _subIndicators;

        public override System.Guid? UniqueId => System.Guid.Parse("{7AF6024B-F00A-4C78-9BDC-9AC262B0951E}");

        public override Dictionary<string, string> Name => new()
        {
            ["DE"] = "Pathologische Begutachtungen",
            ["EN"] = "Pathology reports"
        };

        public override Dictionary<string, string> TargetValueDescription => new()
        {
            ["DE"] = $"≥ {TargetValue} maligne Lungenfälle\n(je Facharzt 100 L.)",
            ["EN"] = $"≥ {TargetValue} malignant lung cases\n(for each specialist 100 L.)"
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
"Begutachtete maligne Lungenfälle\n(siehe Reiter \"Leistungserbringer/Kooperationspartner\")",
            ["EN"] = 
"Examined malignant lung cases\n(see tab \"Leistungserbringer/Kooperationspartner\")"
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
                // A missing numerator counts as not reached. Otherwise the test is inclusive: 200
                // reaches the target and 199 does not.
                if (Numerator.HasValue)
                    return Numerator >= TargetValue;
                return false;
            }
        }

        public override bool IsChildTargetReached(KeySubindicatorBase child)
        {
            // Each sub-indicator's own Numerator is held to the full threshold of 200, not to the
            // per-specialist 100 shown in the text.
            if (child.Numerator.HasValue)
                return child.Numerator >= TargetValue;
            return false;
        }

        public override bool IsUnplausible => false;

        public override bool IsChildValueUnplausible(KeySubindicatorBase child) => false;

        public override IReadOnlyList<KeySubindicatorBase> SubIndicators => _subIndicators;

        public Kn20_PathologyReports(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
            _subIndicators = new GenericSubIndicator[4];
            for (int i = 1; i <= 4; i++)
            {
                _subIndicators[i - 1] = new GenericSubIndicator(this, true, false, new Dictionary<string, string>
                {
                    ["DE"] = $"Pathologie {i}" ,
                    ["EN"] = $"Pathology {i}",
                });
            }
        }

        /// <summary>
        /// Sets no per-case flags, so the cases given to the constructor do not contribute to this
        /// indicator here.
        /// </summary>
        public override void ProcessCase(int idx)
        {
        }
    }
}
