/*
 * Reads and writes the single StoredConfig document with the configured Id, opening the database
 * through the injected delegate on every call.
 */
using OncoBox2.Features._Shared.Models;
using LiteDB;

namespace OncoBox2.Features._Shared.Services.Storage;

public sealed class StorageConfigRepository
{
    private readonly Func<LiteDatabase>         _openDatabase;
    private readonly Action                     _ensureStoreExists;
    private readonly Func<bool>                 _isStorageReady;
    private readonly Guid                       _configId;
    private readonly string                     _configTable;

    public StorageConfigRepository(Func<LiteDatabase> openDatabase, Action ensureStoreExists, Func<bool> isStorageReady, Guid configId, string configTable)
    {
        _openDatabase      = openDatabase;
        _ensureStoreExists = ensureStoreExists;
        _isStorageReady    = isStorageReady;
        _configId          = configId;
        _configTable       = configTable;
    }

    /// <summary>
    /// Returns default when storage is not ready or no config exists yet; otherwise the selector
    /// picks the value, e.g. c =&gt; c.Brust.NumberSurgicalProcedures.
    /// </summary>
    public T? Load<T>(Func<StoredConfig, T?> selector)
    {
        if (!_isStorageReady()) return default;
        using var db = _openDatabase();
        var col    = db.GetCollection<StoredConfig>(_configTable);
        var config = col.FindById(_configId);
        return config is null ? default : selector(config);
    }

    public void Update(Action<StoredConfig> update)
    {
        _ensureStoreExists();
        using var db = _openDatabase();
        var col    = db.GetCollection<StoredConfig>(_configTable);
        // Read-modify-write: a missing document is created with this Id and fresh organ sections
        // before update runs, then the whole document is upserted.
        var config = col.FindById(_configId) ?? new StoredConfig
        {
            Id = _configId
        };
        update(config);
        col.Upsert(config);
    }
}
