using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Prostata.Fields.Patient.Fall.Strahlentherapie.Strahlentherapie_Technik
{
    /// <summary>Allowed values for Strahlentherapie_Technik</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Strahlentherapie_Technik_values: IFieldValueNames
    {
        /// <summary>IMRT</summary>
        public const string IMRT = "IMRT";
        /// <summary>VMAT</summary>
        public const string VMAT = "VMAT";
        /// <summary>Sonstiges</summary>
        public const string Sonstiges = "S";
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
            { "IMRT", "IMRT" },
            { "VMAT", "VMAT" },
            { "S", "Sonstiges" },
            { "U", "Unbekannt" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "IMRT", "IMRT" },
            { "VMAT", "VMAT" },
            { "S", "Other" },
            { "U", "Unknown" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "IMRT", "VMAT", "S", "U" };
    }
}
