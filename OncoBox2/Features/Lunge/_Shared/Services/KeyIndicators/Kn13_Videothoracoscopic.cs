/*
 * Flags, for each case, membership in the denominator and numerator of the VATS/RATS resection
 * indicator, with three thoracic-surgery sub-indicators. The denominator is decided by case
 * category alone, either the primary-case group or category F, and the operations are not
 * examined. The numerator needs at least one operation that passes IsValidOperation. ProcessCase
 * runs the denominator test first, so numerator flags stay within the denominator. No target or
 * plausibility bound is defined, so those checks return constants.
 */
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

public class Kn13_Videothoracoscopic : KeyExpertiseIndicator
{
	private readonly GenericSubIndicator[] _subIndicators;

	public override Guid? UniqueId => Guid.Parse("{EB6C27E4-5197-47A8-9B6E-907F6757CF8C}");

	public override Dictionary<string, string> Name => new Dictionary<string, string>
	{
		{ "DE", "Videothorakoskopische (VATS) und/oder Roboter-assistierte (RATS) anatomische Resektionen" },
		{ "EN", "Videothoracoscopic (VATS) and/or robotic-assisted (RATS) anatomic resections" }
	};

	public override Dictionary<string, string> TargetValueDescription => new Dictionary<string, string>
	{
		{ "DE", "Derzeit keine Vorgaben" },
		{ "EN", "No target value" }
	};

	public override Dictionary<string, string> PlausabilityDescription => new Dictionary<string, string>
	{
		{ "DE", "---" },
		{ "EN", "---" }
	};

	public override bool DoesCalculations => true;

	public override bool HasCustomNumerator => false;

	public override Dictionary<string, string> NumeratorDescription => new Dictionary<string, string>
	{
		{ "DE", "Operationen des Nenners, die videothorakoskopisch (VATS) und Roboter-assistiert (RATS) durchgeführt wurden" },
		{ "EN", "Operations of the denominator performed videothoracoscopically (VATS) and robot-assisted (RATS)" }
	};

	public override bool HasCustomDenominator => false;

	public override bool HasDenominator => true;

	public override Dictionary<string, string> DenominatorDescription => new Dictionary<string, string>
	{
		{ "DE", "Operative Primärfälle (= Kennzahl 11a)" },
		{ "EN", "Surgical primary cases (= indicator 11a)" }
	};

	public override bool IsTargetReached => true;

	public override bool IsChildTargetReached(KeySubindicatorBase child)
	{
		return true;
	}

	public override bool IsUnplausible => false;

	public override bool IsChildValueUnplausible(KeySubindicatorBase child)
	{
		return false;
	}

	public override IReadOnlyList<KeySubindicatorBase> SubIndicators => _subIndicators;

	public Kn13_Videothoracoscopic(IReadOnlyList<CaseOverview> cases)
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
		// Because && short-circuits, the operation scan is skipped for cases outside the
		// denominator.
		_caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
		_caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
	}

	private bool IsValidForNumerator(CaseOverview caseOverview)
	{
		// A single qualifying operation counts the case once, however many such operations it has.
		return caseOverview.OriginalXmlData.Operation.Any((OncoBoxLungePatientFallOperation o) => IsValidOperation(o));
	}

	private bool IsValidForDenominator(CaseOverview caseOverview)
	{
		// A category in the primary-case group returns true. Otherwise only category F is
		// admitted.
		if (!caseOverview.CaseCategory.In(LungeCaseCategory.Primaerfaelle))
		{
			return caseOverview.CaseCategory == LungeCaseCategory.F;
		}
		return true;
	}

	/// <summary>
	/// The checks run in order: null, then a missing date, then the VATS_RATS flag, and only then
	/// the OPS match. The first check that fails ends the test with false.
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
		// Only the exact string "J" passes. Any other value, including null or a lowercase "j",
		// excludes the operation, because string == is an ordinal, case-sensitive comparison.
		if (operation.VATS_RATS != "J")
		{
			return false;
		}
		// The resection check in Kn14 uses the same five codes.
		string OPSCodes = "5-323 | 5-324 | 5-325 | 5-327 | 5-328";
		return OpsValueChecker.ValidOperationGroup(operation, OPSCodes, (OncoBoxLungePatientFallOperation x) => x.OPS);
	}
}
