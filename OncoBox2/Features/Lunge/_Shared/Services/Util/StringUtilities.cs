using System.Text.RegularExpressions;

namespace OncoBox2.Features.Lunge._Shared.Services.Util;

public static class StringUtilities
{
    /// <summary>
    /// Null or empty input yields an empty string, never null; tabs and other whitespace are kept.
    /// </summary>
    public static string RemoveWhitespaceAndNewlines(string input)
    {
        if (string.IsNullOrEmpty(input))
            return string.Empty;

        return input.Replace(" ", "").Replace("\n", "").Replace("\r", "");
    }

    /// <summary>
    /// Returns only the digits when there are any, e.g. "Kn 02a" gives "02"; otherwise the input
    /// comes back unchanged. Null input throws.
    /// </summary>
    public static string GetNumbers(string input)
    {
        string digits = new string(input.Where(char.IsDigit).ToArray());

        if (digits.Length > 0)
            return digits;

        return input;
    }

    /// <summary>
    /// Takes the first run of digits plus an optional lowercase letter without leading zeros, as
    /// IndicatorModel.Key holds it, e.g. "Kn02a_x" gives "2a"; with no digits it returns "".
    /// </summary>
    public static string ExtractIndicatorKey(string input)
    {
        var pattern = @"\d+[a-z]?";
        Match match = Regex.Match(input, pattern);
        if (!match.Success)
        {
            return "";
        }

        return match.Value.TrimStart('0');
    }
}
