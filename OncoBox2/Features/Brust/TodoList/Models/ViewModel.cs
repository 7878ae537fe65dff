using System.ComponentModel;
using OncoBox2.Features.Brust._Shared.Models;

namespace OncoBox2.Features.Brust.TodoList.Models;

/// <summary>
/// The to-do list: every problem the evaluators found, one row each.
/// </summary>
public record ViewModel
{
    public BindingList<CaseTodoItem> TodoItems { get; set; } = [];
}
