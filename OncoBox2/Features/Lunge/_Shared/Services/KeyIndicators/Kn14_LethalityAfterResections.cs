/*
 * Flags cases for the 30-day lethality indicator. The denominator is every case in the
 * primary-case group or category F. The numerator is the cases whose death date falls within 30
 * days of their earliest dated operation with a matching OPS code. ProcessCase evaluates the
 * denominator first and tests lethality only for cases already in it. Target and plausibility are
 * judged on PercentAchieved in the same way for the indicator and each of its three
 * sub-indicators: at most 5 reaches the target, and at most 0.01 is flagged as unplausible.
 */
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

public class Kn14_LethalityAfterResections : KeyExpertiseIndicator
{
	private const int TargetValue = 5;

	/// <summary>
	/// The decimal constructor (lo, mid, hi, sign, scale) with a mantissa of 1 and a scale of 2
	/// gives 1 × 10^-2, which is 0.01.
	/// </summary>
	private static readonly decimal TargetPlausability = new decimal(1, 0, 0, isNegative: false, 2);

	private readonly GenericSubIndicator[] _subIndicators;

	public override Guid? UniqueId => Guid.Parse("{91E08749-FB43-47FF-9BB7-B4593EFD7899}");

	public override Dictionary<string, string> Name => new Dictionary<string, string>
	{
		{ "DE", "30d-Letalität nach Resektionen" },
		{ "EN", "30d lethality after resections" }
	};

	public override Dictionary<string, string> TargetValueDescription => new Dictionary<string, string>
	{
		{ "DE", "≤ 5%" },
		{ "EN", "≤ 5%" }
	};

	public override Dictionary<string, string> PlausabilityDescription => new Dictionary<string, string>
	{
		{ "DE", "< 0,01%" },
		{ "EN", "< 0,01%" }
	};

	public override bool DoesCalculations => true;

	public override bool HasCustomNumerator => false;

	public override Dictionary<string, string> NumeratorDescription => new Dictionary<string, string>
	{
		{ "DE", "Primärfälle des Nenners, die postoperativ innerhalb von 30d verstorben sind" },
		{ "EN", "Primary cases of the denominator who died post-operative within 30d" }
	};

	public override bool HasCustomDenominator => false;

	public override bool HasDenominator => true;

	public override Dictionary<string, string> DenominatorDescription => new Dictionary<string, string>
	{
		{ "DE", "Operative Primärfälle (= Kennzahl 11a)" },
		{ "EN", "Surgical primary cases (= indicator 11a)" }
	};

	/// <summary>
	/// A value of exactly 5 reaches the target and 5.01 does not. With no PercentAchieved, the
	/// target counts as missed.
	/// </summary>
	public override bool IsTargetReached
	{
		get
		{
			if (base.PercentAchieved.HasValue)
			{
				return base.PercentAchieved.Value <= new decimal(5);
			}
			return false;
		}
	}

	public override bool IsChildTargetReached(KeySubindicatorBase child)
	{
		if (child.PercentAchieved.HasValue)
		{
			return child.PercentAchieved.Value <= new decimal(5);
		}
		return false;
	}

	/// <summary>
	/// The comparison is &lt;=, so 0 and 0.01 are flagged while 0.02 is not. A missing value is not
	/// flagged.
	/// </summary>
	public override bool IsUnplausible
	{
		get
		{
			if (base.PercentAchieved.HasValue)
			{
				return base.PercentAchieved.Value <= TargetPlausability;
			}
			return false;
		}
	}

	public override bool IsChildValueUnplausible(KeySubindicatorBase child)
	{
		if (child.PercentAchieved.HasValue)
		{
			return child.PercentAchieved.Value <= TargetPlausability;
		}
		return false;
	}

	public override IReadOnlyList<KeySubindicatorBase> SubIndicators => _subIndicators;

	public Kn14_LethalityAfterResections(IReadOnlyList<CaseOverview> cases)
		: base(cases)
	{
		_subIndicators = new GenericSubIndicator[3];
		for (int i = 1; i <= 3; i++)
		{
			_subIndicators[i - 1] = new GenericSubIndicator(this, true, true, new Dictionary<string, string>
			{
				{ "DE", $"Thoraxchirurgie {i}" },
				{ "EN", $"Thoracic surgery {i}" }
			});
		}
	}

	public override void ProcessCase(int idx)
	{
		_caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
		_caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
	}

	private bool IsValidForNumerator(CaseOverview caseOverview)
	{
		// OrderBy sorts the operations by ascending date, so after filtering the first match is
		// the earliest valid resection. Later resections are never compared with the death date.
		OncoBoxLungePatientFallOperation oncoBoxLungePatientFallOperation = (from o in caseOverview.OriginalXmlData.Operation.OrderBy((OncoBoxLungePatientFallOperation o) => o.OP_Datum.FromXmlDate())
			where IsValidOperation(o)
			select o).FirstOrDefault();
		if (oncoBoxLungePatientFallOperation == null)
		{
			return false;
		}
		DateTime? dateTime = oncoBoxLungePatientFallOperation.OP_Datum.FromXmlDate();
		if (!dateTime.HasValue)
		{
			return false;
		}
		// A patient with no recorded death date can never be in the numerator.
		DateTime? deathDate = caseOverview.Patient.DeathDate;
		if (!deathDate.HasValue)
		{
			return false;
		}
		// Both dates are cut to midnight, so the time of day is ignored. An operation on 1 March
		// and a death on 31 March are 30 days apart and count; a death on 1 April gives 31 days
		// and does not.
		if (oncoBoxLungePatientFallOperation.OP_Datum.FromXmlDate().HasValue && (deathDate.Value.Date - dateTime.Value.Date).TotalDays <= 30.0)
		{
			return true;
		}
		return false;
	}

	private bool IsValidForDenominator(CaseOverview caseOverview)
	{
		if (!caseOverview.CaseCategory.In(LungeCaseCategory.Primaerfaelle))
		{
			return caseOverview.CaseCategory == LungeCaseCategory.F;
		}
		return true;
	}

	/// <summary>
	/// Unlike the Kn13 check, this one does not read the VATS_RATS flag. Any dated operation with
	/// one of the five codes qualifies.
	/// </summary>
	private bool IsValidOperation(OncoBoxLungePatientFallOperation operation)
	{
		if (operation == null)
		{
			return false;
		}
		if (!operation.OP_Datum.FromXmlDate().HasValue)
		{
			return false;
		}
		string OPSCodes = "5-323 | 5-324 | 5-325 | 5-327 | 5-328";
		return OpsValueChecker.ValidOperationGroup(operation, OPSCodes, (OncoBoxLungePatientFallOperation x) => x.OPS);
	}
}
