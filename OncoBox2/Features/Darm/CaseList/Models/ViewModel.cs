/*
 * Holds the case-list screen's filter, built from the indicator year, together with the counts and
 * rows that FrmCaseList reads after each service update.
 */
using OncoBox2.Features.Darm._Shared.Models;
using System.ComponentModel;

namespace OncoBox2.Features.Darm.CaseList.Models;

public class ViewModel(int? indicatorYear)
{
    public int TotalCases { get; set; } = 0;
    public int MatchingCases { get; set; } = 0;
    public int MatchingPatients { get; set; } = 0;
    public FilterSettings Filter { get; set; } = new(indicatorYear);
    /// <summary>
    /// Null until the first service update assigns it.
    /// </summary>
    public BindingList<CaseData>? CaseList { get; set; }
}
