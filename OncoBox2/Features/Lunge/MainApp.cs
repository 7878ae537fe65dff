/*
 * Holds one shared DataService and the lung feature's services as public fields of a single static
 * instance, so screens and the export reach them through MainApp.Instance. The constructor creates
 * DataService first and hands that same object to each service built on it, so they all read one
 * data state.
 */
using OncoBox2.Core;
using OncoBox2.Features.Lunge._Shared.Services;
using OncoBox2.Features.Lunge.BasicData.Services;
using OncoBox2.Features.Lunge.CaseList.Services;
using OncoBox2.Features.Lunge.Indicators.Services;
using OncoBox2.Features.Lunge.MatrixEQ.EQClinical.Services;
using OncoBox2.Features.Lunge.MatrixEQ.EQIndicators.Services;
using OncoBox2.Features.Lunge.MatrixEQ.EQPerformance.Services;
using OncoBox2.Features.Lunge.Overview.Services;
using OncoBox2.Features.Lunge.TodoList.Services;

namespace OncoBox2.Features.Lunge
{
	public class MainApp
	{
		/// <summary>
		/// Initialized before the class is first used. The field is public and not readonly, so it
		/// can be reassigned.
		/// </summary>
		public static MainApp Instance = new MainApp();

		/// <summary>
		/// Module and Organ start as None, and nothing in this class sets them.
		/// </summary>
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

		public LungeStorageService StorageService;

		public MainApp()
		{
			// This must come first, because the services below take it in their constructors.
			DataService = new DataService();
			StorageService = new LungeStorageService();
			OverviewService = new OverviewService(DataService);
			TodoService = new TodoService(DataService);
			BasicDataService = new BasicDataService(DataService);
			CaseListService = new CaseListService(DataService);
			IndicatorService = new IndicatorService(DataService);
			EQPerformanceService = new EQPerformanceService(DataService);
			EQClinicalService = new EQClinicalService(DataService);
			EQIndicatorService = new EQIndicatorService(DataService);
		}
	}
}
