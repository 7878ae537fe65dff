/*
 * Persists colon-module data through one StorageCore. Key indicator data goes through an
 * IndicatorRepository. Data-sheet export settings and the Kolon and Rektum surgical procedure
 * counts go through a StorageConfigRepository. Both repositories receive the core's open,
 * ensure-store and readiness methods as delegates, so they work on the same storage the core sets
 * up when Init is given a center key. Each Save/Load pair below writes or reads one property of
 * the Darm section of the stored config object.
 */
using OncoBox2.Features._Shared.Services.Storage;
using OncoBox2.Features.Darm.Export.Models;
using OncoBox2.Features.Darm._Shared.Constants;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.KeyIndicators;
using System.Collections.Generic;

namespace OncoBox2.Features.Darm._Shared.Services;

public sealed class DarmStorageService
{
    private readonly StorageCore _core;
    private readonly IndicatorRepository _indicatorRepository;
    private readonly StorageConfigRepository _configRepository;

    public DarmStorageService()
    {
        _core = new StorageCore();
        // The indicator repository is bound to the core's indicator table, and the generic
        // arguments used below fix the indicator base type and the case type it works with.
        _indicatorRepository = new IndicatorRepository(
            _core.OpenDatabase,
            _core.EnsureStoreExists,
            _core.IsStorageReady,
            StorageCore.IndicatorTable
        );
        _configRepository = new StorageConfigRepository(
            _core.OpenDatabase,
            _core.EnsureStoreExists,
            _core.IsStorageReady,
            StorageCore.ConfigId,
            StorageCore.ConfigTable
        );
    }

    public void Init(string centerKey) => _core.Init(centerKey);

    public void LoadIndicatorData(
        IReadOnlyList<KeyIndicatorBase> indicators
    ) => _indicatorRepository.LoadIndicatorData<KeyIndicatorBase, CaseOverview>(indicators);

    public void SaveIndicatorData(
        KeyIndicatorBase[] indicators
    ) => _indicatorRepository.SaveIndicatorData<KeyIndicatorBase, CaseOverview>(indicators);

    /// <summary>
    /// Update receives an assignment on the config's Darm section, while the matching Load receives
    /// a selector on that same section, so each Save/Load pair must name the same property.
    /// </summary>
    public void SaveDSExportData(
        DataSheetExportDarm dsExportData
    ) => _configRepository.Update(x => x.Darm.DataSheetExport = dsExportData);

    public DataSheetExportDarm? LoadDSExportData() =>
        _configRepository.Load(x => x.Darm.DataSheetExport);

    public void SaveNumberSurgicalProceduresKolon(
        int? numberSurgicalProcedures
    ) => _configRepository.Update(x => x.Darm.NumberSurgicalProceduresKolon = numberSurgicalProcedures);

    public int? LoadNumberSurgicalProceduresKolon() =>
        _configRepository.Load(x => x.Darm.NumberSurgicalProceduresKolon);

    public void SaveNumberSurgicalProceduresRektum(
        int? numberSurgicalProcedures
    ) => _configRepository.Update(x => x.Darm.NumberSurgicalProceduresRektum = numberSurgicalProcedures);

    public int? LoadNumberSurgicalProceduresRektum() =>
        _configRepository.Load(x => x.Darm.NumberSurgicalProceduresRektum);
}
