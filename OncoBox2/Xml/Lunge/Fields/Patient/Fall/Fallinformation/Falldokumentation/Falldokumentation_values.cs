namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Fallinformation.Falldokumentation
{
    /// <summary>
    /// Code list of the field Fallinformation/Falldokumentation.
    /// </summary>
    public class Falldokumentation_values : IFieldValueNames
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
              {"A","Abgeschlossen"}
            , {"O","Offen"}
        };

        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"A","Completed"}
            , {"O","Open"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "A",
            "O",
        };
    };
}
