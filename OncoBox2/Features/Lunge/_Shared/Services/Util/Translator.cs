using OncoBox2.Xml;

namespace OncoBox2.Features.Lunge._Shared.Services.Util;

public static class Translator
{
    /// <summary>
    /// Missing translations are made visible: a non-blank value comes back wrapped in "???"
    /// markers, and a blank value comes back as it is.
    /// </summary>
    public static string TranslateValue(string value, IFieldValueNames names)
    {
        // A missing XML element arrives as null and is shown like an empty one.
        value ??= string.Empty;
        // The language is read once when the class loads, so a later language change does not
        // affect translations.
        var valueDict = names.GetTitles(_currentLanguage.Name);

        if (!valueDict.TryGetValue(value, out string? translation))
        {
            // if there is no translation:
            // if string is not empty (after removing all w/s) then include
            // the value in the translation

            if (!string.IsNullOrEmpty(value.Trim()))
            {
                return "??? " + value + " ???";
            }

            return value;
        }

        return translation;
    }

    public static string TranslateValueAndShow(string value, IFieldValueNames names)
    {
        var translated = TranslateValue(value, names);

        // An empty translation is returned without the raw value in brackets.
        if (translated == "")
            return translated;

        return translated + " (" + value + ")";
    }

    private static Core.Language _currentLanguage = Core.LanguageHelper.GetCurrentLanguage();
}
