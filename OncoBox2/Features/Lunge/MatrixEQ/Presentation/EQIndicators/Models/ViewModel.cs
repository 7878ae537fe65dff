/*
 * Holds the state behind the indicator view: case and patient counts, the filter built from the
 * indicator year, and the bindable list of indicator rows. The counts are plain backing-field
 * properties without change notification.
 */
using OncoBox2.Features.Lunge.BasicData.Models;
using System.ComponentModel;

namespace OncoBox2.Features.Lunge.MatrixEQ.Presentation.EQIndicators.Models;

public record ViewModel
{
    #region access

    int _totalCases;
    public int TotalCases
    {
        get => _totalCases;
        set => _totalCases = value;
    }

    int _matches;
    public int MatchingCases
    {
        get => _matches;
        set => _matches = value;
    }

    int _patients;
    public int MatchingPatients
    {
        get => _patients;
        set => _patients = value;
    }


    public FilterSettings Filter { get; private set; }
   

    BindingList<EQIndicatorModel> _indicators = null!;
    public BindingList<EQIndicatorModel> Indicators
    {
        get => _indicators;
        set => _indicators = value;
    }

    #endregion

    #region splicing

    /// <summary>
    /// The year, null included, is passed unchanged to FilterSettings, and Filter cannot be
    /// replaced afterwards.
    /// </summary>
    public ViewModel(int? indicatorYear)
    {
        Filter = new(indicatorYear);
    }

    #endregion
}
