/*
 * Defines a key expertise indicator for interventional bronchoscopy, reached at a count of 10 or
 * more. Its numerator is not computed here, because ProcessCase returns immediately and Numerator
 * is never set in this class. The indicator and each of its four pneumology sub-indicators are
 * compared against that single threshold, and no value is ever marked implausible. The label,
 * target and description properties return newly built DE/EN dictionaries on every read.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

public class Kn09_InterventionalBronchoscopy : KeyExpertiseIndicator
{
    /// <summary>
    /// Both the displayed target text and the two reached checks read this constant, so they cannot
    /// disagree.
    /// </summary>
    private const int TargetValue = 10;

    private GenericSubIndicator[] _subIndicators;

    public override Guid? UniqueId => Guid.Parse("{62010120-769A-49E8-9218-827431B3832B}");
    
    public override Dictionary<string, string> Name =>

        new Dictionary<string, string>

        {
            {
                "DE",
                "Interventionelle bronchoskopische Eingriffe bei Tumorverschluss oder Stenosen"
            },
            { "EN", "Interventional bronchoscopy (thermal procedures and stenting)" }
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
                "Interventionelle bronchoskopische Eingriffe bei Tumorverschluss oder Stenosen (Thermische Verfahren u. Stenteinlage) je Leistungserbringer (OPS: 5-319.14, 5-319.15, 5-320.0, 5-339.04, 5-339.05, 5-339.06, 5-339.07, 5-339.08, 5-339.09, 5-339.0a, 5-339.0b)"
            },
            {
                "EN",
                "Interventional surgery (thermal procedures and stenting) for each service provider (OPS: 5-319.14, 5-319.15, 5-320.0)\n(see tab \"Leistungserbringer/Kooperationspartner\")"
            }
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
    /// A missing numerator fails, as does any value below 10; for example, 9 is not reached and 10
    /// is.
    /// </summary>
    public override bool IsTargetReached => Numerator.HasValue && Numerator.Value >= TargetValue;

    /// <summary>
    /// A sub-indicator with a null numerator is reported as not reached, even when the indicator
    /// itself is.
    /// </summary>
    public override bool IsChildTargetReached(KeySubindicatorBase child) =>
        child.Numerator.HasValue && child.Numerator.Value >= TargetValue;

    public override bool IsUnplausible => false;

    public override bool IsChildValueUnplausible(KeySubindicatorBase child) => false;

    /// <summary>
    /// Per-case processing is a no-op, so the indicator never marks cases in its numerator.
    /// </summary>
    public override void ProcessCase(int idx)
    {
        return;
    }

    public override IReadOnlyList<KeySubindicatorBase> SubIndicators => _subIndicators;

    public Kn09_InterventionalBronchoscopy(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
        // The four sub-indicators share one label pattern and differ only by their one-based
        // number.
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
