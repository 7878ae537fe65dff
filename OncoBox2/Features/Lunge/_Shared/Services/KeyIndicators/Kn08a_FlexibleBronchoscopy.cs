/*
 * Defines a key expertise indicator whose numerator is not counted from cases. ProcessCase does
 * nothing, and no member of this class assigns Numerator. The indicator and each of its four
 * sub-indicators are reached when their numerator is present and at least 500. No value is ever
 * flagged implausible. Every label property builds a new dictionary keyed "DE" and "EN" each time
 * it is read.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

public class Kn08a_FlexibleBronchoscopy : KeyExpertiseIndicator
{
    /// <summary>
    /// One threshold is shared by the target description, IsTargetReached and IsChildTargetReached,
    /// so changing it moves all three together.
    /// </summary>
    private const int TargetValue = 500;

    private GenericSubIndicator[] _subIndicators;


    public override Guid? UniqueId => Guid.Parse("{3AF0F362-2632-4884-AEB1-D7FA521735B5}");

    public override Dictionary<string, string> Name =>

        new Dictionary<string, string>

        {
            { "DE", "Flexible Bronchoskopie" },
            { "EN", "Flexible bronchoscopy" }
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
                "DE", "Flexible Bronchoskopien je Leistungserbringer\n(siehe Reiter \"Leistungserbringer/Kooperationspartner\")"
            },
            {
                "EN",
                "Flexible bronchoscopies for each service provider\n(see tab \"Leistungserbringer/Kooperationspartner\")"
            }
        };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => false;
    public override Dictionary<string, string> DenominatorDescription =>

        new Dictionary<string, string>

        {
            { "DE", "---" },
            { "EN", "---" }
        };
    /// <summary>
    /// A null numerator counts as not reached rather than as zero; for example, 500 passes and 499
    /// fails.
    /// </summary>
    public override bool IsTargetReached => Numerator.HasValue && Numerator.Value >= TargetValue;

    /// <summary>
    /// Each sub-indicator is judged on its own numerator against the same threshold as the
    /// indicator itself.
    /// </summary>
    public override bool IsChildTargetReached(KeySubindicatorBase child) =>
        child.Numerator.HasValue && child.Numerator.Value >= TargetValue;

    public override bool IsUnplausible => false;

    public override bool IsChildValueUnplausible(KeySubindicatorBase child) => false;

    /// <summary>
    /// Leaves the per-case flags untouched, so the cases passed to the constructor never add to the
    /// numerator.
    /// </summary>
    public override void ProcessCase(int idx)
    {
        return;
    }

    public override IReadOnlyList<KeySubindicatorBase> SubIndicators => _subIndicators;

    public Kn08a_FlexibleBronchoscopy(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
        // Fills four slots. The loop counts i from 1, so the labels read Pneumology 1 to 4 while
        // the array indices run 0 to 3.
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
