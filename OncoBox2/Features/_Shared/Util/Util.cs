/*
 * Parses strings to int, returning a default (ToInt) or null (ToNullableInt) when the text is
 * blank, unparsable or outside the int range.
 */
namespace OncoBox2.Features._Shared.Util;

public static class Util
{
	public static int ToInt(string input, int defaultValue = 0)
	{
		if (string.IsNullOrWhiteSpace(input))
		{
			return defaultValue;
		}

		if (!int.TryParse(input, out var value))
		{
			return defaultValue;
		}

		return value;
	}

	public static int? ToNullableInt(this string input)
	{
		if (string.IsNullOrWhiteSpace(input))
		{
			return null;
		}

		if (!int.TryParse(input, out var value))
		{
			return null;
		}

		return value;
	}
}
