/*
 * Defines a key expertise indicator with a fixed threshold of 50 whose numerator is not derived
 * from cases. ProcessCase returns at once, and Numerator is never assigned in this class. The
 * indicator and its four sub-indicators are each judged by the same comparison against that
 * threshold. Plausibility checks always report false.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

public class Kn08b_EBUSwithTBNA : KeyExpertiseIndicator
{
    /// <summary>
    /// Used by the target description and by both target checks; for example, a sub-indicator with
    /// a numerator of 50 is reached and one with 49 is not.
    /// </summary>
    private const int TargetValue = 50;

    private GenericSubIndicator[] _subIndicators;

    public override Guid? UniqueId => Guid.Parse("{9C0FE46F-BBCE-44DB-A846-06FBDF9A3F79}");
    
    public override Dictionary<string, string> Name =>

        new Dictionary<string, string>

        {
            { "DE", "EBUS mit TBNA" },
            { "EN", "EBUS with TBNA" }
        };

    public override Dictionary<string, string> TargetValueDescription =>

        new Dictionary<string, string>

        {
            { "DE", $"≥ {TargetValue}" },
            { "EN", $"≥ {TargetValue}" }
        };

    public override Dictionary<string, string> PlausabilityDescription =>

        new Dictionary<string, string>

        {
            { "DE", "---" },
            { "EN", "---" }
        };

    public override bool DoesCalculations => false;
    public override bool HasCustomNumerator => true;

    public override Dictionary<string, string> NumeratorDescription =>

        new Dictionary<string, string>

        {
            {
                "DE",
                "Endobronchialer Ultraschall mit TBNA - je Leistungserbringer"
            },
            { "EN", "Endobronchial Ultrasound-guided with TBNA for each service provider" }
        };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => false;

    public override Dictionary<string, string> DenominatorDescription => new Dictionary<string, string>

    {
        {
            "DE", "---"
        },
        {
            "EN", "---"
        }
    };

    /// <summary>
    /// Yields false when the numerator is null instead of treating it as zero.
    /// </summary>
    public override bool IsTargetReached => Numerator.HasValue && Numerator.Value >= TargetValue;

    public override bool IsChildTargetReached(KeySubindicatorBase child) =>
        child.Numerator.HasValue && child.Numerator.Value >= TargetValue;

    public override bool IsUnplausible => false;

    public override bool IsChildValueUnplausible(KeySubindicatorBase child) => false;

    /// <summary>
    /// Does no per-case work, so the case list given to the constructor plays no part in any count
    /// here.
    /// </summary>
    public override void ProcessCase(int idx)
    {
        return;
    }

    public override IReadOnlyList<KeySubindicatorBase> SubIndicators => _subIndicators;

    public Kn08b_EBUSwithTBNA(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
        // Creates four sub-indicators labelled Pneumology 1 to 4 and stores them at indices 0 to
        // 3. Each one receives a reference to this indicator.
        _subIndicators = new GenericSubIndicator[4];
        for (int i = 1; i <= 4; i++)
        {
            _subIndicators[i - 1] = new GenericSubIndicator(this, true, false,
                new Dictionary<string, string>
                {
                    { "DE", $"Pneumologie {i}" },
                    { "EN", $"Pneumology {i}" }
                }
            );
        }
    }
}
