using OncoBox2.Core;
using OncoBox2.Features.Prostata.Overview.Services;
using OncoBox2.Features.Prostata.TodoList.Services;
using OncoBox2.Features.Prostata._Shared.Services;

namespace OncoBox2.Features.Prostata;

/// <summary>
/// One shared instance holds the services for the prostate module; the services share the same
/// DataService.
/// </summary>
public class MainApp
{
    // singleton
    public static MainApp Instance = new();

    public ModuleInfo Module = ModuleInfo.None;
    public OrganSystem Organ = OrganSystem.None;

    public DataService DataService;
    public OverviewService OverviewService;
    public TodoService TodoService;
    public ProstataStorageService StorageService;

    public MainApp()
    {
		// DataService has to exist before the services that receive it in their constructors.
		DataService = new DataService();
        StorageService = new ProstataStorageService();
        OverviewService = new OverviewService(DataService);
        TodoService = new TodoService(DataService);
    }
}
