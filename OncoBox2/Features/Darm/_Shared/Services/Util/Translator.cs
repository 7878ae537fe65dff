/*
 * Turns raw field values into display titles for the current language and marks values that have
 * no title.
 */
using Ardalis.SmartEnum;
using OncoBox2.Core;
using OncoBox2.Xml;

namespace OncoBox2.Features.Darm._Shared.Services.Util;

public static class Translator
{
    /// <summary>
    /// Read once when the class is first used, so a later change of language is not picked up.
    /// </summary>
    private static Language _currentLanguage = LanguageHelper.GetCurrentLanguage();

    public static string TranslateValue(string value, IFieldValueNames names)
    {
        // A missing XML element arrives as null and is shown like an empty one.
        value ??= string.Empty;
        if (names.GetTitles(_currentLanguage.Name).TryGetValue(value, out var translatedValue))
        {
            return translatedValue;
        }

        if (!string.IsNullOrEmpty(value.Trim()))
        {
            // An unknown non-blank value is wrapped, so "X" becomes "??? X ???".
            return "??? " + value + " ???";
        }

        return value;
    }

    public static string TranslateValueAndShow(string value, IFieldValueNames names)
    {
        var translatedValue = TranslateValue(value, names);

        // An empty result, as for an empty value, is returned without the raw code appended.
        if (translatedValue == ""){
            return translatedValue;
        }

        return translatedValue + " (" + value + ")";
    }
}
