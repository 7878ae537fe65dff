/*
 * Supplies the 13 allowed codes of the Praeth_T field, each with a German and an English display
 * text, through the DE and EN properties of IFieldValueNames and the static All array. Both text
 * tables map every code to itself, so the displayed text equals the stored code. All repeats the
 * codes in declaration order for callers that list or check them.
 */
namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.Praeth_T
{
    /// <summary>
    /// Code list of the field Diagnose/Praeth_T.
    /// </summary>
    public class Praeth_T_values : IFieldValueNames
    {
        /// <summary>
        /// returns the German text for a given value.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> DE
        {
            // Getter over a static field: all instances share one dictionary.
            get
            {
                // DE["T1mi"] returns "T1mi"; an unknown code throws KeyNotFoundException, while
                // TryGetValue returns false.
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
                // Returns the shared instance, not a copy, so changes made through it reach every
                // caller.
                return EN_val;
            }
        }

        /// <summary>
        /// Keys match exactly and case-sensitively: "T1" and "T1a" are distinct, and "tis" does not
        /// find "Tis".
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> DE_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"TX","TX"}
            , {"T0","T0"}
            , {"Tis","Tis"}
            , {"T1mi","T1mi"}
            , {"T1","T1"}
            , {"T1a","T1a"}
            , {"T1b","T1b"}
            , {"T1c","T1c"}
            , {"T2","T2"}
            , {"T2a","T2a"}
            , {"T2b","T2b"}
            , {"T3","T3"}
            , {"T4","T4"}
        };

        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"TX","TX"}
            , {"T0","T0"}
            , {"Tis","Tis"}
            , {"T1mi","T1mi"}
            , {"T1","T1"}
            , {"T1a","T1a"}
            , {"T1b","T1b"}
            , {"T1c","T1c"}
            , {"T2","T2"}
            , {"T2a","T2a"}
            , {"T2b","T2b"}
            , {"T3","T3"}
            , {"T4","T4"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "TX",
            "T0",
            "Tis",
            "T1mi",
            "T1",
            "T1a",
            "T1b",
            "T1c",
            "T2",
            "T2a",
            "T2b",
            "T3",
            "T4",
        };
    };
}
