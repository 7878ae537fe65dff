/*
 * Carries the case counts, one FilterSettings and three indicator lists for the view. The filter
 * is built once in the constructor from the indicator year and can only be set from inside the
 * record.
 */
using OncoBox2.Features.Darm._Shared.Services.EQIndicators;
using System.ComponentModel;

namespace OncoBox2.Features.Darm.MatrixEQ.EQIndicators.Models
{
    public record ViewModel
    {
        public int TotalCases { get; set; }

        public int MatchingCases { get; set; }

        public int MatchingPatients { get; set; }

        public FilterSettings Filter { get; private set; }
        public BindingList<EQIndicatorModel> IndicatorsKolon { get; set; }
        public BindingList<EQIndicatorModel> IndicatorsRektum { get; set; }
        public BindingList<EQIndicatorModel> IndicatorsGesamt { get; set; }

        /// <summary>
        /// Any scope other than Kolon or Rektum returns IndicatorsGesamt. The constructor sets none
        /// of the three lists, so this returns null until the matching list is assigned.
        /// </summary>
        public BindingList<EQIndicatorModel> GetIndicators(EQIndicatorScope scope) => scope switch
        {
            EQIndicatorScope.Kolon => IndicatorsKolon,
            EQIndicatorScope.Rektum => IndicatorsRektum,
            _ => IndicatorsGesamt
        };

        public ViewModel(int? indicatorYear)
        {
            this.Filter = new(indicatorYear);
        }
    }
}
