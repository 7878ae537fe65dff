using OncoBox2.Extensions;
using OncoBox2.Features.Prostata._Shared.Services;
using OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.UICCEvaluators;
using OncoBox2.Features.Prostata._Shared.Services.Util;
using OncoBox2.Xml;
using OncoBox2.Xml.Prostata;
using OncoBox2.Xml.Prostata.Fields.Patient.Fall.Diagnose.Zertifizierung;
using OncoBox2.Xml.Prostata.Fields.Patient.Stammdaten.Geschlecht;

using Ardalis.SmartEnum;

namespace OncoBox2.Features.Prostata._Shared.Models;

public class CaseOverview
{
  private bool _isNotUsable;

  public string Id { get; private set; } = "";
  public string PatientId { get; private set; } = "";
  public string DateDiagnosisXml { get; private set; } = "";
  public DateTime? DateDiagnosis { get; private set; } = null;
  public bool IsNotRelevant { get; set; } = false;
  public string ReasonNotRelevant { get; set; } = "";
  public bool IsNotUsable
  {
    get => _isNotUsable;
    // Any value written while IsNotRelevant is true is stored as false, so setting IsNotUsable to
    // true on a Kein_Zentrumsfall case leaves it false. Clearing IsNotRelevant afterwards does not
    // bring the rejected value back.
    set => _isNotUsable = IsNotRelevant ? false : value;
  }
  /// <summary>
  /// True only when both flags are false. Through the setter above, a not-relevant case never also
  /// counts as not usable.
  /// </summary>
  public bool IsUsableAndRelevant => !IsNotUsable && !IsNotRelevant;
  public int TotalDeficits { get; set; } = 0;
  public int TotalWarnings { get; set; } = 0;

  public bool IsPrimaryCase { get; private set; }
  public bool IsNonPrimaryCase { get; private set; }
  public bool IsTumorPrimary { get; private set; }
  public bool IsTumorLymphNodes { get; private set; }
  public bool IsTumorMetastasis { get; private set; }
  public bool IsDocumentationDone { get; private set; }

  public ProstataCaseCategory CaseCategory { get; set; }
  public ProstataRiskClass RiskClass { get; set; }

  public PatientOverview Patient { get; private set; }

  public readonly List<CaseProblem> Problems = new List<CaseProblem>();
  public readonly List<CaseTodoItem> TodoItems = new List<CaseTodoItem>();
  public OncoBoxProstataPatientFall OriginalXmlData { get; private set; }

  public string BirthYear => Patient.BirthYear?.ToString() ?? "";

  public string Gender =>
    Translator.TranslateValue(
      Patient.Gender,
      new Geschlecht_values()
    );

  private readonly string _zertifizierungXml;

  public string CenterCasePrimaryCase =>
    Translator.TranslateValue(
      _zertifizierungXml,
      new Zertifizierung_values()
    );

  /// <summary>
  /// Recomputed by CaseDateUtil from this whole object on each read, so it reflects later changes
  /// to settable properties.
  /// </summary>
  public DateTime? CaseDate => CaseDateUtil.GetCaseDate(this);
  public string CaseDateFormattedStr => CaseDate.AsFormattedDate();

  public string CaseCategoryName =>
    Translator.TranslateValue(
      CaseCategory.ToString(),
      new ProstataCaseCategory_values()
    );

  public string RiskClassName =>
    Translator.TranslateValue(
      RiskClass.ToString(),
      new ProstataRiskClass_values()
    );

  public UICCStadium UICCPraeth { get; set; } = UICCStadium.Unknown;
  public UICCStadium UICCPostop { get; set; } = UICCStadium.Unknown;
  public string UICCPraethName => UICCPraeth.Name;
  public string UICCPostopName => UICCPostop.Name;

  public CaseOverview(int auditYear, PatientOverview patient, OncoBoxProstataPatientFall xmlCase)
  {
    Patient = patient;
    PatientId = patient.PatientId;
    // The null-forgiving operators only silence compiler warnings, so a missing Fallinformation or
    // FallID throws here. The ID is trimmed before it is stored.
    Id = xmlCase.Fallinformation!.FallID!.Trim();

    _zertifizierungXml = xmlCase.Diagnose.Zertifizierung.XmlEnumToString() ?? "";
    DateDiagnosisXml = xmlCase.Diagnose?.Diagnosedatum ?? "";
    // DateDiagnosis must be set before IsCaseNotUsable runs, because that check reads it for PC
    // cases.
    DateDiagnosis = DateDiagnosisXml.FromXmlDate();

    // Relevance is decided first so the IsNotUsable setter below sees the final value. The
    // usability check is skipped entirely for Kein_Zentrumsfall cases.
    IsNotRelevant = xmlCase.Diagnose.Zertifizierung == OncoBoxProstataPatientFallDiagnoseZertifizierung.Kein_Zentrumsfall;
    ReasonNotRelevant = IsNotRelevant ? "Kein Zentrumsfall" : string.Empty;
    IsNotUsable = !IsNotRelevant && IsCaseNotUsable(xmlCase);

    TotalDeficits = 0;
    TotalWarnings = 0;

    // N marks a primary case, and R or ja marks a non-primary case. A Kein_Zentrumsfall case gets
    // false for both.
    IsPrimaryCase = xmlCase.Diagnose.Zertifizierung == OncoBoxProstataPatientFallDiagnoseZertifizierung.N;
    IsNonPrimaryCase = xmlCase.Diagnose.Zertifizierung is OncoBoxProstataPatientFallDiagnoseZertifizierung.R or OncoBoxProstataPatientFallDiagnoseZertifizierung.ja;

    // The three manifestation flags are independent, so a case listing PC and LM sets both. The
    // Item2 value drives IsTumorMetastasis, matching the check in IsCaseNotUsable.
    IsTumorPrimary = xmlCase.Diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.PC);
    IsTumorLymphNodes = xmlCase.Diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.LM);
    IsTumorMetastasis = xmlCase.Diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.Item2);
    // Counts as done only when the trimmed text is exactly "A". A null value compares unequal and
    // gives false.
    IsDocumentationDone = xmlCase.Fallinformation.Falldokumentation?.Trim() == "A";
    OriginalXmlData = xmlCase;
  }

  /// <summary>
  /// Returns true at the first failed rule. The rules are: Alter is not an integer or is negative;
  /// PC is present without a parsed diagnosis date; or Item2 is present with no usable metastasis
  /// entry. For example, Alter "-1" gives true. Alter "67" with PC and a parsable Diagnosedatum
  /// passes the first two checks.
  /// </summary>
  private bool IsCaseNotUsable(OncoBoxProstataPatientFall xmlCase)
  {
    // HINT: If a case is not relevant, it is handled upstream (no check necessary here)

    if (!int.TryParse(xmlCase.Diagnose.Alter, out var dia))
      return true;

    if (dia < 0)
      return true;

    if (xmlCase.Diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.PC))
      if (!DateDiagnosis.HasValue)
        return true;

    // Only an entry with a non-blank location and a parsable date counts. An empty Fernmetastase
    // list makes Any false, so a metastasis case with no entries is not usable.
    if (xmlCase.Diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.Item2))
      // check exact determination
      if (!xmlCase.Fernmetastase.Any(x =>
          !string.IsNullOrEmpty(x.Fernmetastase_Lokalisation?.Trim()) && x.Fernmetastase_Diagnosedatum.FromXmlDate().HasValue))
        return true;

    return false;
  }
}
