using OncoBox2.Core;
using OncoBox2.Xml;

namespace OncoBox2.Features.Prostata._Shared.Services.Util;

public static class Translator
{
	/// <summary>
	/// Unknown values that are not blank are wrapped in ??? markers so they stand out in the UI;
	/// blank values pass through unchanged.
	/// </summary>
	public static string TranslateValue(string value, IFieldValueNames names)
	{
		// A missing XML element arrives as null and is shown like an empty one.
		value ??= string.Empty;
		var dict = names.GetTitles(_currentLanguage.Name);
		if (!dict.TryGetValue(value, out var v))
		{
			if (!string.IsNullOrEmpty(value.Trim())) // values like " ", "   " etc
				return $"??? {value} ???";
			return value;
		}
		else
		{
			return v;
		}
	}

	/// <summary>
	/// Shows the translation with the raw code in brackets, except that an empty translation stays
	/// empty.
	/// </summary>
	public static string TranslateValueAndShow(string value, IFieldValueNames names)
	{
		var translated = TranslateValue(value, names);
		if (translated == "")
			return translated;
		return $"{translated} ({value})";
	}

	/// <summary>
	/// The language is read once when the class is first used, so a later language change is not
	/// picked up.
	/// </summary>
	private static readonly Language _currentLanguage = LanguageHelper.GetCurrentLanguage();
}
