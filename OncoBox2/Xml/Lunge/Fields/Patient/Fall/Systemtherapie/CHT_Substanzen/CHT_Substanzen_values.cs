/*
 * Maps each substance code of the Systemtherapie/CHT_Substanzen list to a German and an English
 * name, and lists the same eight codes in All. Both properties hand out static dictionaries shared
 * by every instance, so a lookup is a plain key search: DE["L01CB01"] gives "Etoposid", and
 * EN["L01CB01"] gives "Etoposide".
 */
namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Systemtherapie.CHT_Substanzen
{
    /// <summary>
    /// Code list of the field Systemtherapie/CHT_Substanzen.
    /// </summary>
    public class CHT_Substanzen_values : IFieldValueNames
    {
        /// <summary>
        /// returns the German text for a given value.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> DE
        {
            get
            {
                // Every instance returns this one static dictionary, not a copy, so an entry added
                // or removed through it is seen by all users; indexing with an unlisted code
                // throws KeyNotFoundException, while TryGetValue returns false.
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
        /// Keys compare ordinally and case-sensitively, so "l01xa01" is not found; a repeated key
        /// here would make the collection initializer throw while the class initializes.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> DE_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"L01XA01","Cisplatin"}
            , {"L01XA02","Carboplatin"}
            , {"L01CB01","Etoposid"}
            , {"L01BA04","Pemetrexed"}
            , {"L01CD01","Paclitaxel"}
            , {"L01CD02","Docetaxel"}
            , {"L01BC05","Gemcitabin"}
            , {"L01CA04","Vinorelbin"}
        };

        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"L01XA01","Cisplatin"}
            , {"L01XA02","Carboplatin"}
            , {"L01CB01","Etoposide"}
            , {"L01BA04","Pemetrexed"}
            , {"L01CD01","Paclitaxel"}
            , {"L01CD02","Docetaxel"}
            , {"L01BC05","Gemcitabine"}
            , {"L01CA04","Vinorelbine"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "L01XA01",
            "L01XA02",
            "L01CB01",
            "L01BA04",
            "L01CD01",
            "L01CD02",
            "L01BC05",
            "L01CA04",
        };
    };
}
