/*
 * Flags, for each case, whether it belongs to the denominator and the numerator of a ratio
 * indicator over lung-surgery cases, and attaches three thoracic-surgery sub-indicators.
 * ProcessCase first decides denominator membership from the case category and the OPS codes of
 * dated operations. It then tests the numerator only for cases already in the denominator, so
 * numerator flags always stay within the denominator. Both tests go through ValidOperationGroup,
 * which drops operations with no date before OpsValueChecker matches the codes. No target is
 * enforced, and only values below 50 percent are flagged as unplausible.
 */
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

public class Kn12_RatioOfBroncho : KeyExpertiseIndicator
{
	private const int PlausabilityTarget = 50;

	private readonly GenericSubIndicator[] _subIndicators;

	public override Guid? UniqueId => Guid.Parse("{5F178B7F-E7CA-4CB4-A3E1-EFFB3ED2CA45}");

	public override Dictionary<string, string> Name => new Dictionary<string, string>
	{
		{ "DE", "Verhältnis Broncho-/Angioplastischen Operationen zu Pneumonektomien" },
		{ "EN", "Ratio of broncho-/angioplasty surgeries to pneumonectomies" }
	};

	public override Dictionary<string, string> TargetValueDescription => new Dictionary<string, string>
	{
		{ "DE", "Derzeit keine Vorgaben" },
		{ "EN", "No target value" }
	};

	public override Dictionary<string, string> PlausabilityDescription => new Dictionary<string, string>
	{
		{ "DE", $"< {50}%" },
		{ "EN", $"< {50}%" }
	};

	public override bool DoesCalculations => true;

	public override bool HasCustomNumerator => false;

	public override Dictionary<string, string> NumeratorDescription => new Dictionary<string, string>
	{
		{ "DE", "Primärfälle des Nenners mit Broncho-/Angioplastischen Operationen" },
		{ "EN", "Primary cases of denominator with broncho-/angioplasty surgeries" }
	};

	public override bool HasCustomDenominator => false;

	public override bool HasDenominator => true;

	public override Dictionary<string, string> DenominatorDescription => new Dictionary<string, string>
	{
		{ "DE", "Primärfälle mit Pneumonektomien und Primärfälle mit Broncho-/Angioplastischen Operationen" },
		{ "EN", "Primary cases with pneumonectomies and primary cases with broncho-/angioplasty surgeries" }
	};

	/// <summary>
	/// This is a constant, so both the indicator and each child report the target as reached
	/// whatever their values, in line with the "no target value" description.
	/// </summary>
	public override bool IsTargetReached => true;

	public override bool IsChildTargetReached(KeySubindicatorBase child)
	{
		return true;
	}

	/// <summary>
	/// A PercentAchieved of 30 is flagged and one of 50 is not. When there is no value, nothing is
	/// flagged.
	/// </summary>
	public override bool IsUnplausible
	{
		get
		{
			if (PercentAchieved.HasValue)
			{
				return PercentAchieved.Value < new decimal(50);
			}
			return false;
		}
	}

	/// <summary>
	/// This applies the same 50-percent rule as IsUnplausible to the sub-indicator's own
	/// PercentAchieved.
	/// </summary>
	public override bool IsChildValueUnplausible(KeySubindicatorBase child)
	{
		if (child.PercentAchieved.HasValue)
		{
			return child.PercentAchieved.Value < new decimal(50);
		}
		return false;
	}

	public override IReadOnlyList<KeySubindicatorBase> SubIndicators => _subIndicators;

	public Kn12_RatioOfBroncho(IReadOnlyList<CaseOverview> cases)
		: base(cases)
	{
		// The loop counts from 1 for the labels and stores each item at i - 1, so index 0 holds
		// "Thoracic surgery 1".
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
		// The denominator is decided first, and && short-circuits. Numerator codes are therefore
		// checked only for cases already counted, and a case can never be in the numerator without
		// being in the denominator.
		_caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
		_caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
	}

	private bool IsValidForNumerator(CaseOverview caseOverview)
	{
		OncoBoxLungePatientFallOperation[] operation = caseOverview.OriginalXmlData.Operation;
		// The whole list, line breaks and padding included, is passed as one string to
		// OpsValueChecker.
		string OPSCodes = "5-324.22 | 5-324.23 | 5-324.32 | 5-324.33 | \r\n                            5-324.34 | 5-324.62 | 5-324.a2 | 5-324.a3 | \r\n                            5-324.a4 | 5-324.a5 | 5-324.b2 | 5-324.b3 | \r\n                            5-324.b4 | 5-324.x2 | 5-324.x3 | 5-324.x4 | \r\n                            5-324.x5 | 5-324.72 | 5-324.73 | 5-324.74 | \r\n                            5-325.1 | 5-325.2 | 5-325.3 | 5-325.4 | \r\n                            5-325.6 | 5-325.7 | 5-325.8 | 5-325.9";
		// One dated operation with a matching code is enough to count the case. A case whose
		// operations all lack a date or a matching code is left out.
		if (operation.Any((OncoBoxLungePatientFallOperation op) => ValidOperationGroup(op, OPSCodes)))
		{
			return true;
		}
		return false;
	}

	private bool IsValidForDenominator(CaseOverview caseOverview)
	{
		// Distant-metastasis cases (palliative operations) count in the denominator next to primary cases.
		if (caseOverview.CaseCategory.In(LungeCaseCategory.Primaerfaelle) || caseOverview.CaseCategory == LungeCaseCategory.F)
		{
			OncoBoxLungePatientFallOperation[] operation = caseOverview.OriginalXmlData.Operation;
			// This list holds every numerator code plus 5-327 and 5-328. A case that passes the
			// numerator code test therefore also passes this one, and the two extra codes only
			// widen the denominator.
			string OPSCodes = "5-324.22 | 5-324.23 | 5-324.32 | 5-324.33 | \r\n                                5-324.34 | 5-324.62 | 5-324.a2 | 5-324.a3 | \r\n                                5-324.a4 | 5-324.a5 | 5-324.b2 | 5-324.b3 | \r\n                                5-324.b4 | 5-324.x2 | 5-324.x3 | 5-324.x4 | \r\n                                5-324.x5 | 5-324.72 | 5-324.73 | 5-324.74 | \r\n                                5-325.1 | 5-325.2 | 5-325.3 | 5-325.4 | \r\n                                5-325.6 | 5-325.7 | 5-325.8 | 5-325.9 | \r\n                                5-327 | 5-328";
			if (operation.Any((OncoBoxLungePatientFallOperation op) => ValidOperationGroup(op, OPSCodes)))
			{
				return true;
			}
		}
		return false;
	}

	private bool ValidOperationGroup(OncoBoxLungePatientFallOperation group, string OPSCodes)
	{
		// An operation whose OP_Datum gives no value from FromXmlDate is ignored by both the
		// numerator and the denominator, whatever its codes.
		if (!group.OP_Datum.FromXmlDate().HasValue)
		{
			return false;
		}
		// The accessor tells the shared checker where to read the OPS code on this operation type.
		return OpsValueChecker.ValidOperationGroup(group, OPSCodes, (OncoBoxLungePatientFallOperation x) => x.OPS);
	}
}
