/*
 * Splits '|'-separated text and keeps each trimmed entry that contains four digits, a slash and a
 * digit anywhere, e.g. ' 1234/5 | x ' yields ["1234/5"].
 */
using System.Text.RegularExpressions;

namespace OncoBox2.Features._Shared.Util;

public static class Icd03ValueParser
{
	public static List<string> ExtractValues(string specSheetText)
	{
		var regex = new Regex("\\d{4}/\\d");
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
