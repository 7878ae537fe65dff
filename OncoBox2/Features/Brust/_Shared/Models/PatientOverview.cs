/*
 * Builds a flat patient summary from an OncoBoxBrustPatient XML object. It keeps the raw XML
 * strings next to a parsed birth year and death date, and holds the source object.
 */
using OncoBox2.Extensions;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Models
{

    public record class PatientOverview
    {
        public string PatientId { get; private set; } = string.Empty;
        public string BirthYearXml { get; private set; } = string.Empty;
        public int? BirthYear { get; private set; } = null;
        public string DeathDateXml { get; private set; } = string.Empty;
        public DateTime? DeathDate { get; private set; } = null;
        public string TumorRelatedDeath { get; private set; } = string.Empty;
        /// <summary>
        /// The constructor does not fill this list, so it starts empty.
        /// </summary>
        public List<CaseOverview> Cases { get; set; } = [];
        public OncoBoxBrustPatient OriginalXmlData { get; private set; }

        public PatientOverview(OncoBoxBrustPatient xmlPatient)
        {
            // If Stammdaten is null, every string field falls back to an empty string.
            PatientId = xmlPatient.Stammdaten?.OncoBoxID ?? string.Empty;
            BirthYearXml = xmlPatient.Stammdaten?.Geburtsjahr ?? string.Empty;

            DeathDateXml = xmlPatient.Stammdaten?.Sterbedatum ?? string.Empty;
            TumorRelatedDeath = xmlPatient.Stammdaten?.Tod_tumorbedingt ?? string.Empty;

            // Parses the raw string assigned above, so this step must come after that assignment.
            DeathDate = DeathDateXml.FromXmlDate();

            // A numeric text such as "1965" sets BirthYear to 1965. Empty or non-numeric text
            // leaves BirthYear null, while BirthYearXml keeps the raw text.
            if (Int32.TryParse(BirthYearXml, out int birthYearInt)){
                BirthYear = birthYearInt;
            }

            OriginalXmlData = xmlPatient;
        }

    }



}
