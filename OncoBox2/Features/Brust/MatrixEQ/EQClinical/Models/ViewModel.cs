/*
 * Holds what the matrix screen shows: case counts, the filter built from the indicator year, and
 * the rows as a BindingList, which signals added or removed rows.
 */
using System.ComponentModel;

namespace OncoBox2.Features.Brust.MatrixEQ.EQClinical.Models;

public record ViewModel
{
    public ViewModel(int indicatorYear)
    {
        Filter = new FilterSettings(indicatorYear);
    }

    public int TotalCases { get; set; }
    public int MatchingCases { get; set; }
    public int MatchingPatients { get; set; }

    public FilterSettings Filter { get; set; }

    public BindingList<EQRow> MatrixBindingList { get; set; }
}
