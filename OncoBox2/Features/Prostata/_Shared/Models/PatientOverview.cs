/*
 * Copies a patient's master data from the XML into strings, each one empty when Stammdaten or that
 * field is missing. Birth year and death date are also parsed into nullable values, while the raw
 * text stays available. Cases starts empty and is filled by other code. Each CaseOverview holds a
 * link back to its patient.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Prostata._Shared.Services;
using OncoBox2.Xml.Prostata;

namespace OncoBox2.Features.Prostata._Shared.Models;

public class PatientOverview
{
  public string PatientId { get; private set; } = string.Empty;
  public string BirthYearXml { get; private set; } = string.Empty;
  public int? BirthYear { get; private set; } = null;
  public string Gender { get; private set; } = string.Empty;

  public string DeathDateXml { get; private set; } = string.Empty;
  public DateTime? DeathDate { get; private set; } = null;

  public string TumorRelatedDeath { get; private set; } = string.Empty;
  public List<CaseOverview> Cases { get; set; } = new();

  public OncoBoxProstataPatient OriginalXmlData { get; private set; }

  public PatientOverview(OncoBoxProstataPatient xmlPatient)
  {
    PatientId = xmlPatient.Stammdaten?.OncoBoxID ?? string.Empty;
    BirthYearXml = xmlPatient.Stammdaten?.Geburtsjahr ?? string.Empty;
    Gender = xmlPatient.Stammdaten?.Geschlecht ?? string.Empty;
    DeathDateXml = xmlPatient.Stammdaten?.Sterbedatum ?? string.Empty;
    TumorRelatedDeath = xmlPatient.Stammdaten?.Tod_tumorbedingt ?? string.Empty;
    DeathDate = DeathDateXml.FromXmlDate();
    // BirthYear stays null unless Geburtsjahr parses as an integer. For example, "1950" gives
    // 1950, while an empty string leaves null. BirthYearXml keeps the raw text either way.
    if (int.TryParse(BirthYearXml, out var parsedByrthYear))
    {
      BirthYear = parsedByrthYear;
    }
    OriginalXmlData = xmlPatient;
  }
}
