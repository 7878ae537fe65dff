namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.Praeth_N
{
    /// <summary>
    /// Code list of the field Diagnose/Praeth_N.
    /// </summary>
    public class Praeth_N_values : IFieldValueNames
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
              {"NX","NX"}
            , {"N0","N0"}
            , {"N1","N1"}
            , {"N2","N2"}
            , {"N3","N3"}
        };

        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"NX","NX"}
            , {"N0","N0"}
            , {"N1","N1"}
            , {"N2","N2"}
            , {"N3","N3"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "NX",
            "N0",
            "N1",
            "N2",
            "N3",
        };
    };
}
