using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.Zertifizierung
{
    /// <summary>Allowed values for Zertifizierung</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Zertifizierung_values: IFieldValueNames
    {
        /// <summary>Primärfall</summary>
        public const string Primaerfall = "0";
        /// <summary>Kein Primärfall (Rezidiv, Fernmetastase)</summary>
        public const string KeinPrimaerfallRezidivFernmetastase = "1";
        /// <summary>Nicht zertifizierungsrelevant</summary>
        public const string NichtZertifizierungsrelevant = "2";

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
            { "0", "Primärfall" },
            { "1", "Kein Primärfall (Rezidiv, Fernmetastase)" },
            { "2", "Nicht zertifizierungsrelevant" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "0", "Primary case" },
            { "1", "No primary case (recurrence, distant metastasis)" },
            { "2", "Not relevant for certification" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "0", "1", "2" };
    }
}
