using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.Zertifizierung
{
    /// <summary>Allowed values for Zertifizierung</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Zertifizierung_values: IFieldValueNames
    {
        /// <summary>Zentrumsfall - Primärfall</summary>
        public const string ZentrumsfallPrimaerfall = "0";
        /// <summary>Zentrumsfall (kein Primärfall)</summary>
        public const string ZentrumsfallKeinPrimaerfall = "1";
        /// <summary>Kein Zentrumsfall</summary>
        public const string KeinZentrumsfall = "2";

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
            { "0", "Zentrumsfall - Primärfall" },
            { "1", "Zentrumsfall (kein Primärfall)" },
            { "2", "Kein Zentrumsfall" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "0", "Centre case - primary case" },
            { "1", "Centre case (no primary case)" },
            { "2", "No centre case" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "0", "1", "2" };
    }
}
