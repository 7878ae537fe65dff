/*
 * Passes index, key and indicator unchanged to IndicatorModel and adds no members of its own.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.KeyIndicators;
using OncoBox2.Features.Brust.Indicators.Models;

namespace OncoBox2.Features.Brust.MatrixEQ.EQIndicators.Models;

public class EQIndicatorModel : IndicatorModel
{
    public EQIndicatorModel(int index, string key, KeyIndicatorBase indicator) : base(index, key, indicator)
    {
    }
}
