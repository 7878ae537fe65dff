/*
 * Carries the case counts, the filter and the optional indicator list that
 * EQIndicatorService.UpdateViewModel fills in.
 */
using System.ComponentModel;
using OncoBox2.Features.Lunge.Indicators.Models;

namespace OncoBox2.Features.Lunge.MatrixEQ.EQIndicators.Models;

public record ViewModel {
    public int TotalCases { get; set; }
    public int MatchingCases { get; set; }
    public int MatchingPatients { get; set; }
    public FilterSettings Filter { get; private set; }
    public BindingList<EQIndicatorModel>? Indicators { get; set; }

    /// <summary>
    /// The filter is built once here and can only be replaced inside the record; callers change its
    /// properties instead.
    /// </summary>
    public ViewModel(int? indicatorYear) {
        Filter = new FilterSettings(indicatorYear);
    }
}
