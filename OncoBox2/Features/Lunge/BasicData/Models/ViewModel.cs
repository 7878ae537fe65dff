namespace OncoBox2.Features.Lunge.BasicData.Models;

/// <summary>
/// What the basic data screen shows: the counts and the rows BasicDataService fills.
/// </summary>
public class ViewModel
{
    /// <summary>
    /// Counts every loaded case, whether or not it matches the filter.
    /// </summary>
    public int TotalCases { get; set; }
    public int MatchingCases { get; set; }
    public int MatchingPatients { get; set; }

    public FilterSettings Filter { get; set; }
    public BasicData BasicData { get; set; } = new();

    public ViewModel(int? indicatorYear)
    {
        Filter = new FilterSettings(indicatorYear);
    }
}
