/*
 * Persists key indicator state as StoredIndicator documents in one LiteDB collection, matched to
 * indicators by UniqueId. Database access comes in as delegates plus a table name, shaped like
 * StorageCore's OpenDatabase, EnsureStoreExists, IsStorageReady and IndicatorTable. Each call
 * opens and disposes its own database.
 */
using LiteDB;
using OncoBox2.Features._Shared.Indicators;
using OncoBox2.Features._Shared.Models;

namespace OncoBox2.Features._Shared.Services.Storage;

public sealed class IndicatorRepository
{
    private readonly Func<LiteDatabase> _openDatabase;
    private readonly Action _ensureStoreExists;
    private readonly Func<bool> _isStorageReady;
    private readonly string _indicatorTable;

    public IndicatorRepository(Func<LiteDatabase> openDatabase, Action ensureStoreExists, Func<bool> isStorageReady, string indicatorTable)
    {
        _openDatabase = openDatabase;
        _ensureStoreExists = ensureStoreExists;
        _isStorageReady = isStorageReady;
        _indicatorTable = indicatorTable;
    }

    public void LoadIndicatorData<TIndicator, TCase>(IReadOnlyList<TIndicator> indicators)
        where TIndicator : AbstractKeyIndicatorBase<TCase>
        where TCase : ICaseOverview
    {
        // Nothing loads until storage is ready. All stored documents are read at once into a
        // dictionary by Id, and indicators without a UniqueId or a stored match keep their state.
        if (!_isStorageReady()) return;
        var dbIndicators = LoadDbIndicators();
        foreach (var indicator in indicators)
        {
            if (!indicator.UniqueId.HasValue) continue;
            if (!dbIndicators.TryGetValue(indicator.UniqueId.Value, out var stored)) continue;
            // An exception from one indicator's LoadFromStorage is swallowed, so the remaining
            // indicators still load.
            try
            {
                indicator.LoadFromStorage(stored.Data);
            }
            catch
            {
            }
        }
    }

    public void SaveIndicatorData<TIndicator, TCase>(TIndicator[] indicators)
        where TIndicator : AbstractKeyIndicatorBase<TCase>
        where TCase : ICaseOverview
    {
        _ensureStoreExists();
        using var db = _openDatabase();

        var col = db.GetCollection<StoredIndicator>(_indicatorTable);
        foreach (var indicator in indicators)
        {
            if (!indicator.UniqueId.HasValue) continue;

            // Each save starts from an empty Data map, and Upsert replaces the whole document, so
            // keys that SaveToStorage does not write again are dropped.
            var stored = new StoredIndicator { Id = indicator.UniqueId.Value };
            indicator.SaveToStorage(stored.Data);
            col.Upsert(stored);
        }
    }

    private Dictionary<Guid, StoredIndicator> LoadDbIndicators()
    {
        using var db = _openDatabase();
        return db.GetCollection<StoredIndicator>(_indicatorTable).FindAll().ToDictionary(i => i.Id);
    }
}
