using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.Mehrfachdiagnose
{
    /// <summary>Allowed values for Mehrfachdiagnose</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Mehrfachdiagnose_values: IFieldValueNames
    {
        /// <summary>Ja</summary>
        public const string Ja = "J";
        /// <summary>Nein</summary>
        public const string Nein = "N";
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
            { "J", "Ja" },
            { "N", "Nein" },
            { "U", "Unbekannt" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "J", "Yes" },
            { "N", "No" },
            { "U", "Unknown" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "J", "N", "U" };
    }
}
