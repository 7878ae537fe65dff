/*
 * Provides the eight codes of the Verlauf_Tumorstatus_Lymphknoten field with German and English
 * display texts via DE and EN, plus the ordered All array for listing or checking codes. The keys
 * are identical across both dictionaries and All, so any code in All resolves in both languages;
 * for example R gives "Rezidiv" and "Recurrence".
 */
namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Verlauf_Tumorstatus_Lymphknoten
{
    /// <summary>
    /// Code list of the field Follow_Up/Verlauf_Tumorstatus_Lymphknoten.
    /// </summary>
    public class Verlauf_Tumorstatus_Lymphknoten_values : IFieldValueNames
    {
        /// <summary>
        /// returns the German text for a given value.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> DE
        {
            // Static backing data: all instances hand out the same dictionary.
            get
            {
                return DE_val;
            }
        }

        /// <summary>
        /// returns the English text for a given value.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> EN
        {
            get
            {
                // Returns the field itself, not a copy, so entries added through it would be seen
                // by every caller.
                return EN_val;
            }
        }

        private static readonly System.Collections.Generic.Dictionary<string, string> DE_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"K","Kein Tumor nachweisbar"}
            , {"T","Tumorreste (Residualtumor)"}
            , {"P","Tumorreste (Residualtumor) Progress"}
            , {"N","Tumorreste (Residualtumor) No Change"}
            , {"R","Rezidiv"}
            , {"F","Fraglicher Befund"}
            , {"U","Unbekannt"}
            , {"X","Fehlende Angabe"}
        };

        /// <summary>
        /// Keys compare case-sensitively, so "u" is not found, though "U" gives "Unknown".
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"K","No tumour detectable"}
            , {"T","Residual tumour"}
            , {"P","Residual tumour, progression"}
            , {"N","Residual tumour, no change"}
            , {"R","Recurrence"}
            , {"F","Questionable finding"}
            , {"U","Unknown"}
            , {"X","Not stated"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "K",
            "T",
            "P",
            "N",
            "R",
            "F",
            "U",
            "X",
        };
    };
}
