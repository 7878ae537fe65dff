/*
 * Holds the case and patient counts, the filter settings built from an optional indicator year,
 * and the bindable list of case to-do items.
 */
using System.ComponentModel;

using OncoBox2.Features.Prostata._Shared.Models;

namespace OncoBox2.Features.Prostata.TodoList.Models;

public class ViewModel
{
    public int TotalCases { get; set; }
    public int MatchingCases { get; set; }
    public int MatchingPatients { get; set; }
    public FilterSettings Filter { get; set; }
    public BindingList<CaseTodoItem> TodoList { get; set; }

    public ViewModel(int? indicatorYear)
    {
        Filter = new FilterSettings(indicatorYear);
    }
}
