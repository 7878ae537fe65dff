namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.Zertifizierung
{
    /// <summary>
    /// Code list of the field Diagnose/Zertifizierung.
    /// </summary>
    public class Zertifizierung_values : IFieldValueNames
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
              {"0","Primärfall des Zentrums"}
            , {"1","Zentrumsfall, kein Primärfall"}
            , {"2","Kein Zentrumsfall"}
        };

        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"0","Primary case of the centre"}
            , {"1","Centre case, not a primary case"}
            , {"2","No centre case"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "0",
            "1",
            "2",
        };
    };
}
