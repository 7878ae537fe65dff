/*
 * Fifteen stage codes each map to a title equal to the code itself in both languages, so a title
 * lookup returns its key unchanged. The grouped stages IA and IV sit beside their subdivisions
 * IA1–IA3 and IVA–IVB as separate valid codes.
 */
namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.Postop_Stadium
{
    /// <summary>
    /// Code list of the field Diagnose/Postop_Stadium.
    /// </summary>
    public class Postop_Stadium_values : IFieldValueNames
    {
        /// <summary>
        /// returns the German text for a given value.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> DE
        {
            get
            {
                // This is a shared static table, and every instance returns the same dictionary
                // object.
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
        /// Keys compare ordinally and case-sensitively, so "okk" or "ia" are not found. An unknown
        /// key makes the indexer throw KeyNotFoundException, while TryGetValue returns false.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> DE_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"0","0"}
            , {"Okk","Okk"}
            , {"IA","IA"}
            , {"IA1","IA1"}
            , {"IA2","IA2"}
            , {"IA3","IA3"}
            , {"IB","IB"}
            , {"IIA","IIA"}
            , {"IIB","IIB"}
            , {"IIIA","IIIA"}
            , {"IIIB","IIIB"}
            , {"IIIC","IIIC"}
            , {"IV","IV"}
            , {"IVA","IVA"}
            , {"IVB","IVB"}
        };

        /// <summary>
        /// This table must list the same fifteen keys as DE_val and All, or GetTitles with "EN"
        /// misses codes the German table knows; for example, "IIIC" maps to "IIIC" in both.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"0","0"}
            , {"Okk","Okk"}
            , {"IA","IA"}
            , {"IA1","IA1"}
            , {"IA2","IA2"}
            , {"IA3","IA3"}
            , {"IB","IB"}
            , {"IIA","IIA"}
            , {"IIB","IIB"}
            , {"IIIA","IIIA"}
            , {"IIIB","IIIB"}
            , {"IIIC","IIIC"}
            , {"IV","IV"}
            , {"IVA","IVA"}
            , {"IVB","IVB"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "0",
            "Okk",
            "IA",
            "IA1",
            "IA2",
            "IA3",
            "IB",
            "IIA",
            "IIB",
            "IIIA",
            "IIIB",
            "IIIC",
            "IV",
            "IVA",
            "IVB",
        };
    };
}
