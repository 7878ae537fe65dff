using System;
using System.Collections.Generic;

namespace OncoBox2.Features._Shared.AddOnDoku.Models
{
    /// <summary>Gemerkter Zugang zu einem passwortgeschützten Add-On.</summary>
    public sealed class AddOnAccessGrant
    {
        /// <summary>
        /// The repository always saves this grant under the single fixed access id.
        /// </summary>
        public Guid Id { get; set; }
        public DateTime GrantedAtUtc { get; set; }
        /// <summary>
        /// This holds the lowercase hex SHA-256 of the salt and the password, not the plain
        /// password.
        /// </summary>
        public string PasswordHash { get; set; } = "";
    }

    /// <summary>Dokumentationsfeld eines Organ-Add-Ons. <see cref="SelectionValues"/> nur bei
    /// <see cref="AddOnFieldType.Selection"/>.</summary>
    public class AddOnFieldDefinition
    {
        /// <summary>
        /// A new id is created for each instance. Upsert keeps it, so copies with the same id
        /// overwrite each other.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();
        public string Name { get; set; } = "";
        public string Comment { get; set; } = "";
        public AddOnFieldType Type { get; set; }
        /// <summary>Erlaubte Werte bei <see cref="AddOnFieldType.Selection"/> (Aufzählungswerteliste).</summary>
        public string[] SelectionValues { get; set; } = Array.Empty<string>();
        /// <summary>Sortierindex in Maske und Auswertung.</summary>
        public int Order { get; set; }
    }

    /// <summary>Dokumentierte Feldwerte eines Falls.</summary>
    public class AddOnDataRecord
    {
        /// <summary>Schlüssel <c>PatientId|CaseId</c> – genau ein Add-On-Datensatz je Fall.</summary>
        public string Id { get; set; } = "";
        /// <summary>
        /// These values are copied from the Id parts when a record is created and are not used for
        /// lookups.
        /// </summary>
        public string PatientId { get; set; } = "";
        public string CaseId { get; set; } = "";
        /// <summary>Feld-Id → dokumentierter Wert. Mehrere <see cref="AddOnFieldType.Selection"/>-Werte kommagetrennt.</summary>
        public Dictionary<string, string> Values { get; set; } = new();

        /// <summary>
        /// Ids are joined without escaping, so a patient id that contains "|" can produce the same
        /// key as another pair.
        /// </summary>
        public static string MakeId(string patientId, string caseId) => patientId + "|" + caseId;
    }
}
