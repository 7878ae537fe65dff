/*
 * Carries the filter, the case and patient counts and the matrix rows between the clinical service
 * and its form; the service fills it and replaces the row list on each update.
 */
using System.ComponentModel;

namespace OncoBox2.Features.Lunge.MatrixEQ.EQClinical.Models;

public record ViewModel
{
    
    public int                TotalCases                  { get; set; }
    public int                MatchingCases               { get; set; }
    public int                MatchingPatients            { get; set; }
    public FilterSettings     Filter                      { get; set; }
    public BindingList<EQRow> MatrixClinicalDataGesamt    { get; set; }

    public ViewModel(int indicatorYear)
    {
        Filter = new FilterSettings(indicatorYear);
        MatrixClinicalDataGesamt = new BindingList<EQRow>();
    }
}
