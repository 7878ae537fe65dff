using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Prostata.Fields.Patient.Fall.Strahlentherapie.Strahlentherapie_Seite_Zielgebiet
{
    /// <summary>Allowed values for Strahlentherapie_Seite_Zielgebiet</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Strahlentherapie_Seite_Zielgebiet_values: IFieldValueNames
    {
        /// <summary>Links</summary>
        public const string Links = "L";
        /// <summary>Rechts</summary>
        public const string Rechts = "R";
        /// <summary>Beidseits</summary>
        public const string Beidseits = "B";
        /// <summary>Mittig</summary>
        public const string Mittig = "M";
        /// <summary>Trifft nicht zu</summary>
        public const string Trifftnichtzu = "T";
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
            { "L", "Links" },
            { "R", "Rechts" },
            { "B", "Beidseits" },
            { "M", "Mittig" },
            { "T", "Trifft nicht zu" },
            { "U", "Unbekannt" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "L", "Left" },
            { "R", "Right" },
            { "B", "Both sides" },
            { "M", "Center" },
            { "T", "Does not apply" },
            { "U", "Unknown" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "L", "R", "B", "M", "T", "U" };
    }
}
