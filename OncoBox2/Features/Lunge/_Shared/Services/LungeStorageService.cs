/*
 * Persists lung indicator data and the data sheet export settings through one StorageCore shared
 * by two repositories. Each repository receives the core's open, ensure-store and readiness
 * methods as delegates plus its own store name, so both work through the same core that Init
 * configures with the center key.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;
using OncoBox2.Features.Lunge.Export.Models;
using OncoBox2.Features._Shared.Services.Storage;
using System.Collections.Generic;

namespace OncoBox2.Features.Lunge._Shared.Services;

public sealed class LungeStorageService
{
    private readonly StorageCore _core;
    private readonly IndicatorRepository _indicatorRepository;
    private readonly StorageConfigRepository _configRepository;

    public LungeStorageService()
    {
        _core = new StorageCore();
        _indicatorRepository = new IndicatorRepository(
            _core.OpenDatabase,
            _core.EnsureStoreExists,
            _core.IsStorageReady,
            "indicators");
        // The config repository also gets StorageCore.ConfigId as the id it reads and updates.
        _configRepository = new StorageConfigRepository(
            _core.OpenDatabase,
            _core.EnsureStoreExists,
            _core.IsStorageReady,
            StorageCore.ConfigId,
            "config");
    }

    public void Init(string centerKey) => _core.Init(centerKey);

    public void LoadIndicatorData(IReadOnlyList<KeyIndicatorBase> indicators)
        => _indicatorRepository.LoadIndicatorData<KeyIndicatorBase, CaseOverview>(indicators);

    public void SaveIndicatorData(KeyIndicatorBase[] indicators)
        => _indicatorRepository.SaveIndicatorData<KeyIndicatorBase, CaseOverview>(indicators);

    /// <summary>
    /// Only the Lunge.DataSheetExport part of the stored config is replaced; LoadDSExportData reads
    /// that same part back and can yield null.
    /// </summary>
    public void SaveDSExportData(DataSheetExportLunge dsExportData)
    {
        _configRepository.Update(x => x.Lunge.DataSheetExport = dsExportData);
    }

    public DataSheetExportLunge? LoadDSExportData()
    {
        return _configRepository.Load(x => x.Lunge.DataSheetExport);
    }
}
