/*
 * Copies the shared DataService's to-do items into the view model's binding list on each
 * UpdateViewModel call.
 */
using System.ComponentModel;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services;
using OncoBox2.Features.Brust.TodoList.Models;

namespace OncoBox2.Features.Brust.TodoList.Services;

public class TodoService
{
    private readonly DataService _dataService;

    public TodoService(DataService dataService)
    {
        _dataService = dataService;
    }

    public void UpdateViewModel(ViewModel model)
    {
        // The property gets a new list, so anything holding the previous list keeps its old items.
        model.TodoItems = new BindingList<CaseTodoItem>(_dataService.TodoItems.ToList());
    }
}
