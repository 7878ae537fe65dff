/*
 * Holds the case counts, filter and indicator list that IndicatorService.UpdateViewModel fills;
 * while Indicators is null, only the counts are computed.
 */
using System.ComponentModel;
using OncoBox2.Features.Lunge.BasicData.Models;

namespace OncoBox2.Features.Lunge.Indicators.Models;

public record ViewModel
{
    public int TotalCases { get; set; } = 0;

    public int MatchingCases { get; set; } = 0;

    public int MatchingPatients { get; set; } = 0;

    public FilterSettings Filter { get; private set; }

    public BindingList<IndicatorModel> Indicators { get; set; } = null;

    public ViewModel(int? indicatorYear)
    {
        Filter = new FilterSettings(indicatorYear);
    }

}
