namespace OncoBox2.Xml.Lunge.Fields.Patient.Stammdaten.Geschlecht
{
    /// <summary>
    /// Code list of the field Stammdaten/Geschlecht.
    /// </summary>
    public class Geschlecht_values : IFieldValueNames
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
              {"M","Männlich"}
            , {"W","Weiblich"}
            , {"D","Divers"}
            , {"U","Unbekannt"}
        };

        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"M","Male"}
            , {"W","Female"}
            , {"D","Diverse"}
            , {"U","Unknown"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "M",
            "W",
            "D",
            "U",
        };
    };
}
