using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace OncoBox2.Xml
{
    /// <summary>
    /// Code list of one field: code → title, in German and English.
    /// </summary>
    public interface IFieldValueNames
    {
        Dictionary<string, string> DE { get; }
        Dictionary<string, string> EN { get; }
    }

    public static class FieldValueNamesExtensions
    {
        /// <summary>
        /// The titles in the given language ("DE" or "EN"); any other name gives the German ones.
        /// </summary>
        public static Dictionary<string, string> GetTitles(this IFieldValueNames names, string language)
        {
            return language == "EN" ? names.EN : names.DE;
        }
    }

    public static class SelectFieldUtils
    {
        private static readonly Regex CodeAtLineEnd = new Regex(@"\(([^()]+)\)\s*$");

        /// <summary>
        /// Reads a spec sheet text, one "Title (code)" per line, and returns the codes in order.
        /// Blank lines are skipped; a line without a code in trailing brackets goes to onBadLine.
        /// </summary>
        public static string[] GetValueListKeys(this string specSheetText, Action<string> onBadLine)
        {
            var keys = new List<string>();
            foreach (var rawLine in specSheetText.Split('\n'))
            {
                var line = rawLine.Trim();
                if (line.Length == 0)
                    continue;
                var match = CodeAtLineEnd.Match(line);
                if (!match.Success)
                {
                    onBadLine(line);
                    continue;
                }
                keys.Add(match.Groups[1].Value.Trim());
            }
            return keys.ToArray();
        }
    }

    public static class XmlEnumExtensions
    {
        /// <summary>
        /// The code an enum member stands for in the XML file ([XmlEnum] name, else the member
        /// name); null for a value that is no member.
        /// </summary>
        public static string? XmlEnumToString(this Enum value)
        {
            var member = value.GetType().GetField(value.ToString(), BindingFlags.Public | BindingFlags.Static);
            if (member == null)
                return null;
            var attribute = member.GetCustomAttribute<XmlEnumAttribute>();
            return attribute?.Name ?? member.Name;
        }
    }
}
