using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm.Fields.Patient.Fall.Histologie.Lokale_Beurteilung_Residualstatus
{
    /// <summary>Allowed values for Lokale_Beurteilung_Residualstatus</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Lokale_Beurteilung_Residualstatus_values: IFieldValueNames
    {
        /// <summary>R0: kein Residualtumor</summary>
        public const string R0KeinResidualtumor = "R0";
        /// <summary>R1: mikroskopischer Residualtumor</summary>
        public const string R1MikroskopischerResidualtumor = "R1";
        /// <summary>R2: makroskopischer Residualtumor</summary>
        public const string R2MakroskopischerResidualtumor = "R2";
        /// <summary>RX: unbekannt</summary>
        public const string RxUnbekannt = "RX";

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
            { "R0", "R0: kein Residualtumor" },
            { "R1", "R1: mikroskopischer Residualtumor" },
            { "R2", "R2: makroskopischer Residualtumor" },
            { "RX", "RX: unbekannt" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "R0", "R0: no residual tumour" },
            { "R1", "R1: microscopic residual tumour" },
            { "R2", "R2: macroscopic residual tumour" },
            { "RX", "RX: unknown" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "R0", "R1", "R2", "RX" };
    }
}
