/*
 * Stores breast-module data through one shared StorageCore, using two repositories. One holds the
 * per-indicator case data. The other is a config store for the data-sheet export settings and the
 * number of surgical procedures. Both repositories get the core's open, ensure-store and readiness
 * delegates, so they work on whatever storage Init sets up; Init has to run before any load or
 * save.
 */
using System.Collections.Generic;

using OncoBox2.Features._Shared.Services.Storage;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.KeyIndicators;
using OncoBox2.Features.Brust.Export.Models;

namespace OncoBox2.Features.Brust._Shared.Services;

public sealed class BrustStorageService
{
	private readonly StorageCore _core;
	private readonly IndicatorRepository _indicatorRepository;
	private readonly StorageConfigRepository _configRepository;

	public BrustStorageService()
	{
		// The core is created first because both repository constructors take delegates bound to
		// it.
		_core = new StorageCore();
		// "indicators" for backwards-compat.
		_indicatorRepository
			= new IndicatorRepository(_core.OpenDatabase, _core.EnsureStoreExists, _core.IsStorageReady, "indicators");

		_configRepository = new StorageConfigRepository(_core.OpenDatabase, _core.EnsureStoreExists,
			_core.IsStorageReady, StorageCore.ConfigId, "config");
	}

	/// <summary>
	/// The center key given here to the core is what the repositories' delegates use on every later
	/// load or save.
	/// </summary>
	public void Init(string centerKey)
	{
		_core.Init(centerKey);
	}

	public void LoadIndicatorData(IReadOnlyList<KeyIndicatorBase> indicators)
	{
		_indicatorRepository.LoadIndicatorData<KeyIndicatorBase, CaseOverview>(indicators);
	}

	public void SaveIndicatorData(KeyIndicatorBase[] indicators)
	{
		_indicatorRepository.SaveIndicatorData<KeyIndicatorBase, CaseOverview>(indicators);
	}

	public void SaveDSExportData(DataSheetExportBrust dsExportData)
	{
		// The lambda assigns only Brust.DataSheetExport and leaves every other field of the config
		// it receives untouched.
		_configRepository.Update(x => { x.Brust.DataSheetExport = dsExportData; });
	}

	public DataSheetExportBrust LoadDSExportData()
	{
		return _configRepository.Load<DataSheetExportBrust>(static x => x.Brust.DataSheetExport);
	}

	public void SaveNumberSurgicalProcedures(int? numberSurgicalProcedures)
	{
		_configRepository.Update(x => { x.Brust.NumberSurgicalProcedures = numberSurgicalProcedures; });
	}

	public int? LoadNumberSurgicalProcedures()
	{
		return _configRepository.Load(static x => x.Brust.NumberSurgicalProcedures);
	}
}
