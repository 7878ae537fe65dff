/*
 * Key indicators for colorectal cancer cases, each a KeyIndicatorBase subclass built over the same
 * read-only case list. Each class supplies German and English texts, flags that describe its
 * calculation, and a ProcessCase(idx) that sets the case's slot in _caseInDenominator and then in
 * _caseInNumerator. A case can enter the numerator only after it has entered the denominator. The
 * target check and the plausibility check read PercentAchieved or Numerator, which the base class
 * provides. One indicator leaves ProcessCase empty and reports DoesCalculations as false. Two
 * indicators have no denominator and judge their target on a plain count.
 */
using OncoBox2.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;
using System.Dynamic;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

/// <summary>
/// Counts primary cases that have a histology record with MMR protein staining, out of all primary
/// cases.
/// </summary>
public class Kn09_ImmunohistochemicalMmrProteinAnalysis(IReadOnlyList<CaseOverview> cases) : KeyIndicatorBase(cases)
{
	/// <summary>
	/// The GUID is parsed again on every read, but it always yields the same value, so it can serve
	/// as a stable key for this indicator.
	/// </summary>
	public override Guid? UniqueId => Guid.Parse("F567B807-B220-4EC2-AA92-16AB563B49ED");
	/// <summary>
	/// Each read creates a new dictionary keyed by the language codes "DE" and "EN", so callers may
	/// change the result without affecting this instance.
	/// </summary>
	public override Dictionary<string, string> Name => new() {
		{"DE", "Immunhistochemische Bestimmung der MMR-Proteine"},
		{"EN", "Immunohistochemical Determination of MMR Proteins"}
	};
	public override Dictionary<string, string> TargetValueDescription => new() {
		{"DE", "---"},
		{"EN", "---"}
	};
	public override Dictionary<string, string> PlausabilityDescription => new() {
		{"DE", "< 90%"},
		{"EN", "< 90%"}
	};
	public override bool DoesCalculations => true;
	public override bool HasCustomNumerator => false;
	public override Dictionary<string, string> NumeratorDescription => new() {
		{"DE", "Primärfälle des Nenners mit Immunhistochemie auf MLH1, MSH2, MSH6 und PMS2"},
		{"EN", "Primary cases in the denominator with immunohistochemical staining for MLH1, MSH2, MSH6, and PMS2"}
	};
	public override bool HasCustomDenominator => false;
	public override bool HasDenominator => true;
	public override Dictionary<string, string> DenominatorDescription => new() {
		{"DE", "Primärfälle gesamt"},
		{"EN", "Total primary cases"}
	};
	/// <summary>
	/// No target value is given ("---"), so the target always counts as reached.
	/// </summary>
	public override bool IsTargetReached => true;
	/// <summary>
	/// A case set is flagged only when a percentage exists. For example, 85 is flagged and 90 is
	/// not, and no flag is raised while PercentAchieved is null.
	/// </summary>
	public override bool IsUnplausible => PercentAchieved.HasValue && PercentAchieved < 90;

	public override void ProcessCase(int idx)
	{
		// The denominator is decided first because the numerator test below depends on it. A
		// non-primary case with MMR staining recorded therefore never counts.
		_caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
		_caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
	}

	bool IsValidForNumerator(CaseOverview caseOverview)
	{
		// One histology record marked "J" is enough. An empty Histologie list gives false.
		return caseOverview.OriginalXmlData.Histologie.Any(h => h.Bestimmung_MMR_Proteine == "J");
	}

	bool IsValidForDenominator(CaseOverview caseOverview)
	{
		return IsPrimaryCaseInBasisdatenK30(caseOverview);
	}

	/// <summary>
	/// A colon case counts only through a primary row. A rectum case counts through a primary row
	/// or a regrowth-WW row. A colon case on a regrowth-WW row does not count.
	/// </summary>
	static bool IsPrimaryCaseInBasisdatenK30(CaseOverview caseOverview)
	{
		var basicData = caseOverview.BasicData;
		bool dokumentationart_IsPrimaryCase = basicData.IsRow_Primary && caseOverview.IsKolon;
		bool dokumentationart_IsRowPrimary = basicData.IsRow_Primary && caseOverview.IsRektum;
		bool dokumentationart_IsRowRegrowth = basicData.IsRow_RegrowthWW && caseOverview.IsRektum;
		return
			dokumentationart_IsPrimaryCase ||
			dokumentationart_IsRowPrimary ||
			dokumentationart_IsRowRegrowth;
	}
}

/// <summary>
/// Counts metastatic cases whose histology has MMR, BRAF, KRAS and NRAS results, limited to each
/// patient's case with the earliest metastasis diagnosis.
/// </summary>
public class Kn10_RasBrafDetermination(IReadOnlyList<CaseOverview> cases) : KeyIndicatorBase(cases)
{
	public override Guid? UniqueId => Guid.Parse("F945354A-587C-48B2-B977-1734E968C761");
	public override Dictionary<string, string> Name => new() {
		{"DE", "RAS- und BRAF-Bestimmung zu Beginn Erstlinientherapie bei metastasiertem KRK"},
		{"EN", "RAS and BRAF Determination at Start of First-Line Therapy in Metastatic CRC"}
	};
	public override Dictionary<string, string> TargetValueDescription => new() {
		{"DE", "---"},
		{"EN", "---"}
	};
	public override Dictionary<string, string> PlausabilityDescription => new() {
		{"DE", "< 80%"},
		{"EN", "< 80%"}
	};
	public override bool DoesCalculations => true;
	public override bool HasCustomNumerator => false;
	public override Dictionary<string, string> NumeratorDescription => new() {
		{"DE", "Pat. des Nenners mit IHC der MMR-Proteine und Bestimmung RAS- (= KRAS u. NRAS-Mutationen) sowie BRAF-Mutation"},
		{"EN", "RAS and BRAF determination for metastasized colorecatal carcinoma"}
	};
	public override bool HasCustomDenominator => false;
	public override bool HasDenominator => true;
	public override Dictionary<string, string> DenominatorDescription => new() {
		{"DE", "Primärfälle mit metastasiertem KRK und Zentrumspat. mit Diagnose einer ersten Metastasierung"},
		{"EN", "Primary cases of metastatic colorectal cancer and patients referred to the centre with a diagnosis of first-line metastasis"}
	};
	public override bool IsTargetReached => true;
	/// <summary>
	/// Same rule as the MMR indicator, but the threshold is 80: a case set at 79 is flagged and one
	/// at 80 is not.
	/// </summary>
	public override bool IsUnplausible => PercentAchieved.HasValue && PercentAchieved < 80;

    public override void ProcessCase(int idx)
    {
		_caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
		// Checking the denominator first also skips the histology scan for excluded cases.
		_caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    bool IsValidForNumerator(CaseOverview caseOverview)
	{
        // All three tests must hold on the same histology record. MMR staining on one record and
        // RAS results on another do not qualify the case.
        return caseOverview.OriginalXmlData.Histologie.Any(HasRequiredMmrBrafAndRasResults);
    }

    private static bool HasRequiredMmrBrafAndRasResults(OncoBoxDarmPatientFallHistologie histologie)
    {
        return
            HasMmrProteinDetermination(histologie) &&
            HasBrafDetermination(histologie) &&
            HasKrasAndNrasDetermination(histologie);
    }

    private static bool HasMmrProteinDetermination(OncoBoxDarmPatientFallHistologie histologie)
    {
        return histologie.Bestimmung_MMR_Proteine == "J";
    }

    private static bool HasBrafDetermination(OncoBoxDarmPatientFallHistologie histologie)
    {
        // Only the codes "W" and "M" count as a determination. Any other value, including null,
        // fails.
        return histologie.BRAF is "W" or "M";
    }

    private static bool HasKrasAndNrasDetermination(OncoBoxDarmPatientFallHistologie histologie)
    {
        // KRAS and NRAS must both carry "W" or "M". A result for only one of them is not enough.
        return (histologie.KRAS is "W" or "M") && (histologie.NRAS is "W" or "M");
    }
    /// <summary>
    /// This category list is broader than the one the MRI indicator uses: it also admits F and RWW.
    /// </summary>
    private static bool IsIncludedCaseCategory(CaseOverview caseOverview)
    {
        return caseOverview.CaseCategory switch
        {
            DarmCaseCategory.NO or DarmCaseCategory.ONV or DarmCaseCategory.R or
            DarmCaseCategory.ONN or DarmCaseCategory.E or
            DarmCaseCategory.WW or DarmCaseCategory.F or DarmCaseCategory.RWW
                => true,
            _ => false
        };
    }

    bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // The cheap category test runs first, so the patient-wide metastasis scan runs only for
        // cases in an included category.
        return IsIncludedCaseCategory(caseOverview) && IsCaseWithFirstMetastasisDiagnosis(caseOverview);
    }

    /// <summary>
    /// For each case of the same patient, takes the earliest metastasis date that can be parsed. It
    /// then picks the case whose date is earliest and compares it with the given case using ==.
    /// Cases with no parseable date drop out. If no case has one, the result is null and the check
    /// fails. On equal dates the stable OrderBy keeps the case that comes first in Patient.Cases.
    /// For example, if case A's earliest date is before case B's, only A enters the denominator.
    /// </summary>
    static bool IsCaseWithFirstMetastasisDiagnosis(CaseOverview caseOverview)
    {
        return caseOverview.Patient.Cases
            .Select(c => new { Case = c, FirstMetastasisDiagnosis = c.OriginalXmlData.Fernmetastase.Select(m => m.Fernmetastase_Diagnosedatum.FromXmlDate()).Where(date => date.HasValue).OrderBy(date => date.Value).FirstOrDefault() })
            .Where(x => x.FirstMetastasisDiagnosis.HasValue)
            .OrderBy(x => x.FirstMetastasisDiagnosis.Value)
            .Select(x => x.Case)
            .FirstOrDefault() == caseOverview;
    }
}

/// <summary>
/// Complication rate for therapeutic colonoscopies. Numerator and denominator are both marked as
/// custom, and no case data is processed here.
/// </summary>
public class Kn11_TherapeuticColoscopyComplicationRate(IReadOnlyList<CaseOverview> cases) : KeyIndicatorBase(cases)
{
	public override Guid? UniqueId => Guid.Parse("C2CCA960-D755-4F4F-9D42-440E28E931AC");
    public override Dictionary<string, string> Name => new() {
        {"DE", "Komplikationsrate therapeutische Koloskopien"},
        {"EN", "Complication Rate of Therapeutic Colonoscopies"}
    };
    public override Dictionary<string, string> TargetValueDescription => new() {
        {"DE", "≥ 50%"},
        {"EN", "≥ 50%"}
    };
    public override Dictionary<string, string> PlausabilityDescription => new() {
        {"DE", "---"},
        {"EN", "---"}
    };
    /// <summary>
    /// No calculation is done here. The numerator and denominator are flagged as custom, so their
    /// values do not come from ProcessCase.
    /// </summary>
    public override bool DoesCalculations => false;
    public override bool HasCustomNumerator => true;
    public override Dictionary<string, string> NumeratorDescription => new() {
        {"DE", "Koloskopien des Nenners mit Komplikationen (Blutung, die eine Re-Intervention (Rekoloskopie, Operation) oder eine Transfusion erforderlich macht u./o. Perforation)"},
        {"EN", "Colonoscopies of the denominator with complications (bleeding requiring repeat intervention (repeat colonoscopy, surgery) or transfusions and/or perforation)"}
    };
    public override bool HasCustomDenominator => true;
    public override bool HasDenominator => true;
    public override Dictionary<string, string> DenominatorDescription => new() {
        {"DE", "Therapeutische Koloskopien je koloskopierende Einheit (nicht nur Pat. DZ)"},
        {"EN", "Therapeutic colonoscopies per colonoscopy unit (not only Colorectal Cancer Centre patients)"}
    };
    /// <summary>
    /// The target is reached at 50 percent or more, for example 50 reaches it and 49.9 does not.
    /// With no percentage it is not reached.
    /// </summary>
    public override bool IsTargetReached => PercentAchieved.HasValue && PercentAchieved >= 50;
	public override bool IsUnplausible => false;

	/// <summary>
	/// Left empty, so neither case array is written for this indicator.
	/// </summary>
	public override void ProcessCase(int idx)
	{
	}
}

/// <summary>
/// Among rectum primary cases with pretherapeutic MRI imaging, counts those whose MRI report covers
/// all five required items.
/// </summary>
public class Kn12_CompletePretherapeuticMriReport(IReadOnlyList<CaseOverview> cases) : KeyIndicatorBase(cases)
{
	public override Guid? UniqueId => Guid.Parse("D4A7F038-A144-4399-9C91-DA5747222E5F");
	public override Dictionary<string, string> Name => new() {
		{"DE", "Vollständiger Befund des prätherapeutischen MRT"},
		{"EN", "Complete Findings of the Pretherapeutic MRI"}
	};
	public override Dictionary<string, string> TargetValueDescription => new() {
		{"DE", "---"},
		{"EN", "---"}
	};
	public override Dictionary<string, string> PlausabilityDescription => new() {
		{"DE", "< 90%"},
		{"EN", "< 90%"}
	};
	public override bool DoesCalculations => true;
	public override bool HasCustomNumerator => false;
	public override Dictionary<string, string> NumeratorDescription => new() {
		{"DE", "Pat. des Nenners mit MRT-Befund mit Angabe von\n1. Tumorgröße/Infiltration (cT-Kategorie)\n2. lokalen Lymphknoten (cN-Kategorie)\n3. Beteiligung Mesorektale Faszie (MRF)\n4. Auffälligkeit lateral pelvine Lymphknoten\n5. Infiltration extramuraler Gefäße (EMVI)"},
		{"EN", "Patient in the denominator with MRI findings, including\n1. Tumor size/infiltration (cT category)\n2. Local lymph nodes (cN category)\n3. Involvement of the mesorectal fascia (MRF)\n4. Abnormal findings in lateral pelvic lymph nodes\n5. Extramural vascular invasion (EMVI)"}
	};
	public override bool HasCustomDenominator => false;
	public override bool HasDenominator => true;
	public override Dictionary<string, string> DenominatorDescription => new() {
		{"DE", "Primärfälle mit Rektumkarzinom und prätherapeutischem MRT"},
		{"EN", "Primary cases with RK and pretherapeutical MRI"}
	};
	public override bool IsTargetReached => true;
	public override bool IsUnplausible => PercentAchieved.HasValue && PercentAchieved < 90;

	public override void ProcessCase(int idx)
	{
		_caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
		// The numerator is tested only for cases already in the denominator, so an incomplete MRI
		// report never counts outside that group.
		_caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
	}

	bool IsValidForNumerator(CaseOverview caseOverview)
	{
		var diagnose = caseOverview.OriginalXmlData.Diagnose;
		// All five fields must match. The mesorectal fascia field is compared with "MRT", while
		// the other four fields are compared with "J".
		return
			diagnose.MRT_c_T == "J" &&
			diagnose.MRT_c_N == "J" &&
			diagnose.MRT_Mesorektale_Faszie == "MRT" &&
			diagnose.MRT_lat_LK == "J" &&
			diagnose.EMVI_MRT == "J";
	}

	bool IsValidForDenominator(CaseOverview caseOverview)
	{
        // Four conditions must all hold: a pretherapeutic category, a rectum site, a
        // Rektum_Lokalisation of "2" or "3", and "MRT" as the pretherapeutic imaging. Any other
        // localisation value, including null, excludes the case.
        var diagnose = caseOverview.OriginalXmlData.Diagnose;
        return
            IsPretherapeuticPresentationCase(caseOverview) &&
	        IsRectumCase(caseOverview) &&
            diagnose.Rektum_Lokalisation is "2" or "3" &&
            diagnose.praeth_Bildgebung == "MRT";
    }

    /// <summary>
    /// Admits the same categories as the RAS/BRAF indicator except F and RWW.
    /// </summary>
    static bool IsPretherapeuticPresentationCase(CaseOverview caseOverview)
    {
        return caseOverview.CaseCategory switch
        {
            DarmCaseCategory.NO or DarmCaseCategory.ONV or DarmCaseCategory.R or
            DarmCaseCategory.ONN or DarmCaseCategory.E or
            DarmCaseCategory.WW
                => true,
            _ => false
        };
    }

    static bool IsRectumCase(CaseOverview caseOverview)
	{
		return caseOverview.IsRektum;
	}
}

/// <summary>
/// Counts operative colon primary cases and compares the count against a minimum of 30.
/// </summary>
public class Kn13_OperativePrimaryCasesColon(IReadOnlyList<CaseOverview> cases) : KeyIndicatorBase(cases)
{
	public override Guid? UniqueId => Guid.Parse("56BD9088-1F2C-4CC0-8B60-67CEFDA400A8");
    public override Dictionary<string, string> Name => new Dictionary<string, string>()
    {
        {"DE", "Operative Primärfälle Kolon"},
        {"EN", "Operative Primary Cases Colon"}
    };
    public override Dictionary<string, string> TargetValueDescription => new Dictionary<string, string>()
    {
        {"DE", "≥ 30"},
        {"EN", "≥ 30"}
    };
    public override Dictionary<string, string> PlausabilityDescription => new Dictionary<string, string>()
    {
        {"DE", "---"},
        {"EN", "---"}
    };
    public override bool DoesCalculations => true;
    public override bool HasCustomNumerator => false;
    public override Dictionary<string, string> NumeratorDescription => new Dictionary<string, string>()
    {
        {"DE", "Operative Primärfälle Kolon"},
        {"EN", "Surgical primary cases in the colon"}
    };
    public override bool HasCustomDenominator => false;
    /// <summary>
    /// There is no denominator, so the result is judged on the numerator count alone.
    /// </summary>
    public override bool HasDenominator => false;
    public override Dictionary<string, string> DenominatorDescription => new Dictionary<string, string>()
    {
        {"DE", "---"},
        {"EN", "---"}
    };
    /// <summary>
    /// The target is met at a count of 30 or more. While Numerator is null it is not met.
    /// </summary>
    public override bool IsTargetReached => Numerator.HasValue && Numerator.Value >= 30;
	public override bool IsUnplausible => false;

	public override void ProcessCase(int idx)
	{
		// IsValidForDenominator always returns true, so each case's numerator flag reduces to
		// IsValidForNumerator.
		_caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
		_caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
	}

	bool IsValidForNumerator(CaseOverview caseOverview)
	{
		CaseBasicData basicData = caseOverview.BasicData;
		// A colon primary-row case counts if it is marked for resection, for emergency, or both.
		// Because the two results are OR-ed, a case marked for both still counts once.
		bool resektion = caseOverview.IsKolon && basicData.IsRow_Primary && basicData.IsResectionColumn;
		bool notfaelle = caseOverview.IsKolon && basicData.IsRow_Primary && basicData.IsEmergencyColumn;
		return resektion || notfaelle;
	}

	bool IsValidForDenominator(CaseOverview caseOverview)
	{
		return true;
	}
}

/// <summary>
/// Counts operative rectum primary cases, including TVE, against a minimum of 20.
/// </summary>
public class Kn14_OperativePrimaryCasesRectum(IReadOnlyList<CaseOverview> cases) : KeyIndicatorBase(cases)
{
	public override Guid? UniqueId => Guid.Parse("9A3C8E18-1EC8-4290-9143-564124EE6222");
    public override Dictionary<string, string> Name => new Dictionary<string, string>()
    {
        {"DE", "Operative Primärfälle Rektum"},
        {"EN", "Operative Primary Cases Rectum"}
    };
    public override Dictionary<string, string> TargetValueDescription => new Dictionary<string, string>()
    {
        {"DE", "≥ 20"},
        {"EN", "≥ 20"}
    };
    public override Dictionary<string, string> PlausabilityDescription => new Dictionary<string, string>()
    {
        {"DE", "---"},
        {"EN", "---"}
    };
    public override bool DoesCalculations => true;
    public override bool HasCustomNumerator => false;
    public override Dictionary<string, string> NumeratorDescription => new Dictionary<string, string>()
    {
	    {"DE", "Operative Primärfälle Rektum (inkl. TVE)"},
	    {"EN", "Surgical primary cases in the rectum (including transanal wall resection)"}
    };
    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => false;
    public override Dictionary<string, string> DenominatorDescription => new Dictionary<string, string>()
    {
        {"DE", "---"},
        {"EN", "---"}
    };
    /// <summary>
    /// The target is met at a count of 20 or more, for example 19 misses it. While Numerator is
    /// null it is not met.
    /// </summary>
    public override bool IsTargetReached => Numerator.HasValue && Numerator.Value >= 20;
	public override bool IsUnplausible => false;

	public override void ProcessCase(int idx)
	{
		_caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
		// Every case enters the denominator, so only the numerator test below filters cases.
		_caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
	}

	bool IsValidForNumerator(CaseOverview caseOverview)
	{
		CaseBasicData basicData = caseOverview.BasicData;
		// Primary-row rectum cases count through the resection, TVE or emergency column.
		// Regrowth-WW rectum cases count only through the resection column. A case that meets
		// several of these routes is counted once.
		bool resektion = caseOverview.IsRektum && basicData.IsRow_Primary && basicData.IsResectionColumn;
		bool tve = caseOverview.IsRektum && basicData.IsRow_Primary && basicData.IsTveColumn;
		bool notfaelle = caseOverview.IsRektum && basicData.IsRow_Primary && basicData.IsEmergencyColumn;
		bool resektionRezidiv = caseOverview.IsRektum && basicData.IsRow_RegrowthWW && basicData.IsResectionColumn;
		return resektion || tve || notfaelle || resektionRezidiv;
	}

	bool IsValidForDenominator(CaseOverview caseOverview)
	{
		return true;
	}
}
