/*
 * Bundles the case counts, the filter and the bindable EQRow list for the performance view.
 */
using System.ComponentModel;
using OncoBox2.Features.Brust.MatrixEQ.EQPerformance.Models;

namespace OncoBox2.Features.Brust.MatrixEQ.EQPerformance.Models;

public record ViewModel
{
    public int TotalCases { get; set; }
    public int MatchingCases { get; set; }
    public int MatchingPatients { get; set; }
    
    public FilterSettings Filter { get; set; }
    public BindingList<EQRow>? MatrixBindingList { get; set; }

    /// <summary>
    /// The year is required here, so the filter never falls back to the current year.
    /// </summary>
    public ViewModel(int indicatorYear)
    {
        Filter = new FilterSettings(indicatorYear);
    }
}
