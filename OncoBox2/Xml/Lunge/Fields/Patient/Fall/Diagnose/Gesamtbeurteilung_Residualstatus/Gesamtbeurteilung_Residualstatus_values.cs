namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.Gesamtbeurteilung_Residualstatus
{
    /// <summary>
    /// Code list of the field Diagnose/Gesamtbeurteilung_Residualstatus.
    /// </summary>
    public class Gesamtbeurteilung_Residualstatus_values : IFieldValueNames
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
              {"R0","Kein Residualtumor"}
            , {"R1","Mikroskopischer Residualtumor"}
            , {"R2","Makroskopischer Residualtumor"}
            , {"RX","Unbekannt"}
        };

        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"R0","No residual tumour"}
            , {"R1","Microscopic residual tumour"}
            , {"R2","Macroscopic residual tumour"}
            , {"RX","Unknown"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "R0",
            "R1",
            "R2",
            "RX",
        };
    };
}
