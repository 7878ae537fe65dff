using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Prostata.Fields.Patient.Fall.Diagnose.Zertifizierung
{
    /// <summary>Allowed values for Zertifizierung</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Zertifizierung_values: IFieldValueNames
    {
        /// <summary>Zentrumsfall, Primärfall</summary>
        public const string Primaerfall = "N";
        /// <summary>Zentrumsfall, Rezidiv</summary>
        public const string Rezidiv = "R";
        /// <summary>Zentrumsfall, sonstiger</summary>
        public const string Zentrumsfall = "ja";
        /// <summary>Kein Zentrumsfall</summary>
        public const string Kein_Zentrumsfall = "nein";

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
            { "N", "Zentrumsfall, Primärfall" },
            { "R", "Zentrumsfall, Rezidiv" },
            { "ja", "Zentrumsfall, sonstiger" },
            { "nein", "Kein Zentrumsfall" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "N", "Centre case, primary case" },
            { "R", "Centre case, recurrence" },
            { "ja", "Centre case, other" },
            { "nein", "No centre case" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "N", "R", "ja", "nein" };
    }
}
