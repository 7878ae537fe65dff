#nullable enable
using System;
using System.Text;
using System.Collections.Generic;
using OncoBox2.Extensions;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Models
{
    // Ein Patient aus der GUI Sicht, welcher mehrere DARM Nottingham Fälle (jeweils in Bezug auf einen Tumor) beinhaltet
    public record PatientOverview
    {
        // Stammdaten (Felder dürfen später im Excel überschrieben werden):
        public string PatientId { get; private set; } = String.Empty;
        public string BirthYearXml { get; private set; } = String.Empty;
        public int? BirthYear { get; private set; } = null;
        public string DeathDateXml { get; private set; } = String.Empty;
        public DateTime? DeathDate { get; private set; } = null;
        public string TumorRelatedDeath { get; private set; } = String.Empty;
        public List<CaseOverview> Cases { get; set; } = new(); // supports optional with-expression
        public OncoBoxDarmPatient? OriginalXmlData { get; private set; } = null;
        
        public PatientOverview(OncoBoxDarmPatient xmlPatient)
        {
            // A missing Stammdaten block gives empty strings for these four fields, not null, so
            // the raw XML strings are never null.
            this.PatientId = xmlPatient.Stammdaten?.OncoBoxID ?? String.Empty;
            // The raw year text is kept even when it is not a number. Then BirthYear stays null:
            // "1950" gives 1950, and an empty string gives null.
            this.BirthYearXml = xmlPatient.Stammdaten?.Geburtsjahr ?? String.Empty;
            this.DeathDateXml = xmlPatient.Stammdaten?.Sterbedatum ?? String.Empty;
            this.TumorRelatedDeath = xmlPatient.Stammdaten?.Tod_tumorbedingt ?? String.Empty;
            
            // Umwandeln vom XML-Formatten in MS Datum
            this.DeathDate = this.DeathDateXml.FromXmlDate();
            
            // Falls zumindest das Jahr übernommen werden kann, dann übernehmen.. das Direkt-Set soll das originale Xml zwar "ungültig" machen, hier passt es in diesem Constructor aber!
            if (Int32.TryParse(this.BirthYearXml, out int birthYearInt))
                this.BirthYear = birthYearInt;
            
            // Original-XML unverändert in den PatientOverview mitgeben aus performance Gründen, nurmehr oder minder nur für später irrelevantes Auslesen der ID benutzt...
            this.OriginalXmlData = xmlPatient;
        }
        
        // Copy-Konstruktor für with-expressions mit modifizierten PatientOverview-Daten
        protected PatientOverview(PatientOverview original)
        {
            this.PatientId = original.PatientId;
            this.BirthYearXml = original.BirthYearXml;
            this.BirthYear = original.BirthYear;
            this.DeathDateXml = original.DeathDateXml;
            this.DeathDate = original.DeathDate;
            this.TumorRelatedDeath = original.TumorRelatedDeath;
            // The list is shared, not copied. A with-copy and its original see the same Cases
            // entries unless the with-expression assigns a new list.
            this.Cases = original.Cases;
            this.OriginalXmlData = original.OriginalXmlData;
        }
        /// <summary>
        /// The output looks like "PatientOverview { PatientId = 4711, ... }". The space before "}"
        /// is added only when PrintMembers reports that it wrote members.
        /// </summary>
        public override string ToString()
        {
            // Öffentliche ToString Override - IDENTISCHE Logik wie Record's PrintMembers
            var sb = new StringBuilder();
            sb.Append("PatientOverview"); // ✅ Klassenname für Records
            sb.Append(" { ");
            
            // ✅ IDENTISCHE Logik wie PrintMembers
            if (PrintMembers(sb))
                sb.Append(' ');
                
            sb.Append('}');
            return sb.ToString();
        }
    }
}
