/*
 * Splits '|'-separated text and keeps each trimmed entry that contains digits, a hyphen and two
 * more digits anywhere, e.g. '1-23 | 1-2 | ' yields ["1-23"].
 */
using System.Text.RegularExpressions;

namespace OncoBox2.Features._Shared.Util;

public static class OpsValueParser
{
	public static List<string> ExtractValues(string specSheetText)
	{
		var regex = new Regex("\\d{1,}-\\d{2}.*");
		var result = new List<string>();

		string[] values = specSheetText.Split('|');
		foreach (var value in values)
		{
			var trimmedValue = value.Trim();

			if (string.IsNullOrEmpty(trimmedValue))
			{
				continue;
			}

			if (!regex.IsMatch(trimmedValue))
			{
				continue;
			}

			result.Add(trimmedValue);
		}

		return result;
	}
}
