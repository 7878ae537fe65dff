/*
 * Builds a patient summary from parsed XML. It copies the master-data strings, derives a typed
 * death date and birth year from them, and keeps the source object. Cases are attached afterwards
 * through the settable list.
 */
using System.Xml.Serialization;
using OncoBox2.Extensions;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Models;

public record PatientOverview
{

  public string           PatientId      { get; private set; } = string.Empty;
  public string           BirthYearXml   { get; private set; } = string.Empty;
  public int?             BirthYear      { get; private set; } 
  public string           DeathDateXml   { get; private set; } = string.Empty;  
  public DateTime?        DeathDate      { get; private set; }
  public string           TumorRelatedDeath { get; private set; } = string.Empty;  
  public List<CaseOverview> Cases        { get; set; }      = new List<CaseOverview>();

  public OncoBoxLungePatient? OriginalXmlData { get; private set; }

  public PatientOverview(OncoBoxLungePatient xmlPatient) {
    // Missing master data leaves every text field as an empty string rather than null.
    PatientId            = xmlPatient.Stammdaten?.OncoBoxID           ?? string.Empty;
    BirthYearXml         = xmlPatient.Stammdaten?.Geburtsjahr         ?? string.Empty;
    DeathDateXml         = xmlPatient.Stammdaten?.Sterbedatum         ?? string.Empty;
    TumorRelatedDeath    = xmlPatient.Stammdaten?.Tod_tumorbedingt    ?? string.Empty;
    DeathDate            = DeathDateXml.FromXmlDate();
    // A birth year that does not parse as an integer, such as an empty string, leaves BirthYear
    // null while BirthYearXml keeps the raw text.
    if (Int32.TryParse(BirthYearXml, out var birthYear)) {
      BirthYear = birthYear;
    }
    OriginalXmlData = xmlPatient;
  }


}
