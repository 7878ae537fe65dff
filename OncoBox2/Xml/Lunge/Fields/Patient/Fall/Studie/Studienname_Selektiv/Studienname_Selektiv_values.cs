namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Studie.Studienname_Selektiv
{
    /// <summary>
    /// Code list of the field Studie/Studienname_Selektiv.
    /// </summary>
    public class Studienname_Selektiv_values : IFieldValueNames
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
              {"DN","DigiNet"}
            , {"S","Sonstige selektive Studie"}
        };

        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"DN","DigiNet"}
            , {"S","Other selective study"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "DN",
            "S",
        };
    };
}
