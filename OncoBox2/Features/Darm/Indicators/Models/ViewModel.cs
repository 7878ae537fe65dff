/*
 * Holds the key-indicator screen's state: the counts, the indicator rows and a filter created once
 * from the indicator year.
 */
using System.ComponentModel;
using OncoBox2.Features.Darm.BasicData.Models;

namespace OncoBox2.Features.Darm.Indicators.Models;

public record ViewModel
{
    public int TotalCases { get; set; }
    public int MatchingCases { get; set; }
    public int MatchingPatients { get; set; }
    public FilterSettings Filter
    {
        get;
        // The setter is private because the filter panel keeps and writes into this exact
        // instance, and a replaced filter would no longer receive its edits.
        private set;
    } 

    public BindingList<IndicatorModel>? Indicators { get; set; }

    public ViewModel(int? indicatorYear)
    {
        Filter= new FilterSettings(indicatorYear);
    }
}
