using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.UICCEvaluators;
using OncoBox2.Features.Brust._Shared.Services.Util;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Models;

/// <summary>
/// One case of a patient with the original xml data and what the evaluators found for it.
/// </summary>
public record CaseOverview : ICaseOverview
{
	public string Id { get; private set; } = "";
	public string PatientId { get; private set; } = "";

	/// <summary>
	/// The date the disease was diagnosed (Diagnosedatum).
	/// </summary>
	public DateTime? DateDiagnosis { get; private set; }

	/// <summary>
	/// The date the case counts for (the earlier diagnosis date for synchronous bilateral primaries).
	/// </summary>
	public DateTime? CaseDate => CaseDateUtil.GetCaseDate(this);

	public bool IsNotUsable { get; set; }

	public readonly List<CaseProblem> Problems = new();
	public readonly List<CaseTodoItem> TodoItems = new();

	public int TotalDeficits { get; set; } = 0;
	public int TotalWarnings { get; set; } = 0;

	/// <summary>
	/// Zertifizierung 0 = Zentrumsfall, Primärfall
	/// </summary>
	public bool IsPrimaryCase { get; private set; }
	/// <summary>
	/// Zertifizierung 1 = Zentrumsfall, kein Primärfall
	/// </summary>
	public bool IsNonPrimaryCase { get; private set; }
	/// <summary>
	/// If 'Falldokumentation' is A
	/// </summary>
	public bool IsDocumentationDone { get; private set; }

	public BrustCaseCategory CaseCategory { get; set; } = BrustCaseCategory.NONE;
	public BrustCaseEQClinicalCategory CaseEQClinicalCategoryAfter1Year { get; set; } = BrustCaseEQClinicalCategory.None;
	public BrustCaseEQClinicalCategory CaseEQClinicalCategoryAfter3Years { get; set; } = BrustCaseEQClinicalCategory.None;
	public BrustCaseEQClinicalCategory CaseEQClinicalCategoryAfter5Years { get; set; } = BrustCaseEQClinicalCategory.None;

	public UICCStadium UICCPraeth { get; set; } = UICCStadium.Unknown;
	public UICCStadium UICCPostop { get; set; } = UICCStadium.Unknown;

	public CaseBasicData BasicData { get; set; } = new();
	public CaseMatrixEQ MatrixEQ { get; set; } = new();

	// Shown by the patient list (UcPatientList).
	public string BirthYear => Patient.BirthYearXml;
	public string Gender => Patient.OriginalXmlData.Stammdaten?.Geschlecht ?? "";
	public string CaseDateFormattedStr => CaseDate.AsFormattedDate();

	public PatientOverview Patient { get; private set; }
	public OncoBoxBrustPatientFall OriginalXmlData { get; private set; }

	public CaseOverview(int auditYear, PatientOverview patient, OncoBoxBrustPatientFall xmlCase)
	{
		Patient = patient;
		PatientId = patient.PatientId;
		Id = xmlCase.Fallinformation.FallID.Trim();
		DateDiagnosis = xmlCase.Diagnose.Diagnosedatum.FromXmlDate();

		IsPrimaryCase = xmlCase.Diagnose.Zertifizierung == OncoBoxBrustPatientFallDiagnoseZertifizierung.Item0;
		IsNonPrimaryCase = xmlCase.Diagnose.Zertifizierung == OncoBoxBrustPatientFallDiagnoseZertifizierung.Item1;
		IsDocumentationDone = xmlCase.Fallinformation.Falldokumentation.Trim() == "A";

		OriginalXmlData = xmlCase;
	}
}
