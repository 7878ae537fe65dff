using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using OncoBox2.Core;
using OncoBox2.Features._Shared.AddOnDoku.UI;

namespace OncoBox2.Features._Shared.AddOnDoku.Services
{
    /// <summary>
    /// Passwortschutz für die Add-Ons eines Operationsgebiets. Optional – ohne Eintrag in
    /// <see cref="Passwords"/> ist ein Add-On frei zugänglich. Geprüft wird vor dem Öffnen
    /// (Eingabe bzw. gemerkter Zugang).
    /// </summary>
    public static class AddOnAccessService
    {
        /// <summary>Organ → Passwort. Lunge und Brust sind geschützt, die restlichen Organe offen.</summary>
        private static readonly Dictionary<OrganSystem, string> Passwords = new()
        {
            [OrganSystem.Lunge] = "PLACEHOLDER_PASSWORD_LUNGE",
            [OrganSystem.Brust] = "PLACEHOLDER_PASSWORD_BRUST",
        };

        private const string HashSalt = "PLACEHOLDER_HASH_SALT";

        /// <summary>Organe, die in der laufenden Sitzung bereits freigeschaltet wurden.</summary>
        private static readonly HashSet<OrganSystem> UnlockedThisSession = new();

        /// <summary>Liegt für das Organ ein Passwort-Eintrag vor?</summary>
        public static bool RequiresPassword(OrganSystem organ) => Passwords.ContainsKey(organ);

        /// <summary>
        /// Stellt sicher, dass der Zugriff aufs Organ-Add-On freigeschaltet ist. Reihenfolge:
        /// Organ ohne Passwort → offen; Sitzungs-Freigabe → offen; gültiger Merker → offen;
        /// sonst Passwortdialog (gemerkt werden beim erfolgreichen Öffnen). False bei Abbruch.
        /// </summary>
        public static bool EnsureUnlocked(IWin32Window owner, OrganSystem organ)
        {
            // Organs without an entry skip every check, including the remembered grant and the
            // dialog.
            if (!Passwords.TryGetValue(organ, out var password))
                return true;
            // A session unlock is held per organ for the lifetime of the process and is never
            // cleared here, so forgetting the remembered grant does not relock an open session.
            if (UnlockedThisSession.Contains(organ))
                return true;

            var repository = AddOnDokuApp.Storage.Repository;
            // One grant record is shared by all protected organs. It matches only if the stored
            // hash equals the salted hash of this organ's password, so a grant made for one organ
            // opens another only when their passwords are the same.
            var rememberedHash = HashOf(password);
            if (repository.GetRememberedPasswordHash() == rememberedHash)
            {
                UnlockedThisSession.Add(organ);
                return true;
            }

            // Null means the dialog was cancelled. Otherwise the value is the state of the
            // remember choice after a correct entry.
            var remember = DlgAddOnPassword.Show(owner, entered => IsCorrect(password, entered));
            if (remember is null)
                return false;

            UnlockedThisSession.Add(organ);
            // Choosing not to remember deletes any existing grant, including one stored for
            // another organ.
            if (remember.Value)
                repository.RememberPassword(rememberedHash);
            else
                repository.ForgetPassword();
            return true;
        }

        /// <summary>Gibt es überhaupt einen gemerkten Zugang?</summary>
        public static bool HasRememberedPassword()
            => AddOnDokuApp.Storage.Repository.GetRememberedPasswordHash() != null;

        /// <summary>Merker löschen. Aktive Sitzung bleibt offen.</summary>
        public static void ForgetRememberedPassword()
            => AddOnDokuApp.Storage.Repository.ForgetPassword();

        /// <summary>
        /// Both sides are hashed first so the fixed-time comparison always gets buffers of equal
        /// length. Only the entered text is trimmed, so surrounding spaces in user input never
        /// cause a mismatch.
        /// </summary>
        private static bool IsCorrect(string expected, string entered)
            => CryptographicOperations.FixedTimeEquals(
                Encoding.UTF8.GetBytes(HashOf(expected)),
                Encoding.UTF8.GetBytes(HashOf(entered.Trim())));

        /// <summary>
        /// The salt is placed in front of the password, and the hex is lowercased so the result
        /// compares equal to hashes stored earlier.
        /// </summary>
        private static string HashOf(string password)
            => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(HashSalt + password)))
                .ToLowerInvariant();
    }
}
