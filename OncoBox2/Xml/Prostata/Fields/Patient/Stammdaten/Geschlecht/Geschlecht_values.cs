using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Prostata.Fields.Patient.Stammdaten.Geschlecht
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
            { "U", "Unbekannt" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "M", "Male" },
            { "W", "Female" },
            { "D", "Diverse" },
            { "U", "Unknown" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "M", "W", "D", "U" };
    }
}
