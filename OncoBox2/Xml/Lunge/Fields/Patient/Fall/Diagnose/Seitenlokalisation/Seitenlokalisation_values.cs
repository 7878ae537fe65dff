namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.Seitenlokalisation
{
    /// <summary>
    /// Code list of the field Diagnose/Seitenlokalisation.
    /// </summary>
    public class Seitenlokalisation_values : IFieldValueNames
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
              {"L","Links"}
            , {"R","Rechts"}
            , {"B","Beidseits"}
            , {"M","Mittellinie"}
            , {"U","Unbekannt"}
        };

        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"L","Left"}
            , {"R","Right"}
            , {"B","Both sides"}
            , {"M","Midline"}
            , {"U","Unknown"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "L",
            "R",
            "B",
            "M",
            "U",
        };
    };
}
