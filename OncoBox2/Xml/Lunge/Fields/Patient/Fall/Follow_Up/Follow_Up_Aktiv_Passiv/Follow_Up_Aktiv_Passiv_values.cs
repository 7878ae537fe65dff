namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Follow_Up_Aktiv_Passiv
{
    /// <summary>
    /// Code list of the field Follow_Up/Follow_Up_Aktiv_Passiv.
    /// </summary>
    public class Follow_Up_Aktiv_Passiv_values : IFieldValueNames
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
              {"A","Aktiv"}
            , {"P","Passiv"}
        };

        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"A","Active"}
            , {"P","Passive"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "A",
            "P",
        };
    };
}
