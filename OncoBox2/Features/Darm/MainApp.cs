/*
 * Holds the colon-cancer module's shared state as one static instance that every caller reaches
 * through Instance. The constructor creates a single DataService and a DarmStorageService and
 * passes the same DataService to each feature service, so all of them work on one data set. Module
 * and Organ start as None and are set by the login activation strategy. InternalConsistencyCheck
 * validates every indicator type's naming and storage key, and it runs only in DEBUG builds.
 */
using OncoBox2.Core;
using OncoBox2.Features.Darm._Shared.Services;
using OncoBox2.Features.Darm.BasicData.Services;
using OncoBox2.Features.Darm.CaseList.Services;
using OncoBox2.Features.Darm.Indicators.Services;
using OncoBox2.Features.Darm.MatrixEQ.EQClinical.Services;
using OncoBox2.Features.Darm.MatrixEQ.EQIndicators.Services;
using OncoBox2.Features.Darm.MatrixEQ.EQPerformance.Services;
using OncoBox2.Features.Darm.Overview.Services;
using OncoBox2.Features.Darm.TodoList.Services;
using OncoBox2.Features.Darm._Shared.Services.KeyIndicators;
using System.Diagnostics;

namespace OncoBox2.Features.Darm
{
	public class MainApp
	{
		/// <summary>
		/// Created eagerly when the class is first used, so all services exist before login fills
		/// in the data.
		/// </summary>
		public static MainApp Instance = new MainApp();

		public ModuleInfo Module = ModuleInfo.None;
		public OrganSystem Organ = OrganSystem.None;

		public CaseListService CaseListService;
		public OverviewService OverviewService;
		public TodoService TodoService;
		public DataService DataService;
		public BasicDataService BasicDataService;
		public IndicatorService IndicatorService;

		public EQPerformanceService EQPerformanceService;
		public EQClinicalService EQClinicalService;
		public EQIndicatorService EQIndicatorService;

		public DarmStorageService StorageService;

		/// <summary>
		/// Creates DataService and StorageService first because every later service takes
		/// DataService, and BasicDataService also takes StorageService.
		/// </summary>
		public MainApp()
		{
			DataService = new DataService();
			StorageService = new DarmStorageService();
			OverviewService = new OverviewService(DataService);
			TodoService = new TodoService(DataService);
			BasicDataService = new BasicDataService(DataService, StorageService);
			CaseListService = new CaseListService(DataService);
			IndicatorService = new IndicatorService(DataService);
			EQPerformanceService = new EQPerformanceService(DataService);
			EQClinicalService = new EQClinicalService(DataService);
			EQIndicatorService = new EQIndicatorService(DataService);
		}

		/// <summary>
		/// Calls to this method are removed by the compiler unless the DEBUG symbol is defined, so
		/// release builds skip the check entirely.
		/// </summary>
		[Conditional("DEBUG")]
		public void InternalConsistencyCheck()
		{
			var allIndicators = DataService.GetIndicatorTypes();

			var guidToIndicatorMap = new Dictionary<string, string>();

			foreach (var indicator in allIndicators)
			{
				// The name needs an underscore with at least three characters before it: "abc_x"
				// gives index 3 and passes, while "ab_x" gives 2 and throws.
				var underscoreIndex = indicator.Name.ToLowerInvariant().IndexOf('_');
				if (underscoreIndex == -1 || underscoreIndex < 3)
				{
					throw new Exception($"Invalid indicator {indicator.Name}: should have a '_' in the name and at least 3 chars before it!\n({indicator.FullName}\n");
				}

				// Each indicator type needs a constructor taking a List of CaseOverview, or
				// Activator throws; the "as" cast yields null for types not derived from
				// KeyIndicatorBase.
				var instance = Activator.CreateInstance(indicator, new List<_Shared.Models.CaseOverview>()) as KeyIndicatorBase;
				if (instance == null)
				{
					throw new Exception("Failed to create instance of "+indicator.FullName+"!!!");
				}

				if (!instance.UniqueId.HasValue)
				{
					throw new Exception("No UniqueId specified for " + indicator.Name + ", will not be able to save it !");
				}

				var storageKey = instance.UniqueId?.ToString() ?? "<nullguid>";
				// Stored data is keyed by UniqueId, so two types with the same id would overwrite
				// each other; the map keeps the first type's full name for the error.
				if (guidToIndicatorMap.TryGetValue(storageKey, out var name))
				{
					throw new Exception($"Invalid indicator {indicator.Name}, it has same storage key as {name} ({storageKey})!!!!");
				}

				guidToIndicatorMap[storageKey] = (indicator.FullName ?? "");
			}
		}
	}
}
