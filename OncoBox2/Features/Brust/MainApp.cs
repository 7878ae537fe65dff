using OncoBox2.Core;
using OncoBox2.Features.Brust.BasicData.Services;
using OncoBox2.Features.Brust.CaseList.Services;
using OncoBox2.Features.Brust.Indicators.Services;
using OncoBox2.Features.Brust.MatrixEQ.EQClinical.Services;
using OncoBox2.Features.Brust.MatrixEQ.EQIndicators.Services;
using OncoBox2.Features.Brust.MatrixEQ.EQPerformance.Services;
using OncoBox2.Features.Brust.MatrixEQ.Presentation.EQIndicators.Services;
using OncoBox2.Features.Brust.Overview.Services;
using OncoBox2.Features.Brust.TodoList.Services;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services;
using OncoBox2.Features.Brust._Shared.Services.KeyIndicators;
using OncoBox2.Features._Shared.Services;
using System.Diagnostics;

namespace OncoBox2.Features.Brust;

public class MainApp
{
    public OncoBox2.Core.ModuleInfo Module = ModuleInfo.None;
    public OncoBox2.Core.OrganSystem Organ = OrganSystem.None;

    // services
    public CaseListService CaseListService;

    public OncoBox2.Features.Brust.Overview.Services.OverviewService OverviewService;
    public OncoBox2.Features.Brust.TodoList.Services.TodoService TodoService;

    public DataService DataService;

    public BasicDataService BasicDataService;

    public OncoBox2.Features.Brust.Indicators.Services.IndicatorService IndicatorService;

    // Matrix EQ
    public EQPerformanceService EQPerformanceService;
    public EQClinicalService EQClinicalService;
    public EQIndicatorService EQIndicatorService;

    // Presentation Matrix EQ
    public OncoBox2.Features.Brust.MatrixEQ.Presentation.EQPerformance.Services.EQPerformanceService EQPerformancePresentationService;
    /// <summary>
    /// These presentation services share their simple type names with the matrix EQ services
    /// imported above, so they are declared with full namespaces.
    /// </summary>
    public OncoBox2.Features.Brust.MatrixEQ.Presentation.EQClinical.Services.EQClinicalService EQClinicalPresentationService;
    public EQIndicatorPresentationService EQIndicatorPresentationService;

    public BrustStorageService StorageService;

    public MainApp()
    {
        // DataService and StorageService are created first because every service below takes one
        // or both of them in its constructor, and all of the services share these same objects.
        DataService = new DataService();
        StorageService = new BrustStorageService();
        OverviewService = new OverviewService(DataService);
        TodoService = new TodoService(DataService);
        BasicDataService = new BasicDataService(DataService, StorageService);

        CaseListService = new CaseListService(DataService);

        IndicatorService = new IndicatorService(DataService);

        EQPerformanceService = new EQPerformanceService(DataService);
        EQClinicalService = new EQClinicalService(DataService);
        EQIndicatorService = new EQIndicatorService(DataService);

        EQPerformancePresentationService = new OncoBox2.Features.Brust.MatrixEQ.Presentation.EQPerformance.Services.EQPerformanceService(DataService);
        EQClinicalPresentationService = new OncoBox2.Features.Brust.MatrixEQ.Presentation.EQClinical.Services.EQClinicalService(DataService);
        EQIndicatorPresentationService = new EQIndicatorPresentationService(DataService);
    }

    /// <summary>
    /// Conditional("DEBUG") removes the call sites from builds without the DEBUG symbol, so those
    /// builds skip this check entirely.
    /// </summary>
    [Conditional("DEBUG")]
    public void InternalConsistencyCheck()
    {
        var indicatorTypes = DataService.GetIndicatorTypes();

        var guidToType = new Dictionary<string, string>();

        foreach (var indicatorType in indicatorTypes)
        {
            // The underscore must sit at index 3 or later. For example, "QI_1" has it at index 2
            // and throws, while "ABC_1" has it at 3 and passes. A name with no '_' gives -1 and
            // also throws.
            var index = indicatorType.Name.ToLowerInvariant().IndexOf('_');
            if (index == -1 || index < 3)
                throw new Exception($"Invalid indicator {indicatorType.Name}: should have a '_' in the name and at least 3 chars before it!\n({indicatorType.FullName}\n");

            // Each indicator type needs a constructor that accepts a List<CaseOverview>; an empty
            // list is enough to read UniqueId. A type that does not derive from KeyIndicatorBase
            // gives null and throws below.
            var instance = Activator.CreateInstance(indicatorType, [ new List<CaseOverview>() ]) as KeyIndicatorBase;
            if (instance == null) throw new Exception("Failed to create instance of " + indicatorType.FullName + "!!!");

            if (!instance.UniqueId.HasValue)
                throw new Exception("No UniqueId specified for " + indicatorType.Name + ", will not be able to save it !");

            // The UniqueId text is the key for duplicate detection. The first type seen with a
            // given id is recorded, so a clash reports the earlier type's full name next to the
            // later one.
            var guid = instance.UniqueId.ToString() ?? "<nullguid>";
            if (guidToType.TryGetValue(guid, out var existingType))
                throw new Exception($"Invalid indicator {indicatorType.Name}, it has same storage key as {existingType} ({guid})!!!!");

            guidToType[guid] = indicatorType.FullName ?? "";
        }
    }

    /// <summary>
    /// A shared instance created during type initialization, so all of the services above are
    /// constructed before Instance is first read.
    /// </summary>
    public static MainApp Instance = new MainApp();
}
