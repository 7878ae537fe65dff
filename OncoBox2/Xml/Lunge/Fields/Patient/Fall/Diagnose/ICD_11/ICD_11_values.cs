namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.ICD_11
{
    /// <summary>
    /// Code list of the field Diagnose/ICD_11.
    /// </summary>
    public class ICD_11_values : IFieldValueNames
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
              {"XA9TC5","Hauptbronchus"}
            , {"XA9HN5","Lungenoberlappen"}
            , {"XA1N36","Lungenmittellappen"}
            , {"XA7L34","Lungenunterlappen"}
            , {"2D60.1","Intrathorakaler Lymphknoten"}
        };

        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"XA9TC5","Main bronchus"}
            , {"XA9HN5","Upper lobe of lung"}
            , {"XA1N36","Middle lobe of the lung"}
            , {"XA7L34","Lower lobe of lung"}
            , {"2D60.1","Intrathoracic lymph node"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "XA9TC5",
            "XA9HN5",
            "XA1N36",
            "XA7L34",
            "2D60.1",
        };
    };
}
