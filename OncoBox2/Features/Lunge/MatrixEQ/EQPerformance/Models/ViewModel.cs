/*
 * Bundles case and patient counts, a filter built for the given indicator year, and an optional
 * bindable list of matrix rows.
 */
using System.ComponentModel;

namespace OncoBox2.Features.Lunge.MatrixEQ.EQPerformance.Models;

public record ViewModel
{
    public int TotalCases { get; set; }
    public int MatchingCases { get; set; }
    public int MatchingPatients { get; set; }
    public FilterSettings? Filter { get; set; }

    public BindingList<EQRow>? MatrixBindingList { get; set; }

    public ViewModel(int indicatorYear)
    {
        Filter = new FilterSettings(indicatorYear);
    }
}
