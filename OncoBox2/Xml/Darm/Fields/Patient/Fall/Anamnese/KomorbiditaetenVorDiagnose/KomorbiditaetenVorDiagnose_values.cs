using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm.Fields.Patient.Fall.Anamnese.KomorbiditaetenVorDiagnose
{
    /// <summary>Allowed values for KomorbiditaetenVorDiagnose</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class KomorbiditaetenVorDiagnose_values: IFieldValueNames
    {
        /// <summary>Koronare Herzkrankheit</summary>
        public const string KoronareHerzkrankheit = "KHK";
        /// <summary>Herzinsuffizienz</summary>
        public const string Herzinsuffizienz = "HI";
        /// <summary>COPD</summary>
        public const string COPD = "COPD";
        /// <summary>Diabetes mellitus</summary>
        public const string DiabetesMellitus = "DM";
        /// <summary>Niereninsuffizienz</summary>
        public const string Niereninsuffizienz = "NI";
        /// <summary>Sonstige</summary>
        public const string Sonstige = "S";
        /// <summary>Keine</summary>
        public const string Keine = "K";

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
            { "KHK", "Koronare Herzkrankheit" },
            { "HI", "Herzinsuffizienz" },
            { "COPD", "COPD" },
            { "DM", "Diabetes mellitus" },
            { "NI", "Niereninsuffizienz" },
            { "S", "Sonstige" },
            { "K", "Keine" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "KHK", "Coronary heart disease" },
            { "HI", "Heart failure" },
            { "COPD", "COPD" },
            { "DM", "Diabetes mellitus" },
            { "NI", "Renal failure" },
            { "S", "Other" },
            { "K", "None" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "KHK", "HI", "COPD", "DM", "NI", "S", "K" };
    }
}
