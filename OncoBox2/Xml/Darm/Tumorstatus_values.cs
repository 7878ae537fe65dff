using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm
{
    /// <summary>Allowed values for the local tumour status (Verlauf_Lokaler_Tumorstatus)</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Tumorstatus_values: IFieldValueNames
    {
        /// <summary>Kein Tumor nachweisbar</summary>
        public const string KeinTumorNachweisbar = "K";
        /// <summary>Tumor (Rest) verblieben</summary>
        public const string TumorRestVerblieben = "T";
        /// <summary>Tumor: Progress</summary>
        public const string TumorProgress = "P";
        /// <summary>Tumor: keine Änderung</summary>
        public const string TumorKeineAenderung = "N";
        /// <summary>Neu aufgetreten / Rezidiv (Tumor)</summary>
        public const string NeuAufgetretenRezidivTumor = "R";
        /// <summary>Fraglicher Befund</summary>
        public const string FraglicherBefund = "F";
        /// <summary>Unbekannt</summary>
        public const string Unbekannt = "U";
        /// <summary>Fehlende Angabe</summary>
        public const string FehlendeAngabe = "X";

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
            { "K", "Kein Tumor nachweisbar" },
            { "T", "Tumor (Rest) verblieben" },
            { "P", "Tumor: Progress" },
            { "N", "Tumor: keine Änderung" },
            { "R", "Neu aufgetreten / Rezidiv (Tumor)" },
            { "F", "Fraglicher Befund" },
            { "U", "Unbekannt" },
            { "X", "Fehlende Angabe" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "K", "No tumour detectable" },
            { "T", "Residual tumour" },
            { "P", "tumour: progression" },
            { "N", "tumour: no change" },
            { "R", "New / recurrence (tumour)" },
            { "F", "Uncertain finding" },
            { "U", "Unknown" },
            { "X", "Not specified" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "K", "T", "P", "N", "R", "F", "U", "X" };
    }
}
