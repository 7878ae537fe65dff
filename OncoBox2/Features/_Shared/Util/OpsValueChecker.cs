namespace OncoBox2.Features._Shared.Util;

public static class OpsValueChecker
{
	/// <summary>
	/// Checks if the string begins with a valid OPS-code (from the given '|'-separated list)!
	/// </summary>
	public static bool IsValidOPS(string opsToCheck, string opsCodesString)
	{
		var validOPSCodes = OpsValueParser.ExtractValues(opsCodesString);

		foreach (var code in validOPSCodes)
		{
			if (opsToCheck.StartsWith(code))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Checks if every string begins with a valid OPS-code (from the given list)!
	/// </summary>
	public static bool AllOPSCodesAreValid(string[] opsListToCheck, List<string> opsCodesList)
	{
		// An empty array to check gives true.
		return opsListToCheck.All(op => opsCodesList.Any(code => op.StartsWith(code)));
	}

	/// <summary>
	/// Checks if any string begins with a valid OPS-code (from the given list)!
	/// </summary>
	public static bool AnyOPSCodeIsValid(string[]? opsListToCheck, List<string> opsCodesList)
	{
		if (opsListToCheck == null)
		{
			return false;
		}

		// Checks for ANY element in the array are valid
		return opsListToCheck.Any(op => opsCodesList.Any(code => op.StartsWith(code)));
	}

	/// <summary>
	/// Checks that no string begins with a valid OPS-code (from the given list)!
	/// </summary>
	public static bool NoOPSCodeIsValid(string[]? opsListToCheck, List<string> opsCodesList)
	{
		// If null or empty, return true (no valid codes)
		if (opsListToCheck == null || opsListToCheck.Length == 0)
		{
			return true;
		}

		return !AnyOPSCodeIsValid(opsListToCheck, opsCodesList);
	}

	/// <summary>
	/// Checks if AT LEAST ONE code anywhere in the group is valid
	/// </summary>
	public static bool ValidOperationGroup<T>(T group, List<string> opsCodesList, Func<T, string[]?> getOps)
	{
		// A null op array gives false; matching is by prefix as in IsValidOPS.
		var allOps = getOps(group);

		if (allOps == null)
		{
			return false;
		}

		foreach (var op in allOps)
		{
			foreach (var code in opsCodesList)
			{
				if (op.StartsWith(code))
				{
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Checks if AT LEAST ONE code anywhere in the group is valid
	/// </summary>
	public static bool ValidOperationGroup<T>(T group, string opsCodesString, Func<T, string[]?> getOps)
	{
		var validOPSCodes = OpsValueParser.ExtractValues(opsCodesString);
		return ValidOperationGroup(group, validOPSCodes, getOps);
	}
}
