namespace OncoBox2.Features.Brust.BasicData.Models;

/// <summary>
/// State of the basic data form: counters, the filter and the computed tables.
/// </summary>
public record ViewModel(int? IndicatorYear)
{
    public int TotalCases { get; set; }
    public int MatchingCases { get; set; }
    public int MatchingPatients { get; set; }

    public FilterSettings Filter { get; } = new FilterSettings(IndicatorYear);

    public BasicData BasicData { get; } = new();
}
