using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators;

public class TumorLocationEvaluator : ICaseEvaluator
{
	/// <summary>
	/// Priority 15 places this evaluator before the UICC evaluators at 20, assuming higher runs
	/// later.
	/// </summary>
	public int Priority => 15;

	public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
	{
		caseOverview.IsKolon  = IsKolon(caseOverview, xmlCase);
		caseOverview.IsRektum = IsRektum(caseOverview, xmlCase);
	}

	/// <summary>
	/// For F cases (distant metastases only) the location comes from metastasis records, not the diagnosis code; any
	/// record marked "K" is enough.
	/// </summary>
	private static bool IsKolon(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
	{
		if (caseOverview.CaseCategory == DarmCaseCategory.F)
		{
			return xmlCase.Fernmetastase.Any(f => f.Fernmetastase_Lokalisation_Primaertumor == "K");
		}

		OncoBoxDarmPatientFallDiagnose diag     = xmlCase.Diagnose;
		// A diagnosis whose Version is neither "10" nor "11" is never counted as colon or rectum.
		if (!HasValidIcdVersion(diag)) return false;

		if (diag.Version == "10")
		{
			return diag.ICD_10 switch
			{
			       "C18.0" or "C18.1" or "C18.2" or "C18.3" or
			       "C18.4" or "C18.5" or "C18.6" or "C18.7" or
			       "C18.8" or "C18.9" => true,
			       _ => false
			};
		}
		else // Version 11
		{
			return diag.ICD_11 switch
			{
			       "XA6J68" or "XA3AL5" or "XA95L3" or
			       "2B90.2" or "2B90.3" or "2B90.Z" or
			       "XA1PY9" or "XA2G13" or "2B81" => true,
			       _ => false
			};
		}
	}

	/// <summary>
	/// Colon and rectum are decided independently, so an F case with both "K" and "R"
	/// metastasis records gets both flags.
	/// </summary>
	private static bool IsRektum(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
	{
		if (caseOverview.CaseCategory == DarmCaseCategory.F)
		{
			return xmlCase.Fernmetastase.Any(f => f.Fernmetastase_Lokalisation_Primaertumor == "R");
		}

		OncoBoxDarmPatientFallDiagnose diag     = xmlCase.Diagnose;
		if (!HasValidIcdVersion(diag)) return false;

		if (diag.Version == "10")
		{
			// Only the exact code "C20" matches, with no trimming, so padded values fail.
			return diag.ICD_10 == "C20";
		}
		else // Version 11
		{
			return diag.ICD_11 == "XA4KU2";
		}
	}

	private static bool HasValidIcdVersion(OncoBoxDarmPatientFallDiagnose diag) => diag.Version is "10" or "11";
}
