/*
 * Carries the to-do list filter, the case and patient counts and the list of to-do items for the
 * screen.
 */
using System.ComponentModel;
using OncoBox2.Features.Lunge._Shared.Models;

namespace OncoBox2.Features.Lunge.TodoList.Models
{
    public class ViewModel
    {
        public int TotalCases { get; set; }

        public int MatchingCases { get; set; }
        public int MatchingPatients { get; set; }

        public FilterSettings Filter { get; set; }
        /// <summary>
        /// Null until a caller assigns the list; the constructor sets only Filter.
        /// </summary>
        public BindingList<CaseTodoItem> TodoList { get; set; } = null!;

        public ViewModel(int? indicatorYear)
        {
            Filter = new FilterSettings(indicatorYear);
        }
    }
}
