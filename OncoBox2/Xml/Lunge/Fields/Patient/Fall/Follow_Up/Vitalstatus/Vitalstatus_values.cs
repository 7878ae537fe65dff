namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Vitalstatus
{
    /// <summary>
    /// Code list of the field Follow_Up/Vitalstatus.
    /// </summary>
    public class Vitalstatus_values : IFieldValueNames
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
              {"L","Lebend"}
            , {"T","Verstorben"}
        };

        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"L","Alive"}
            , {"T","Deceased"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "L",
            "T",
        };
    };
}
