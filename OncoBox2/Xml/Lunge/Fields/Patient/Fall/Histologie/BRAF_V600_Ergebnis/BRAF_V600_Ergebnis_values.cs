namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Histologie.BRAF_V600_Ergebnis
{
    /// <summary>
    /// Code list of the field Histologie/BRAF_V600_Ergebnis.
    /// </summary>
    public class BRAF_V600_Ergebnis_values : IFieldValueNames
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
              {"P","Mutation nachgewiesen"}
            , {"N","Keine Mutation nachgewiesen"}
            , {"U","Nicht auswertbar"}
        };

        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"P","Mutation detected"}
            , {"N","No mutation detected"}
            , {"U","Not evaluable"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "P",
            "N",
            "U",
        };
    };
}
