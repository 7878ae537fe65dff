using System;
using System.Collections.Generic;
using System.Linq;
using LiteDB;
using OncoBox2.Features._Shared.AddOnDoku.Models;
using OncoBox2.Features._Shared.Services.Storage;

namespace OncoBox2.Features._Shared.AddOnDoku.Services
{
    /// <summary>Alle Lese- und Schreibzugriffe auf die Add-On-Datenbank des laufenden Organs.
    /// Jeder Zugriff öffnet die Datenbank frisch – so hält kein Handle die Datei für zweite
    /// Instanzen gesperrt.</summary>
    public sealed class AddOnRepository
    {
        /// <summary>
        /// Each method opens its own short-lived database instance through this factory and
        /// disposes it before returning.
        /// </summary>
        private readonly Func<LiteDatabase> _openDatabase;
        private readonly Action _ensureStoreExists;
        private readonly Func<bool> _isStorageReady;

        public AddOnRepository(Func<LiteDatabase> openDatabase, Action ensureStoreExists, Func<bool> isStorageReady)
        {
            _openDatabase = openDatabase;
            _ensureStoreExists = ensureStoreExists;
            _isStorageReady = isStorageReady;
        }

        // ── Passwort ────────────────────────────────────────────────────────

        /// <summary>Der gemerkte Passwort-Hash (SHA-256 des Passworts) oder null.</summary>
        public string? GetRememberedPasswordHash()
        {
            // Read and delete methods return an empty result while storage is not ready and never
            // create the store. Only the write methods call the create delegate.
            if (!_isStorageReady()) return null;
            using var db = _openDatabase();
            // A single fixed id means at most one remembered grant exists per organ database.
            return db.GetCollection<AddOnAccessGrant>("addon_access").FindById(StorageCore.AddOnAccessId)?.PasswordHash;
        }

        /// <summary>Passwort-Hash merken. Legt die Datenbank an, falls noch nicht vorhanden.</summary>
        public void RememberPassword(string passwordHash)
        {
            // The store is created here so that a grant can be saved before any field has ever
            // been defined.
            _ensureStoreExists();
            using var db = _openDatabase();
            db.GetCollection<AddOnAccessGrant>("addon_access")
              .Upsert(new AddOnAccessGrant { Id = StorageCore.AddOnAccessId, PasswordHash = passwordHash, GrantedAtUtc = DateTime.UtcNow });
        }

        /// <summary>Gemerkten Passwort-Hash löschen.</summary>
        public void ForgetPassword()
        {
            if (!_isStorageReady()) return;
            using var db = _openDatabase();
            db.GetCollection<AddOnAccessGrant>("addon_access").Delete(StorageCore.AddOnAccessId);
        }

        // ── Dokumentationsfelder ─────────────────────────────────────────────

        /// <summary>Alle Felddefinitionen, nach Sortierindex sortiert.</summary>
        public List<AddOnFieldDefinition> GetAllDefinitions()
        {
            if (!_isStorageReady()) return new List<AddOnFieldDefinition>();
            using var db = _openDatabase();
            return db.GetCollection<AddOnFieldDefinition>("addon_field_definitions")
                     .FindAll().OrderBy(d => d.Order).ToList();
        }

        /// <summary>Felddefinition anlegen oder überschreiben (Id ist der Upsert-Schlüssel).</summary>
        public void UpsertDefinition(AddOnFieldDefinition definition)
        {
            _ensureStoreExists();
            using var db = _openDatabase();
            db.GetCollection<AddOnFieldDefinition>("addon_field_definitions").Upsert(definition);
        }

        /// <summary>Felddefinition samt allen gesetzten Werten in den Patientenakten löschen.</summary>
        public void DeleteDefinition(Guid id)
        {
            if (!_isStorageReady()) return;
            using var db = _openDatabase();
            // Values are removed before the definition so that no record keeps a key for a field
            // that no longer exists.
            DeleteFieldValues(db, id);
            db.GetCollection<AddOnFieldDefinition>("addon_field_definitions").DeleteMany(x => x.Id == id);
        }

        /// <summary>Alle Add-On-Dokumentationsdaten des Organs unwiderruflich löschen: jede
        /// Felddefinition (mitsamt Wertetabelle) und jeden pro Fall gesetzten Feldwert.
        /// Rückgabe: (gelöschte Felddefinitionen, gelöschte Datensätze).</summary>
        public (int Fields, int Records) DeleteAllAddOnData()
        {
            if (!_isStorageReady()) return (0, 0);
            using var db = _openDatabase();
            var fields = db.GetCollection<AddOnFieldDefinition>("addon_field_definitions");
            var records = db.GetCollection<AddOnDataRecord>("addon_data_records");
            // The counts are taken before deleting so the return value reports what was removed.
            var deletedFields = fields.Count();
            var deletedRecords = records.Count();
            fields.DeleteAll();
            records.DeleteAll();
            return (deletedFields, deletedRecords);
        }

        /// <summary>Entfernt in allen Patientenakten den Feldwert für <paramref name="fieldId"/>.
        /// Rückgabe: Anzahl der angepassten Datensätze.</summary>
        public int DeleteFieldValues(Guid fieldId)
        {
            if (!_isStorageReady()) return 0;
            using var db = _openDatabase();
            return DeleteFieldValues(db, fieldId);
        }

        /// <summary>
        /// Field ids are stored as Guid strings in the record value maps, so this key must match
        /// the format used when saving.
        /// </summary>
        private static int DeleteFieldValues(LiteDatabase db, Guid fieldId)
        {
            var key = fieldId.ToString();
            var col = db.GetCollection<AddOnDataRecord>("addon_data_records");
            var affected = 0;
            // Remove is called inside Where and changes the records in memory. ToList runs that
            // step fully before any write to the collection starts. Only records that actually
            // held the key are counted.
            foreach (var record in col.FindAll().Where(r => r.Values.Remove(key)).ToList())
            {
                // Records ohne verbleibenden Feldwert brauchen keine Notiz mehr – wie beim
                // Einzelspeichern aus der Erfassungsmaske.
                if (record.Values.Count == 0)
                    col.Delete(record.Id);
                else
                    col.Upsert(record);
                affected++;
            }
            return affected;
        }

        /// <summary>Ob mindestens eine Patientenakte einen Wert für dieses Feld trägt.</summary>
        public bool AnyRecordHasValueForField(Guid fieldId)
        {
            if (!_isStorageReady()) return false;
            var key = fieldId.ToString();
            using var db = _openDatabase();
            // An entry that is only whitespace does not count as a value.
            return db.GetCollection<AddOnDataRecord>("addon_data_records").FindAll()
                     .Any(r => r.Values.TryGetValue(key, out var v) && !string.IsNullOrWhiteSpace(v));
        }

        /// <summary>Ob der Wert in irgendeinem gesetzten Feldwert (kommagetrennte
        /// Aufzählungswerte) aus einer Patientenakte vorkommt – auch wenn die Definition
        /// des Felds inzwischen geändert wurde. Vergleich nach Trim, ohne Beachtung der
        /// Groß-/Kleinschreibung.</summary>
        public bool IsSelectionValueDocumented(Guid fieldId, string value)
        {
            if (!_isStorageReady()) return false;
            var key = fieldId.ToString();
            var trimmed = value.Trim();
            using var db = _openDatabase();
            return db.GetCollection<AddOnDataRecord>("addon_data_records").FindAll()
                     .Any(r => r.Values.TryGetValue(key, out var raw)
                         && raw.Split(',').Any(v => string.Equals(v.Trim(), trimmed, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>Entfernt <paramref name="value"/> aus allen gesetzten Feldwerten
        /// (kommagetrennte Liste) des Feldes. Bleibt im Datensatz kein Wert übrig, wird der
        /// Feldwert gelöscht bzw. die ganze Notiz, wenn keine anderen Felder mehr gesetzt
        /// sind. Rückgabe: Anzahl der angepassten Datensätze.</summary>
        public int DeleteSelectionValueFromRecords(Guid fieldId, string value)
        {
            if (!_isStorageReady()) return 0;
            var key = fieldId.ToString();
            var trimmed = value.Trim();
            using var db = _openDatabase();
            var col = db.GetCollection<AddOnDataRecord>("addon_data_records");
            var affected = 0;
            foreach (var record in col.FindAll().Where(r => r.Values.ContainsKey(key)).ToList())
            {
                var raw = record.Values[key];
                var remaining = raw.Split(',').Select(v => v.Trim())
                                   .Where(v => !string.Equals(v, trimmed, StringComparison.OrdinalIgnoreCase)).ToArray();
                // If nothing matched, the number of parts is unchanged, and the record is skipped
                // without being written. Example: "A, B" with value "b" leaves 1 of 2 parts.
                if (remaining.Length == raw.Split(',').Length) continue;       // nichts Passendes

                // An empty-string value left by Split is kept in remaining, so only a fully
                // matched list removes the key.
                if (remaining.Length == 0) record.Values.Remove(key);
                else record.Values[key] = string.Join(", ", remaining);

                // A record with no field values left is deleted instead of being stored as an
                // empty note.
                if (record.Values.Count == 0) col.Delete(record.Id);
                else col.Upsert(record);
                affected++;
            }
            return affected;
        }

        /// <summary>Benennt <paramref name="oldValue"/> in allen gesetzten Feldwerten des
        /// Feldes in <paramref name="newValue"/> um. Rückgabe: Anzahl der angepassten
        /// Datensätze.</summary>
        public int RenameSelectionValueInRecords(Guid fieldId, string oldValue, string newValue)
        {
            if (!_isStorageReady()) return 0;
            var key = fieldId.ToString();
            var oldTrimmed = oldValue.Trim();
            var newTrimmed = newValue.Trim();
            using var db = _openDatabase();
            var col = db.GetCollection<AddOnDataRecord>("addon_data_records");
            var affected = 0;
            foreach (var record in col.FindAll().Where(r => r.Values.ContainsKey(key)).ToList())
            {
                var parts = record.Values[key].Split(',').Select(v => v.Trim()).ToArray();
                var replaced = parts.Select(v => string.Equals(v, oldTrimmed, StringComparison.OrdinalIgnoreCase) ? newTrimmed : v).ToArray();
                // The comparison is ordinal, so a rename that only changes letter case still
                // counts as a change and is written.
                if (parts.SequenceEqual(replaced, StringComparer.Ordinal)) continue;

                record.Values[key] = string.Join(", ", replaced);
                col.Upsert(record);
                affected++;
            }
            return affected;
        }

        // ── Datenentnahme ────────────────────────────────────────────────────

        /// <summary>Alle Datensätze (pro Fall höchstens einer, mit den dokumentierten Feldwerten).</summary>
        public List<AddOnDataRecord> GetAllRecords()
        {
            if (!_isStorageReady()) return new List<AddOnDataRecord>();
            using var db = _openDatabase();
            return db.GetCollection<AddOnDataRecord>("addon_data_records").FindAll().ToList();
        }

        /// <summary>Datensatz eines bestimmten Falls (null, wenn noch nichts dokumentiert wurde).</summary>
        public AddOnDataRecord? GetRecord(string patientId, string caseId)
        {
            if (!_isStorageReady()) return null;
            var id = AddOnDataRecord.MakeId(patientId, caseId);
            using var db = _openDatabase();
            return db.GetCollection<AddOnDataRecord>("addon_data_records").FindById(id);
        }

        /// <summary>Datensatz speichern.</summary>
        public void UpsertRecord(AddOnDataRecord record)
        {
            _ensureStoreExists();
            using var db = _openDatabase();
            db.GetCollection<AddOnDataRecord>("addon_data_records").Upsert(record);
        }

        /// <summary>Datensatz des Falls holen bzw. anlegen, die Änderungen einmischen und
        /// persistieren – in einem einzigen Datenbankzugriff. Ein Feld mit leerem Wert
        /// entfernt seinen Schlüssel gleich wieder; ist dadurch gar kein Feldwert mehr
        /// gesetzt, wird der Datensatz nicht angelegt bzw. gelöscht (keine leeren Notizen).</summary>
        public void SaveRecordValueChanges(string patientId, string caseId, IReadOnlyDictionary<string, string> changes)
        {
            // Nothing is written and the store is not created for an empty change set.
            if (changes.Count == 0) return;
            _ensureStoreExists();
            using var db = _openDatabase();
            var col = db.GetCollection<AddOnDataRecord>("addon_data_records");
            var id = AddOnDataRecord.MakeId(patientId, caseId);
            // A new record is only built in memory. If every change is blank, it is never
            // inserted.
            var record = col.FindById(id) ?? new AddOnDataRecord
            {
                Id = id, PatientId = patientId, CaseId = caseId,
                Values = new Dictionary<string, string>(),
            };
            foreach (var (fieldId, value) in changes)
            {
                // A blank or whitespace value removes the field and is never stored.
                if (string.IsNullOrWhiteSpace(value)) record.Values.Remove(fieldId);
                else record.Values[fieldId] = value;
            }

            // Deleting an id that is not in the collection has no effect, so this also covers a
            // new record that stayed empty.
            if (record.Values.Count == 0) col.Delete(record.Id);
            else col.Upsert(record);
        }
    }
}
