using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm.Fields.Patient.Fall.Follow_Up.Verlauf_Tumorstatus_Lymphknoten
{
    /// <summary>Allowed values for Verlauf_Tumorstatus_Lymphknoten</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Verlauf_Tumorstatus_Lymphknoten_values: IFieldValueNames
    {
        /// <summary>Kein Lymphknotenbefall nachweisbar</summary>
        public const string KeinLymphknotenbefallNachweisbar = "K";
        /// <summary>Lymphknotenbefall (Rest) verblieben</summary>
        public const string LymphknotenbefallRestVerblieben = "T";
        /// <summary>Lymphknotenbefall: Progress</summary>
        public const string LymphknotenbefallProgress = "P";
        /// <summary>Lymphknotenbefall: keine Änderung</summary>
        public const string LymphknotenbefallKeineAenderung = "N";
        /// <summary>Neu aufgetreten / Rezidiv (Lymphknotenbefall)</summary>
        public const string NeuAufgetretenRezidivLymphknotenbefall = "R";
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
            { "K", "Kein Lymphknotenbefall nachweisbar" },
            { "T", "Lymphknotenbefall (Rest) verblieben" },
            { "P", "Lymphknotenbefall: Progress" },
            { "N", "Lymphknotenbefall: keine Änderung" },
            { "R", "Neu aufgetreten / Rezidiv (Lymphknotenbefall)" },
            { "F", "Fraglicher Befund" },
            { "U", "Unbekannt" },
            { "X", "Fehlende Angabe" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "K", "No lymph node involvement detectable" },
            { "T", "Residual lymph node involvement" },
            { "P", "lymph node involvement: progression" },
            { "N", "lymph node involvement: no change" },
            { "R", "New / recurrence (lymph node involvement)" },
            { "F", "Uncertain finding" },
            { "U", "Unknown" },
            { "X", "Not specified" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "K", "T", "P", "N", "R", "F", "U", "X" };
    }
}
