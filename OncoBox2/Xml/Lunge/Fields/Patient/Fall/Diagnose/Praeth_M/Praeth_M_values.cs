namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.Praeth_M
{
    /// <summary>
    /// Code list of the field Diagnose/Praeth_M.
    /// </summary>
    public class Praeth_M_values : IFieldValueNames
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
              {"MX","MX"}
            , {"M0","M0"}
            , {"M1","M1"}
            , {"M1a","M1a"}
            , {"M1b","M1b"}
            , {"M1c","M1c"}
        };

        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"MX","MX"}
            , {"M0","M0"}
            , {"M1","M1"}
            , {"M1a","M1a"}
            , {"M1b","M1b"}
            , {"M1c","M1c"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "MX",
            "M0",
            "M1",
            "M1a",
            "M1b",
            "M1c",
        };
    };
}
