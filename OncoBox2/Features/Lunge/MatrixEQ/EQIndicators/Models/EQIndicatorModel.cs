/*
 * Holds one EQ key indicator row, built from a display index, a short key and a KeyIndicatorBase
 * instance.
 */
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;
using OncoBox2.Features.Lunge.Indicators.Models;

namespace OncoBox2.Features.Lunge.MatrixEQ.EQIndicators.Models;

public class EQIndicatorModel : IndicatorModel {
    public EQIndicatorModel(int index, string key, KeyIndicatorBase indicator)
        : base(index,key,indicator) { }


}
