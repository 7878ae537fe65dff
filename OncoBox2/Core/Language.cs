/*
 * Defines German and English as smart enum values and picks one from the current UI culture.
 */
using System.Globalization;
using Ardalis.SmartEnum;

namespace OncoBox2.Core;


public class Language : SmartEnum<Language, int>
{
	public Language(int id, string name) : base(name, id)
	{
	}

	public static readonly Language German = new Language(0, "DE");
	public static readonly Language English = new Language(1, "EN");
}

public class LanguageHelper
{
	// Zurzeit nur de und en möglich.
	public static Language GetCurrentLanguage()
	{
		// Only an exact "de-DE" culture gives German; "de" or "de-AT" fall back to English.
		return CultureInfo.CurrentUICulture.Name == "de-DE" ? Language.German : Language.English;
	}
}
