/*
 * Small helpers that strip whitespace, parse numbers and pull digit keys out of indicator names.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace OncoBox2.Features.Darm._Shared.Services.Util;

public static class StringUtilities
{
    public static string RemoveWhitespaceAndNewlines(string input)
    {
        if (string.IsNullOrEmpty(input))
        {
            return string.Empty;
        }

        // Only spaces and line breaks are removed; tabs stay.
        return input
            .Replace(" ", "")
            .Replace("\n", "")
            .Replace("\r", "");
    }

    public static bool TryGetNumber(string xmlValue, out decimal value)
    {
        value = 0;
        if (string.IsNullOrWhiteSpace(xmlValue))
        {
            return false;
        }

        // With the invariant culture "1.5" parses but "1,5" fails, and value is 0 on failure.
        return decimal.TryParse(xmlValue.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    public static string GetNumbers(string input)
    {
        var numbersOnly = new string(input.Where(char.IsDigit).ToArray());
        // "KN12a" gives "12", and input without any digit comes back unchanged.
        return numbersOnly.Length > 0 ? numbersOnly : input;
    }

    public static string ExtractIndicatorKey(this string input)
    {
        // Takes the first run of digits plus one optional lowercase letter, so "Kn02b" gives
        // "02b".
        const string pattern = @"\d+[a-z]?";

        var match = Regex.Match(input, pattern);

        return match.Success ? match.Value : "";
    }
}
