/*
 * Converts between "yyyy-MM-dd" date strings and DateTime values, formats dates for display by the
 * current language, and parses numbers with the invariant culture. The nullable overloads return
 * an empty string for a missing value and otherwise pass on to the non-nullable ones. A date
 * string therefore goes through FromXmlDate to a DateTime? before AsFormattedDate formats it. The
 * number parsers throw on null or blank input instead of returning a default.
 */
using OncoBox2.Core;
using System;
using System.Globalization;
using System.Linq;

namespace OncoBox2.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Returns null for null input or for text that, once trimmed, is not exactly yyyy-MM-dd.
        /// For example, " 2020-03-05 " gives 5 March 2020, while "2020-3-5" gives null.
        /// </summary>
        public static DateTime? FromXmlDate(this string dateString)
        {
            if (dateString == null)
            {
                return null;
            }

            //https://stackoverflow.com/questions/38775376/convert-string-to-datetime-use-tryparseexact-and-specify-format?utm_medium=organic&utm_source=google_rich_qa&utm_campaign=google_rich_qa
            var date = DateTime.TryParseExact(dateString.Trim(), "yyyy-MM-dd",
                CultureInfo.InvariantCulture, DateTimeStyles.None, out var parsedDate);

            if (!date)
            {
                return null;
            }

            return parsedDate;
        }

        public static string AsFormattedDate(this string theDate)
        {
            return AsFormattedDate(FromXmlDate(theDate));
        }

        /// <summary>
        /// Returns an empty string for any language other than German and English. In the English
        /// pattern the "/" is replaced by the current culture's date separator.
        /// </summary>
        public static string AsFormattedDate(this DateTime date)
        {
            string result = "";

            var language = LanguageHelper.GetCurrentLanguage();

            if (language == Language.German)
            {
                result = date.ToString("dd.MM.yyyy");
            }
            else if (language == Language.English)
            {
                result = date.ToString("MM/dd/yyyy");
            }

            return result;
        }

        public static string AsFormattedDate(this DateTime? date)
        {
            string result = "";
            if (!date.HasValue)
            {
                return result;
            }

            return AsFormattedDate(date.Value);
        }

        public static string AsXmlDate(this DateTime? date)
        {
            string result = "";
            if (!date.HasValue)
            {
                return result;
            }

            return AsXmlDate(date.Value);
        }

        /// <summary>
        /// Drops the time of day, so the output parses back through FromXmlDate to midnight of the
        /// same day.
        /// </summary>
        public static string AsXmlDate(this DateTime  date)
        {
            return date.ToString("yyyy-MM-dd");
        }

        public static decimal AsDecimal(this string input)
        {
            if (input == null)
            {
                throw new Exception("Input is NULL!!! Cannot convert " + input + " to decimal!");
            }

            // Null was already rejected above, so this check only adds its own message for empty
            // or whitespace-only text.
            if (String.IsNullOrWhiteSpace(input))
            {
                throw new Exception("Input is empty string!!! Cannot convert " + input + " to decimal!");
            }

            // The invariant culture makes "." the decimal separator, so "1.5" gives 1.5. Text that
            // is not a number makes Convert throw.
            decimal value = Convert.ToDecimal(input, CultureInfo.InvariantCulture);
            return value;
        }

        public static int AsInteger(this string input)
        {
            if (input == null)
            {
                throw new Exception("Input is NULL!!! Cannot convert " + input + " to integer!");
            }

            if (String.IsNullOrWhiteSpace(input))
            {
                throw new Exception("Input is empty string!!! Cannot convert " + input + " to integer!");
            }

            // "1.5" or a value outside the int range makes Convert throw rather than round or
            // clamp.
            int value = Convert.ToInt32(input, CultureInfo.InvariantCulture);
            return value;
        }

        public static bool AnyValueOf(this string item, params string[] values)
        {
            // Uses ordinal string equality, so a null item matches a null entry.
            return values.Any(x => x == item);
        }
    }
}
