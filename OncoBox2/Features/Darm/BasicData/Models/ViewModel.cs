/*
 * Groups case and patient counts with the filter settings and the basic data.
 */
namespace OncoBox2.Features.Darm.BasicData.Models;

public record ViewModel {
    public int TotalCases {
        get;

        set;
    }

    public int MatchingCases {
        get;

        set;
    }

    public int MatchingPatients {
        get;

        set;
    }

    public FilterSettings Filter {
        get;

        set;
    }

    public BasicData BasicData {
        get;

        set;
    }

    /// <summary>
    /// Passing null gives a filter covering the current year.
    /// </summary>
    public ViewModel(int? indicatorYear) {
        Filter = new FilterSettings(indicatorYear);
        BasicData = new();
    }
}
