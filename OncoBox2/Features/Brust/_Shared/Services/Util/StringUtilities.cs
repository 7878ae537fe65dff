/*
 * Small helpers that tidy input text and pull out digits or indicator keys.
 */
using System.Linq;
using System.Text.RegularExpressions;

namespace OncoBox2.Features.Brust._Shared.Services.Util;

public static class StringUtilities
{
	public static string RemoveWhitespaceAndNewlines(string? input)
	{
		if (string.IsNullOrEmpty(input)) return string.Empty;
		// Removes only spaces, LF and CR; tabs stay.
		return input.Replace(" ", "").Replace("\n", "").Replace("\r", "");
	}

	public static string GetNumbers(string input)
	{
		var digits = new string(input.Where(char.IsDigit).ToArray());
		// "a1b2" gives "12"; input without digits, such as "abc", is returned unchanged.
		return digits.Length > 0 ? digits : input;
	}

	public static string ExtractIndicatorKey(string input)
	{
		var pattern = @"\d+[a-z]?";
		var match = Regex.Match(input, pattern);
		// Takes the first run of digits plus an optional lowercase letter: "Kn 12a" gives "12a".
		return match.Success ? match.Value : "";
	}
}
