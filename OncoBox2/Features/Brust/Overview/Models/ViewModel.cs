using System.Data;
using OncoBox2.Features.Brust._Shared.Models;

namespace OncoBox2.Features.Brust.Overview.Models;

/// <summary>
/// State of the overview form: the overview table (case counts per case age) and the tumor table
/// (cases per category and case age), with the cases behind every cell.
/// </summary>
public record ViewModel
{
    public DataTable Overview { get; } = new();
    public DataTable Tumors { get; } = new();
    public List<CaseOverview>[,] OverviewCases { get; set; } = new List<CaseOverview>[0, 0];
    public List<CaseOverview>[,] TumorCases { get; set; } = new List<CaseOverview>[0, 0];
    public FilterSettings Filter { get; }

    public ViewModel(int? indicatorYear) => Filter = new FilterSettings(indicatorYear);
}
