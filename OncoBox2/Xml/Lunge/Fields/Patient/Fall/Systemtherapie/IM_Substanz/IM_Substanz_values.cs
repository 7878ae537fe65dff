/*
 * Maps each code of the Systemtherapie/IM_Substanz field to a German and an English display text,
 * and lists the allowed codes in All. DE and EN return static dictionaries, so every instance
 * shares the same two tables.
 */
namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Systemtherapie.IM_Substanz
{
    /// <summary>
    /// Code list of the field Systemtherapie/IM_Substanz.
    /// </summary>
    public class IM_Substanz_values : IFieldValueNames
    {
        /// <summary>
        /// returns the German text for a given value.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> DE
        {
            get
            {
                // Returns the shared dictionary itself, not a copy, so any change made through it
                // is seen program-wide.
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
                // Same sharing as DE: edits through EN change the table for every instance.
                return EN_val;
            }
        }

        /// <summary>
        /// Keys are the codes stored in the field; the German texts equal the English ones here.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> DE_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"L01FF01","Nivolumab"}
            , {"L01FF02","Pembrolizumab"}
            , {"L01FF03","Durvalumab"}
            , {"L01FF05","Atezolizumab"}
            , {"L01FF06","Cemiplimab"}
            , {"L01FX20","Tremelimumab"}
        };

        /// <summary>
        /// Must hold the same keys as DE_val and All, or the indexer throws KeyNotFoundException
        /// for a code that All allows.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"L01FF01","Nivolumab"}
            , {"L01FF02","Pembrolizumab"}
            , {"L01FF03","Durvalumab"}
            , {"L01FF05","Atezolizumab"}
            , {"L01FF06","Cemiplimab"}
            , {"L01FX20","Tremelimumab"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "L01FF01",
            "L01FF02",
            "L01FF03",
            "L01FF05",
            "L01FF06",
            "L01FX20",
        };
    };
}
