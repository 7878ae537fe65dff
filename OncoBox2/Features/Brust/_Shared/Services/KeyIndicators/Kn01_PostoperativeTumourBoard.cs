/*
 * Computes the postoperative tumour board indicator. For each case index it records whether the
 * case is in the denominator, meaning its category is NO, ONV or ONN. It also records whether such
 * a case has at least one dated tumour board of type "postop". The flags go into the base class
 * arrays _caseInDenominator and _caseInNumerator, one slot per case index, so parallel calls for
 * different indices write to separate slots.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.KeyIndicators;

public class Kn01_PostoperativeTumourBoard : KeyIndicatorBase
{
	public override Guid? UniqueId
		=> Guid.Parse("C68FB0CC-083B-4729-9168-7EABB1695C48");

	/// <summary>
	/// A new dictionary keyed by language code is built on every read, as with the other
	/// description properties.
	/// </summary>
	public override Dictionary<string, string>? Name
		=> new()
		{
			{ "DE", "Postoperative Fallbesprechung" },
			{ "EN", "Postoperative tumour board" }
		};

	public override Dictionary<string, string>? TargetValueDescription
		=> new()
		{
			{ "DE", "≥ 95%" },
			{ "EN", "≥ 95%" }
		};

	public override Dictionary<string, string>? PlausabilityDescription
		=> new()
		{
			{ "DE", "---" },
			{ "EN", "---" }
		};

	public override bool DoesCalculations
		=> true;

	public override bool HasCustomNumerator
		=> false;

	public override Dictionary<string, string>? NumeratorDescription
		=> new()
		{
			{ "DE", "Primärfälle des Nenners, die in der postoperativen Tumorkonferenz vorgestellt wurden" },
			{ "EN", "Primary cases of the denominator presented in the postoperative tumour board" }
		};

	public override bool HasCustomDenominator
		=> false;

	public override bool HasDenominator
		=> true;

	public override Dictionary<string, string>? DenominatorDescription
		=> new()
		{
			{
				"DE", "Operierte Primärfälle (Primärfalldefinition siehe 1.2.0.a)"
			},
			{ "EN", "Surgical primary cases" }
		};

	/// <summary>
	/// A null PercentAchieved means the target is not reached. Otherwise 95 or more reaches it:
	/// 94.9 fails and 95 passes.
	/// </summary>
	public override bool IsTargetReached
	{
		get
		{
			if (PercentAchieved == null) return false;
			return PercentAchieved >= 95;
		}
	}

	public override bool IsUnplausible
		=> false;

	/// <summary>
	/// The numerator requires denominator membership, so a case with a postop board but some other
	/// category gets false in both arrays.
	/// </summary>
	public override void ProcessCase(int idx)
	{
		_caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
		_caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
	}

	private bool IsValidForNumerator(CaseOverview caseOverview) //
	{
		return caseOverview.OriginalXmlData.Tumorkonferenz.Any(IsValidTumorBoard);
	}

	private bool IsValidForDenominator(CaseOverview caseOverview) //
	{
		return caseOverview.CaseCategory is BrustCaseCategory.NO or BrustCaseCategory.ONV or BrustCaseCategory.ONN ||
		       caseOverview.CaseCategory is BrustCaseCategory.NO or BrustCaseCategory.ONV or BrustCaseCategory.ONN;
	}

	private bool IsValidTumorBoard(OncoBoxBrustPatientFallTumorkonferenz t)
	{
		// A board counts only if its date parses and its type is exactly "postop", compared
		// case-sensitively.
		return t.Tumorkonferenz_Datum.FromXmlDate() != null && t.Tumorkonferenz_Typ == "postop";
	}

	/// <summary>
	/// The indices passed to ProcessCase refer to this case list.
	/// </summary>
	public Kn01_PostoperativeTumourBoard(IReadOnlyList<CaseOverview> cases) : base(cases)
	{
	}
}
