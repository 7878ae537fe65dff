namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Anamnese.KomorbiditaetenVorDiagnose
{
    /// <summary>
    /// Code list of the field Anamnese/KomorbiditaetenVorDiagnose.
    /// </summary>
    public class KomorbiditaetenVorDiagnose_values : IFieldValueNames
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
              {"0","Keine"}
            , {"K","Kardiovaskulär"}
            , {"P","Pulmonal"}
            , {"D","Diabetes mellitus"}
            , {"R","Renal"}
            , {"S","Sonstige"}
        };

        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"0","None"}
            , {"K","Cardiovascular"}
            , {"P","Pulmonary"}
            , {"D","Diabetes mellitus"}
            , {"R","Renal"}
            , {"S","Other"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "0",
            "K",
            "P",
            "D",
            "R",
            "S",
        };
    };
}
