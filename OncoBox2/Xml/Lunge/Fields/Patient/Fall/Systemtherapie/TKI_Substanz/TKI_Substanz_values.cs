/*
 * Maps the substance codes of Systemtherapie/TKI_Substanz to display names in German and English,
 * and All holds the same eight codes. DE and EN return static dictionaries whose texts are
 * identical, so either one gives "Osimertinib" for "L01EB04".
 */
namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Systemtherapie.TKI_Substanz
{
    /// <summary>
    /// Code list of the field Systemtherapie/TKI_Substanz.
    /// </summary>
    public class TKI_Substanz_values : IFieldValueNames
    {
        /// <summary>
        /// returns the German text for a given value.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> DE
        {
            get
            {
                // The same dictionary object on every call and for every instance; an unlisted
                // code throws on indexing, so TryGetValue suits input that has not been checked.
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
        /// Keys match case-sensitively; a repeated key would make class initialization throw, which
        /// surfaces as TypeInitializationException on first use.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> DE_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"L01EB01","Gefitinib"}
            , {"L01EB02","Erlotinib"}
            , {"L01EB03","Afatinib"}
            , {"L01EB04","Osimertinib"}
            , {"L01ED01","Crizotinib"}
            , {"L01ED03","Alectinib"}
            , {"L01ED04","Brigatinib"}
            , {"L01ED05","Lorlatinib"}
        };

        /// <summary>
        /// Kept as its own dictionary even though every text equals the German one, so an English
        /// name can change without touching DE_val.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"L01EB01","Gefitinib"}
            , {"L01EB02","Erlotinib"}
            , {"L01EB03","Afatinib"}
            , {"L01EB04","Osimertinib"}
            , {"L01ED01","Crizotinib"}
            , {"L01ED03","Alectinib"}
            , {"L01ED04","Brigatinib"}
            , {"L01ED05","Lorlatinib"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "L01EB01",
            "L01EB02",
            "L01EB03",
            "L01EB04",
            "L01ED01",
            "L01ED03",
            "L01ED04",
            "L01ED05",
        };
    };
}
