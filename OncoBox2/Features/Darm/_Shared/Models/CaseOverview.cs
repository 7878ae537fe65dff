using System;
using System.Collections.Generic;
using System.Linq;
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.UICCEvaluators;
using OncoBox2.Features.Darm._Shared.Services.Util;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Models;

/// <summary>
/// Represents a single case entry for a patient. (Also contains the original xml data)
/// Extend it with basic statistical informations
/// </summary>
public record CaseOverview : ICaseOverview
{
	public string Id { get; private set; } = "";
	public string PatientId { get; private set; } = "";

	/// <summary>
	/// see: <see cref="DateDiagnosis"/>
	/// </summary>
	public string DateDiagnosisXml { get; private set; } = "";

	/// <summary>
	/// The date the disease was diagnosed.
	/// Without this value the disease cannot be assigned to an audit year.
	/// </summary>
	public DateTime? DateDiagnosis { get; private set; }

	/// <summary>
	/// Only care/central cases are valid for stats.
	/// </summary>
	public bool IsNotRelevant { get; set; }

	/// <summary>
	/// If is <see cref="IsNotRelevant"/> then there is a reason (i.E. "Kein Zentrumsfall" )
	/// </summary>
	public string ReasonNotRelevant { get; set; } = "";

	/// <summary>
	/// Is set when the record is virtual broken (empty), or everything is missing etc pp
	/// <br/>
	/// Always false if <see cref="IsNotRelevant"/> is true
	/// </summary>
	public bool IsNotUsable
	{
		get => _isNotUsable;
		// The clamp applies only when this setter runs. Setting IsNotRelevant to true afterwards
		// leaves an earlier stored true unchanged, so IsNotRelevant must be assigned first.
		set => this._isNotUsable = this.IsNotRelevant == true ? false : value;
	}
	private bool _isNotUsable;


	/// <summary>
	/// if the case is not usable or not relevant
	/// than the Case cannot be used for statistics or sc.
	/// </summary>
	public bool IsUsableAndRelevant => !IsNotUsable && !IsNotRelevant;

	/// <summary>
	/// List of problems
	/// </summary>
	public readonly List<CaseProblem> Problems = new();

	/// <summary>
	/// List of todos
	/// </summary>
	public readonly List<CaseTodoItem> TodoItems = new();

	/// <summary>
	/// Total deficits (missing values) for this Case
	/// </summary>
	public int TotalDeficits { get; set; } = 0;

	/// <summary>
	/// Total warnings for this Case
	/// </summary>
	public int TotalWarnings { get; set; } = 0;

	/// <summary>
	/// Certification = 0
	/// </summary>
	public bool IsPrimaryCase { get; private set; } = false;
	/// <summary>
	/// Certification = 1
	/// </summary>
	public bool IsNonPrimaryCase { get; private set; } = false;

	/// <summary>
	/// 'Tumorprimärlokalisation' = 0
	/// </summary>
	public bool IsTumorPrimary { get; private set; } = false;
	/// <summary>
	/// 'Lymphknotenmanifestation' = 1
	/// </summary>
	public bool IsTumorLymphNodes { get; private set; } = false;
	/// <summary>
	/// 'Fernmetastasen' = 2
	/// </summary>
	public bool IsTumorMetastasis { get; private set; } = false;

	/// <summary>
	/// Tumor was in 'Kolon'
	/// </summary>
	public bool IsKolon { get; set; } = false;
	/// <summary>
	/// Tumor was in 'Rektum'
	/// </summary>
	public bool IsRektum { get; set; } = false;


	/// <summary>
	/// If 'Falldokumentation' is A
	/// </summary>
	public bool IsDocumentationDone { get; private set; } = false;

	public DarmCaseCategory CaseCategory { get; set; } = DarmCaseCategory.Unknown;
	public DarmCaseEQCategory CaseEQCategory { get; set; } = DarmCaseEQCategory.Unknown;
	public DarmCaseEQClinicalCategory CaseEQClinicalCategoryAfter1Year { get; set; } = DarmCaseEQClinicalCategory.Unknown;
	public DarmCaseEQClinicalCategory CaseEQClinicalCategoryAfter3Years { get; set; } = DarmCaseEQClinicalCategory.Unknown;
	public DarmCaseEQClinicalCategory CaseEQClinicalCategoryAfter5Years { get; set; } = DarmCaseEQClinicalCategory.Unknown;

	/// <summary>
	/// UICC stadium praeth
	/// </summary>
	public UICCStadium UICCPraeth { get; set; } = UICCStadium.Unknown;
	/// <summary>
	/// UICC stadium postop
	/// </summary>
	public UICCStadium UICCPostop { get; set; } = UICCStadium.Unknown;

	public CaseBasicData BasicData { get; set; } = new();
	public CaseMatrixEQ MatrixEQ { get; set; } = new();
	public List<CaseMatrixEQClinical> MatrixEQClinical { get; set; } = new();

	public CaseData CompleteData { get; set; } = new();

	/// <summary>
	/// These read CompleteData, which the constructor leaves at its default, so they stay empty
	/// until CompleteData is assigned.
	/// </summary>
	public string BirthYear => CompleteData.D10_Geburtsjahr;
	public string Gender => CompleteData.D11_Geschlecht;
	public string CenterCasePrimaryCase => CompleteData.D15_Zentrumsfall_Primaerfall;
	public string CaseDateFormattedStr => CompleteData.CaseDate.AsFormattedDate();
	public DateTime? CaseDate => CompleteData.CaseDate;
	public string CaseCategoryName => CompleteData.D20_Fallkategorie;


	public string CaseEQCategoryName
	{
		get
		{
			// The enum member name is the lookup key, so renaming a category member changes the
			// translated text.
			return Translator.TranslateValue(CaseEQCategory.ToString(), new DarmCaseEQCategory_values());
		}
	}
	public string CaseEQCategoryClinicalAfter1YearName
	{
		get
		{
			return Translator.TranslateValue(CaseEQClinicalCategoryAfter1Year.ToString(), new DarmCaseEQCategoryClinical_values());
		}
	}
	public string CaseEQCategoryClinicalAfter3YearsName
	{
		get
		{
			return Translator.TranslateValue(CaseEQClinicalCategoryAfter3Years.ToString(), new DarmCaseEQCategoryClinical_values());
		}
	}
	public string CaseEQCategoryClinicalAfter5YearsName
	{
		get
		{
			return Translator.TranslateValue(CaseEQClinicalCategoryAfter5Years.ToString(), new DarmCaseEQCategoryClinical_values());
		}
	}

	public PatientOverview Patient { get; private set; }
	public OncoBoxDarmPatientFall OriginalXmlData { get; private set; }



	public CaseOverview(int auditYear, PatientOverview patient, OncoBoxDarmPatientFall xmlCase)
	{
		this.Patient = patient;
		this.PatientId = patient.PatientId;
		this.Id = xmlCase.Fallinformation.FallID.Trim();
		// A missing diagnosis date is kept as an empty string, so DateDiagnosisXml is never null.
		this.DateDiagnosisXml = xmlCase.Diagnose.Diagnosedatum ?? "";
		//This parse an xml {year}-{month}-{day} format.
		this.DateDiagnosis = this.DateDiagnosisXml.FromXmlDate();

		// Item2 is 'Kein Zentrumsfall'. Such a case also gets neither IsPrimaryCase nor
		// IsNonPrimaryCase, so at most one of the three certification states holds.
		this.IsNotRelevant = xmlCase.Diagnose.Zertifizierung == OncoBoxDarmPatientFallDiagnoseZertifizierung.Item2;
		this.ReasonNotRelevant = this.IsNotRelevant ? "Kein Zentrumsfall" : string.Empty;

		// Order matters here. IsNotRelevant must already be set for the setter clamp, and
		// IsCaseNotUsable reads DateDiagnosis, so the date has to be parsed above.
		this.IsNotUsable = this.IsNotRelevant ? false : IsCaseNotUsable(xmlCase);

		// Both counters start at zero for every new case.
		this.TotalDeficits = 0;
		this.TotalWarnings = 0;

		//0 = Zentrumsfall-Primärfall, 1 = Zentrumsfall 2 = Kein Zentrumsfall
		this.IsPrimaryCase = xmlCase.Diagnose.Zertifizierung == OncoBoxDarmPatientFallDiagnoseZertifizierung.Item0;
		this.IsNonPrimaryCase = xmlCase.Diagnose.Zertifizierung == OncoBoxDarmPatientFallDiagnoseZertifizierung.Item1;

		//0 = Tumorprimärlokalisation, 1 = Lymphknotenmanifestation, 2 = Fernmetastasen
		this.IsTumorPrimary = xmlCase.Diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.Item0);
		this.IsTumorLymphNodes = xmlCase.Diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.Item1);
		this.IsTumorMetastasis = xmlCase.Diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.Item2);

		// Only an exact upper-case "A" counts after trimming, so "a" leaves the documentation
		// marked as not done.
		this.IsDocumentationDone = xmlCase.Fallinformation.Falldokumentation.Trim() == "A";

		this.OriginalXmlData = xmlCase;
	}


	/// <summary>
	/// Cannot be used for statistics
	/// </summary>
	private bool IsCaseNotUsable(OncoBoxDarmPatientFall xmlCase)
	{
		// An empty, missing or non-numeric age makes the case unusable. Zero is accepted and only
		// negative ages are rejected.
		if (!int.TryParse(xmlCase.Diagnose.Alter, out int diagnosisAge)) return true;
		if (diagnosisAge < 0) return true;
		//Tumorlocalisation should be set
		if (xmlCase.Diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.Item0))
		{
			//Diagnosedatum
			if (this.DateDiagnosis == null) return true;
		}
		// A metastasis manifestation needs at least one Fernmetastase entry with a non-blank
		// location and a parseable diagnosis date. An empty list makes the case unusable.
		if (xmlCase.Diagnose.Tumormanifestation.Any(x => x == tumormanifestation_mehrfachtypWert.Item2))
		{
			//Fernmetastasen
			if (!xmlCase.Fernmetastase.Any(x =>
				!String.IsNullOrEmpty(x.Fernmetastase_Lokalisation?.Trim()) &&
				x.Fernmetastase_Diagnosedatum.FromXmlDate() != null
			)) return true;
		}

		// Only age, diagnosis date and metastasis data are checked. Everything else leaves the
		// case usable.
		return false;
	}

}
