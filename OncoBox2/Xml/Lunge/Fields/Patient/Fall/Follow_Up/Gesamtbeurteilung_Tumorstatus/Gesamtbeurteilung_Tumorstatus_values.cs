/*
 * Maps the nine one-letter codes of the Gesamtbeurteilung_Tumorstatus field to German and English
 * texts through the DE and EN properties, with All giving the codes as an ordered array. The keys
 * are the same in both dictionaries and in All, so a code valid in one is valid in all three; for
 * example V gives "Vollständige Remission" and "Complete remission".
 */
namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Gesamtbeurteilung_Tumorstatus
{
    /// <summary>
    /// Code list of the field Follow_Up/Gesamtbeurteilung_Tumorstatus.
    /// </summary>
    public class Gesamtbeurteilung_Tumorstatus_values : IFieldValueNames
    {
        /// <summary>
        /// returns the German text for a given value.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> DE
        {
            // Static backing field: every instance returns the same dictionary object.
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
                // An unlisted code or a null key makes the indexer throw rather than return null.
                return EN_val;
            }
        }

        /// <summary>
        /// Single-letter keys are case-sensitive, so "v" is not found; P reads "Progression" in
        /// both languages.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> DE_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"V","Vollständige Remission"}
            , {"T","Teilremission"}
            , {"K","Keine Änderung"}
            , {"P","Progression"}
            , {"D","Divergentes Geschehen"}
            , {"B","Klinische Besserung"}
            , {"Y","Rezidiv"}
            , {"U","Beurteilung unmöglich"}
            , {"X","Fehlende Angabe"}
        };

        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"V","Complete remission"}
            , {"T","Partial remission"}
            , {"K","No change"}
            , {"P","Progression"}
            , {"D","Divergent course"}
            , {"B","Clinical improvement"}
            , {"Y","Recurrence"}
            , {"U","Assessment impossible"}
            , {"X","Not stated"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "V",
            "T",
            "K",
            "P",
            "D",
            "B",
            "Y",
            "U",
            "X",
        };
    };
}
