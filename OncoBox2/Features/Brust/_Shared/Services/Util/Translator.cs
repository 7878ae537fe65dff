/*
 * Maps stored field codes to display titles in the language read at startup.
 */
using System;

using OncoBox2.Core;
using OncoBox2.Xml;

namespace OncoBox2.Features.Brust._Shared.Services.Util;

public static class Translator
{
	/// <summary>
	/// Read once when the type is initialised, so a later language change is not picked up here.
	/// </summary>
	private static Language _currentLanguage = LanguageHelper.GetCurrentLanguage();

	public static string TranslateValue(string value, IFieldValueNames names)
	{
		// A missing XML element arrives as null and is shown like an empty one.
		value ??= string.Empty;
		if (!names.GetTitles(_currentLanguage.Name).TryGetValue(value, out var result))
		{
			// Unknown codes that aren't blank are wrapped in ??? markers so they stand out; blank
			// ones are returned unchanged.
			return string.IsNullOrEmpty(value.Trim()) ? value : "??? " + value + " ???";
		}

		return result;
	}

	public static string TranslateValueAndShow(string value, IFieldValueNames names)
	{
		string result = TranslateValue(value, names);
		// The raw code is added in parentheses unless the translation is empty: a title "Left" for
		// "L" gives "Left (L)".
		return result == "" ? result : $"{result} ({value})";
	}
}
