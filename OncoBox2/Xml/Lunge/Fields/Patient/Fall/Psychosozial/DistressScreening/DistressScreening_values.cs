namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Psychosozial.DistressScreening
{
    /// <summary>
    /// Code list of the field Psychosozial/DistressScreening.
    /// </summary>
    public class DistressScreening_values : IFieldValueNames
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
              {"J","Ja"}
            , {"N","Nein"}
            , {"U","Unbekannt"}
        };

        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"J","Yes"}
            , {"N","No"}
            , {"U","Unknown"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "J",
            "N",
            "U",
        };
    };
}
