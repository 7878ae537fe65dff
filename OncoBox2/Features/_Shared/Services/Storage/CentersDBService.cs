/*
 * Reads the list of centers from a password-protected LiteDB file. Each LoadAll call opens the
 * file read-only, returns every center sorted by RegistrationNumber and closes the file again. The
 * static constructor registers OrganSystem on LiteDB's global mapper so it is stored as its
 * integer Value. That mapping applies to every LiteDB use in the process.
 */
using LiteDB;
using OncoBox2.Core;
using Ardalis.SmartEnum;
using System.Windows.Forms;

namespace OncoBox2.Features._Shared.Services.Storage;

/// <summary>
///     LiteDB service (LiteDB 5, sync API) for the centers database (centers.db, password-protected).
///     Opens read-only per call - no persistent file lock, compatible with external readers.
/// </summary>
public sealed class CentersDBService
{
    private const string DbPassword = "<DB_PASSWORD>";
    private const string DbFileName = "centers.db";
    private const string CollectionName = "centers";

    static CentersDBService()
    {
        BsonMapper.Global.RegisterType<OrganSystem>(
            serialize: o => o.Value,
            deserialize: id => OrganSystem.FromValue((int)id));
    }

    // -----------------------------------------------------------------
    //  API
    // -----------------------------------------------------------------

    public List<CenterInfo> LoadAll()
    {
        var path = ResolvePath();
        using var db = new LiteDatabase($"Filename='{path}'; Password={DbPassword}; readonly=True");
        return db.GetCollection<CenterInfo>(CollectionName)
            .Query()
            .OrderBy(c => c.RegistrationNumber)
            .ToList();
    }

    private static string ResolvePath()
    {
        // Looks in the working directory first, then beside the executable; if reading the
        // executable path throws, the bare file name is returned.
        if (File.Exists(DbFileName))
            return DbFileName;

        try
        {
            var exeDir = Path.GetDirectoryName(Application.ExecutablePath) ?? ".";
            return Path.Combine(exeDir, DbFileName);
        }
        catch
        {
            return DbFileName;
        }
    }
}
