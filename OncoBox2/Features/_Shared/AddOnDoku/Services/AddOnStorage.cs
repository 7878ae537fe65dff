/*
 * Creates the storage behind the organ add-ons: the repository gets delegates bound to one shared
 * StorageCore, and Init later points that same core at a file named after the organ, so each organ
 * gets its own database.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using OncoBox2.Core;
using OncoBox2.Features._Shared.Services.Storage;

namespace OncoBox2.Features._Shared.AddOnDoku.Services
{
    /// <summary>Speicher für die Doku-Add-Ons. Eigene Datenbank je Organ; der Dateiname ist
    /// der MD5-Hash von <c>addon_&lt;Organwert&gt;</c>.</summary>
    public sealed class AddOnStorage
    {
        public readonly AddOnRepository Repository;
        private readonly StorageCore _core = new();

        public AddOnStorage()
        {
            Repository = new AddOnRepository(_core.OpenDatabase, _core.EnsureStoreExists, _core.IsStorageReady);
        }

        /// <summary>Initialisiert den Speicher für ein Organ-Add-On.</summary>
        public void Init(OrganSystem organ)
        {
            if (organ == OrganSystem.None)
                throw new ArgumentException("The Add-On database must be keyed to a real organ; OrganSystem.None would be shared by all organs.", nameof(organ));
            var key = "addon_" + organ.Value;
            using var md5 = MD5.Create();
            // MD5 gives 16 bytes, so ToHexString yields 32 hex characters, which are lowercased to
            // keep the file name stable.
            var fileName = Convert.ToHexString(md5.ComputeHash(Encoding.UTF8.GetBytes(key))).ToLowerInvariant();
            _core.Init(fileName);
        }
    }
}
