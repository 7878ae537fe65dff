/*
 * Defines the EQ matrix indicator model, which passes its index, key and indicator through to
 * IndicatorModel unchanged.
 */
using OncoBox2.Features.Darm._Shared.Services.KeyIndicators;
using OncoBox2.Features.Darm.Indicators.Models;

namespace OncoBox2.Features.Darm.MatrixEQ.EQIndicators.Models
{
    public class EQIndicatorModel : IndicatorModel
    {
        public EQIndicatorModel(int index, string key, KeyIndicatorBase indicator) : base(index, key, indicator)
        {
        }
    }
}
