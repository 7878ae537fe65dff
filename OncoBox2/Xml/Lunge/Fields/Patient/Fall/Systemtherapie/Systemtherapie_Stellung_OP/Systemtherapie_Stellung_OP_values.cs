namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Systemtherapie.Systemtherapie_Stellung_OP
{
    /// <summary>
    /// Code list of the field Systemtherapie/Systemtherapie_Stellung_OP.
    /// </summary>
    public class Systemtherapie_Stellung_OP_values : IFieldValueNames
    {
        /// <summary>
        /// returns the German text for a given value.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> DE
        {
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
                return EN_val;
            }
        }

        private static readonly System.Collections.Generic.Dictionary<string, string> DE_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"O","Ohne Bezug zu einer operativen Therapie"}
            , {"N","Neoadjuvant"}
            , {"A","Adjuvant"}
            , {"I","Intraoperativ"}
            , {"S","Sonstiges"}
        };

        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"O","Not related to surgery"}
            , {"N","Neoadjuvant"}
            , {"A","Adjuvant"}
            , {"I","Intraoperative"}
            , {"S","Other"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "O",
            "N",
            "A",
            "I",
            "S",
        };
    };
}
