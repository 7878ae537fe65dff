/*
 * Flags cases for the bronchial stump or anastomotic insufficiency indicator. The denominator is
 * decided by case category alone, either the primary-case group or category F. The numerator is
 * tested only for denominator cases and needs one operation that records a specific complication
 * type together with complication timing "P". Target and plausibility use the same thresholds as
 * Kn14 for the indicator and each of its three sub-indicators: a PercentAchieved of at most 5
 * reaches the target, and at most 0.01 is unplausible.
 */
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

public class Kn15_PostoperativeBronchialStump : KeyExpertiseIndicator
{
	private const int TargetValue = 5;

	/// <summary>
	/// A mantissa of 1 with a scale of 2 gives 0.01.
	/// </summary>
	private static readonly decimal TargetPlausability = new decimal(1, 0, 0, isNegative: false, 2);

	private readonly GenericSubIndicator[] _subIndicators;

	public override Guid? UniqueId => Guid.Parse("{4334A6A2-FFCE-4257-B6D2-22F4A70188F5}");

	public override Dictionary<string, string> Name => new Dictionary<string, string>
	{
		{ "DE", "Postoperative Bronchusstumpf-/Anastomoseninsuffizienz" },
		{ "EN", "Post-operative bronchial stump/anastomotic insufficiency" }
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
		{ "DE", "Primärfälle des Nenners mit postoperativen Bronchusstumpf-/ Anastomoseninsuff." },
		{ "EN", "Primary cases of the denominator with post-operative bronchial stump/anastomotic insufficiency" }
	};

	public override bool HasCustomDenominator => false;

	public override bool HasDenominator => true;

	public override Dictionary<string, string> DenominatorDescription => new Dictionary<string, string>
	{
		{ "DE", "Operative Primärfälle (= Kennzahl 11a)" },
		{ "EN", "Surgical primary cases (= indicator 11a)" }
	};

	/// <summary>
	/// A missing PercentAchieved counts as a missed target, not a pass.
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
	/// The comparison is &lt;=, so a value of exactly 0 or 0.01 is flagged.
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

	public Kn15_PostoperativeBronchialStump(IReadOnlyList<CaseOverview> cases)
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
		// The numerator is evaluated only when the denominator test has passed.
		_caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
		_caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
	}

	private bool IsValidForNumerator(CaseOverview caseOverview)
	{
		// Unlike the other indicators here, this check reads neither the operation date nor the
		// OPS code. A single operation must have Item14Pneumonektomie among its complication types
		// and also timing exactly "P"; the two conditions on different operations do not count.
		return caseOverview.OriginalXmlData.Operation.Any((OncoBoxLungePatientFallOperation op) => op.OP_Komplikationen_Art.Contains(op_komplikationen_art_mehrfachtypWert.Item14Pneumonektomie) && op.OP_Komplikationen_Zeitpunkt == "P");
	}

	private bool IsValidForDenominator(CaseOverview caseOverview)
	{
		// No operation data is consulted for the denominator. Category F joins the primary-case
		// group.
		if (!caseOverview.CaseCategory.In(LungeCaseCategory.Primaerfaelle))
		{
			return caseOverview.CaseCategory == LungeCaseCategory.F;
		}
		return true;
	}
}
