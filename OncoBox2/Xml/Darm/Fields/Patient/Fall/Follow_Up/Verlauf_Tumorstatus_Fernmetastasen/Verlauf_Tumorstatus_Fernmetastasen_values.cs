using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm.Fields.Patient.Fall.Follow_Up.Verlauf_Tumorstatus_Fernmetastasen
{
    /// <summary>Allowed values for Verlauf_Tumorstatus_Fernmetastasen</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Verlauf_Tumorstatus_Fernmetastasen_values: IFieldValueNames
    {
        /// <summary>Kein Fernmetastasen nachweisbar</summary>
        public const string KeinFernmetastasenNachweisbar = "K";
        /// <summary>Fernmetastasen (Rest) verblieben</summary>
        public const string FernmetastasenRestVerblieben = "T";
        /// <summary>Fernmetastasen: Progress</summary>
        public const string FernmetastasenProgress = "P";
        /// <summary>Fernmetastasen: keine Änderung</summary>
        public const string FernmetastasenKeineAenderung = "N";
        /// <summary>Neu aufgetreten / Rezidiv (Fernmetastasen)</summary>
        public const string NeuAufgetretenRezidivFernmetastasen = "R";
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
            { "K", "Kein Fernmetastasen nachweisbar" },
            { "T", "Fernmetastasen (Rest) verblieben" },
            { "P", "Fernmetastasen: Progress" },
            { "N", "Fernmetastasen: keine Änderung" },
            { "R", "Neu aufgetreten / Rezidiv (Fernmetastasen)" },
            { "F", "Fraglicher Befund" },
            { "U", "Unbekannt" },
            { "X", "Fehlende Angabe" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "K", "No distant metastases detectable" },
            { "T", "Residual distant metastases" },
            { "P", "distant metastases: progression" },
            { "N", "distant metastases: no change" },
            { "R", "New / recurrence (distant metastases)" },
            { "F", "Uncertain finding" },
            { "U", "Unknown" },
            { "X", "Not specified" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "K", "T", "P", "N", "R", "F", "U", "X" };
    }
}
