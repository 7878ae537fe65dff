/*
 * Holds the location of the per-center LiteDB store in the OncoBox2 folder under roaming AppData,
 * plus the shared table names. Init records the center key and creates the folder. IsStorageReady
 * becomes true once EnsureStoreExists has set the folder. OpenDatabase opens {centerKey}.db there,
 * so Init must run first.
 */
using LiteDB;

namespace OncoBox2.Features._Shared.Services.Storage;

public sealed class StorageCore
{
    /// <summary>
    /// Fixed Id of the single config document.
    /// </summary>
    public static readonly Guid ConfigId = Guid.Parse("{AEE08414-36C0-4E58-AF50-7F31ED09A643}");
    public static readonly Guid AddOnAccessId = Guid.Parse("{6D2F1B7A-58C4-4E2D-9B33-1C0A7F5E4D82}");
    public const string IndicatorTable = "indicators";
    public const string ConfigTable = "config";
    public const string AddOnFieldDefinitionsTable = "addon_field_definitions";
    public const string AddOnDataRecordsTable = "addon_data_records";
    public const string AddOnAccessTable = "addon_access";

    private string _storageFolder = "";
    private string? _centerKey;

    public void Init(string centerKey)
    {
        _centerKey = centerKey;
        EnsureStoreExists();
    }

    public bool IsStorageReady() => !string.IsNullOrEmpty(_storageFolder);

    public void EnsureStoreExists()
    {
        var appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        var storageFolder = Path.Combine(appDataPath, "OncoBox2");
        if (!Directory.Exists(storageFolder))
            Directory.CreateDirectory(storageFolder);

        _storageFolder = storageFolder;
    }

    public LiteDatabase OpenDatabase() =>
        new($"Filename='{GetDbPath()}';");

    private string GetDbPath() =>
        Path.Combine(_storageFolder, _centerKey + ".db");
}
