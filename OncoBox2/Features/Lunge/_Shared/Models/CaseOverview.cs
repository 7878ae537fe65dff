using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.Util;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Models;

/// <summary>
/// Represents a single case entry for a patient (also holds the original xml data), extended by
/// the evaluators with its category, problems and statistical data.
/// </summary>
public record CaseOverview : ICaseOverview
{
	public string Id { get; private set; } = "";
	public string PatientId { get; private set; } = "";

	/// <summary>
	/// The date the disease was diagnosed. Without this value the case cannot be placed in an
	/// audit year.
	/// </summary>
	public DateTime? DateDiagnosis { get; private set; }

	/// <summary>
	/// Only centre cases are valid for stats.
	/// </summary>
	public bool IsNotRelevant { get; set; }

	/// <summary>
	/// If <see cref="IsNotRelevant"/>, the reason (i.e. "Kein Zentrumsfall").
	/// </summary>
	public string ReasonNotRelevant { get; set; } = "";

	/// <summary>
	/// Always false if <see cref="IsNotRelevant"/> is true.
	/// </summary>
	public bool IsNotUsable
	{
		get => _isNotUsable;
		set => _isNotUsable = IsNotRelevant ? false : value;
	}
	private bool _isNotUsable;

	public bool IsUsableAndRelevant => !IsNotUsable && !IsNotRelevant;

	public readonly List<CaseProblem> Problems = new();
	public readonly List<CaseTodoItem> TodoItems = new();

	public int TotalDeficits { get; set; }
	public int TotalWarnings { get; set; }

	/// <summary>Zertifizierung = 0</summary>
	public bool IsPrimaryCase { get; private set; }
	/// <summary>Zertifizierung = 1</summary>
	public bool IsNonPrimaryCase { get; private set; }

	/// <summary>
	/// If 'Falldokumentation' is A (abgeschlossen).
	/// </summary>
	public bool IsDocumentationDone { get; private set; }

	public LungeCaseCategory CaseCategory { get; set; } = LungeCaseCategory.Unknown;
	public LungeCaseEQCategory CaseEQCategory { get; set; } = LungeCaseEQCategory.Default;
	public LungeCaseEQClinicalCategory CaseEQClinicalCategoryAfter1Year { get; set; } = LungeCaseEQClinicalCategory.NONE;
	public LungeCaseEQClinicalCategory CaseEQClinicalCategoryAfter3Years { get; set; } = LungeCaseEQClinicalCategory.NONE;
	public LungeCaseEQClinicalCategory CaseEQClinicalCategoryAfter5Years { get; set; } = LungeCaseEQClinicalCategory.NONE;

	public CaseBasicData BasicData { get; set; } = new();
	public CaseMatrixEQ MatrixEQ { get; set; } = new();
	public List<CaseMatrixEQClinical> MatrixEQClinical { get; set; } = new();
	public CaseData CompleteData { get; set; } = new();

	/// <summary>
	/// Derived from the category, so it is known as soon as the category evaluator has run.
	/// </summary>
	public DateTime? CaseDate => CaseDateUtil.GetCaseDate(this);

	public string BirthYear => CompleteData.D10_Geburtsjahr;
	public string Gender => CompleteData.D11_Geschlecht;
	public string CenterCasePrimaryCase => CompleteData.D15_Zentrumsfall_Primaerfall;
	public string CaseDateFormattedStr => CaseDate.AsFormattedDate();
	public string CaseCategoryName => CompleteData.D20_Fallkategorie;

	public PatientOverview Patient { get; private set; }
	public OncoBoxLungePatientFall OriginalXmlData { get; private set; }

	public CaseOverview(int auditYear, PatientOverview patient, OncoBoxLungePatientFall xmlCase)
	{
		Patient = patient;
		PatientId = patient.PatientId;
		Id = xmlCase.Fallinformation?.FallID?.Trim() ?? "";
		DateDiagnosis = xmlCase.Diagnose?.Diagnosedatum.FromXmlDate();

		// 0 = Zentrumsfall-Primärfall, 1 = Zentrumsfall, 2 = Kein Zentrumsfall
		IsNotRelevant = xmlCase.Diagnose?.Zertifizierung == OncoBoxLungePatientFallDiagnoseZertifizierung.Item2;
		ReasonNotRelevant = IsNotRelevant ? "Kein Zentrumsfall" : string.Empty;
		IsPrimaryCase = xmlCase.Diagnose?.Zertifizierung == OncoBoxLungePatientFallDiagnoseZertifizierung.Item0;
		IsNonPrimaryCase = xmlCase.Diagnose?.Zertifizierung == OncoBoxLungePatientFallDiagnoseZertifizierung.Item1;

		IsDocumentationDone = xmlCase.Fallinformation?.Falldokumentation?.Trim() == "A";

		OriginalXmlData = xmlCase;
	}
}
