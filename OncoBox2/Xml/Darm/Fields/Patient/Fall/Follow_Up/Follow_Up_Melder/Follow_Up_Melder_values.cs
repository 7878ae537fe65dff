using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm.Fields.Patient.Fall.Follow_Up.Follow_Up_Melder
{
    /// <summary>Allowed values for Follow_Up_Melder</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Follow_Up_Melder_values: IFieldValueNames
    {
        /// <summary>Klinisches Krebsregister</summary>
        public const string KlinischesKrebsregister = "KKR";
        /// <summary>Zentrumsliste / eigene Nachsorge</summary>
        public const string ZentrumslisteEigeneNachsorge = "ZL";
        /// <summary>Kooperationspartner Netzwerk</summary>
        public const string KooperationspartnerNetzwerk = "KNW";
        /// <summary>Patientenbefragung</summary>
        public const string Patientenbefragung = "PB";
        /// <summary>Sonstige</summary>
        public const string Sonstige = "S";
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
            { "KKR", "Klinisches Krebsregister" },
            { "ZL", "Zentrumsliste / eigene Nachsorge" },
            { "KNW", "Kooperationspartner Netzwerk" },
            { "PB", "Patientenbefragung" },
            { "S", "Sonstige" },
            { "U", "Unbekannt" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "KKR", "Clinical cancer registry" },
            { "ZL", "Centre's own follow-up" },
            { "KNW", "Network partner" },
            { "PB", "Patient survey" },
            { "S", "Other" },
            { "U", "Unknown" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "KKR", "ZL", "KNW", "PB", "S", "U" };
    }
}
