/*
 * Translates the Systemtherapie_Therapieart codes into German and English labels and exposes the
 * ten codes in All, in the same order as the dictionaries. Combined therapies are codes of their
 * own, not sums of others: "CIZ" is one key meaning chemo-, immunotherapy and targeted substances,
 * and nothing here splits it into "CH", "IM" and "ZS".
 */
namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Systemtherapie.Systemtherapie_Therapieart
{
    /// <summary>
    /// Code list of the field Systemtherapie/Systemtherapie_Therapieart.
    /// </summary>
    public class Systemtherapie_Therapieart_values : IFieldValueNames
    {
        /// <summary>
        /// returns the German text for a given value.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> DE
        {
            get
            {
                // Returns the shared static dictionary itself, so any change made through it
                // reaches every instance.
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
                return EN_val;
            }
        }

        /// <summary>
        /// DE_val, EN_val and All must list the same keys; a code added to All alone would appear
        /// as a valid choice but fail a lookup here with KeyNotFoundException.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> DE_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"CH","Chemotherapie"}
            , {"HO","Hormontherapie"}
            , {"IM","Immuntherapie"}
            , {"ZS","Zielgerichtete Substanzen"}
            , {"CI","Chemo- + Immuntherapie"}
            , {"CZ","Chemotherapie + zielgerichtete Substanzen"}
            , {"IZ","Immuntherapie + zielgerichtete Substanzen"}
            , {"CIZ","Chemo- + Immuntherapie + zielgerichtete Substanzen"}
            , {"AS","Active Surveillance"}
            , {"SO","Sonstiges"}
        };

        /// <summary>
        /// The English texts are worded separately from the German ones, e.g. "CI" maps to "Chemo-
        /// and immunotherapy" here and to "Chemo- + Immuntherapie" in DE_val.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"CH","Chemotherapy"}
            , {"HO","Hormone therapy"}
            , {"IM","Immunotherapy"}
            , {"ZS","Targeted substances"}
            , {"CI","Chemo- and immunotherapy"}
            , {"CZ","Chemotherapy and targeted substances"}
            , {"IZ","Immunotherapy and targeted substances"}
            , {"CIZ","Chemo-, immunotherapy and targeted substances"}
            , {"AS","Active surveillance"}
            , {"SO","Other"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "CH",
            "HO",
            "IM",
            "ZS",
            "CI",
            "CZ",
            "IZ",
            "CIZ",
            "AS",
            "SO",
        };
    };
}
