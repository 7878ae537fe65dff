/*
 * A sub-indicator whose partner names, and whether it has a numerator and a denominator, are all
 * set through the constructor. The partner dictionary is stored by reference as given and also
 * serves as the name.
 */
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;

public class GenericSubIndicator : KeySubindicatorBase
{
    private Dictionary<string, string> _partner;

    public GenericSubIndicator(KeyExpertiseIndicator parent,
                               bool withNumerator,
                               bool withDenominator,
                               Dictionary<string, string> partnerName)
        : base(parent)
    {
        _partner = partnerName;

        WithNumerator = withNumerator;
        WithDenominator = withDenominator;
    }

    public override Dictionary<string, string> Partner { get => _partner; }
}
