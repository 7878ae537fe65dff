/*
 * Carries the case and patient counts, the filter and the optional indicator list that
 * EQIndicatorService.UpdateViewModel fills; Filter is built once from the given year.
 */
using System.ComponentModel;
using OncoBox2.Features.Brust.Indicators.Models;

namespace OncoBox2.Features.Brust.MatrixEQ.EQIndicators.Models;

public record ViewModel
{
    public ViewModel(int? indicatorYear)
    {
        Filter = new FilterSettings(indicatorYear);
    }

    public int TotalCases { get; set; }
    public int MatchingCases { get; set; }
    public int MatchingPatients { get; set; }
    public FilterSettings Filter { get; private set; }
    public BindingList<EQIndicatorModel>? Indicators { get; set; }
}
