using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm.Fields.Patient.Stammdaten.Geschlecht
{
    /// <summary>Allowed values for Geschlecht</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Geschlecht_values: IFieldValueNames
    {
        /// <summary>Männlich</summary>
        public const string Maennlich = "M";
        /// <summary>Weiblich</summary>
        public const string Weiblich = "W";
        /// <summary>Divers</summary>
        public const string Divers = "D";
        /// <summary>Unbestimmt</summary>
        public const string Unbestimmt = "X";
        /// <summary>Unbekannt</summary>
        public const string Unbekannt = "U";

        /// <summary>German field value names</summary>
        public Dictionary<string, string> DE
        {
            get { return DE_val; }
        }

        /// <summary>English field value names</summary>
        public Dictionary<string, string> EN
        {
            get { return EN_val; }
        }

        /// <summary>Field value names and descriptions in German</summary>
        private static readonly Dictionary<string, string> DE_val = new Dictionary<string, string>
        {
            { "M", "Männlich" },
            { "W", "Weiblich" },
            { "D", "Divers" },
            { "X", "Unbestimmt" },
            { "U", "Unbekannt" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "M", "Male" },
            { "W", "Female" },
            { "D", "Diverse" },
            { "X", "Indeterminate" },
            { "U", "Unknown" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "M", "W", "D", "X", "U" };
    }
}
