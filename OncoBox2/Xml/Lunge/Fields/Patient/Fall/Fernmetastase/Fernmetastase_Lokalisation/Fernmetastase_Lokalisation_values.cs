/*
 * Translates the nine three-letter codes of the Fernmetastase_Lokalisation field into German and
 * English organ names via the DE and EN properties, and lists the codes in the static All array.
 * The two dictionaries hold the same keys in the same order, so one code resolves in either
 * language; for example HEP gives "Leber" in DE and "Liver" in EN.
 */
namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Fernmetastase.Fernmetastase_Lokalisation
{
    /// <summary>
    /// Code list of the field Fernmetastase/Fernmetastase_Lokalisation.
    /// </summary>
    public class Fernmetastase_Lokalisation_values : IFieldValueNames
    {
        /// <summary>
        /// returns the German text for a given value.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> DE
        {
            get
            {
                // Returns the static table itself, which every instance and caller share.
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
                // A code missing from the table, such as a lower-case "hep", makes the indexer
                // throw KeyNotFoundException.
                return EN_val;
            }
        }

        /// <summary>
        /// PLE gives the same text, "Pleura", in both tables.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> DE_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"PUL","Lunge"}
            , {"OSS","Knochen"}
            , {"HEP","Leber"}
            , {"BRA","Hirn"}
            , {"LYM","Lymphknoten"}
            , {"PLE","Pleura"}
            , {"ADR","Nebennieren"}
            , {"SKI","Haut"}
            , {"OTH","Andere Organe"}
        };

        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"PUL","Lung"}
            , {"OSS","Bone"}
            , {"HEP","Liver"}
            , {"BRA","Brain"}
            , {"LYM","Lymph nodes"}
            , {"PLE","Pleura"}
            , {"ADR","Adrenal glands"}
            , {"SKI","Skin"}
            , {"OTH","Other organs"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "PUL",
            "OSS",
            "HEP",
            "BRA",
            "LYM",
            "PLE",
            "ADR",
            "SKI",
            "OTH",
        };
    };
}
