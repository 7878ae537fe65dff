/*
 * Maps the seven ICD-10 codes allowed for this lung diagnosis field to German and English titles
 * and lists them in All, with the same codes in the same order in all three. DE and EN return
 * shared static dictionaries, so a change made through one instance is seen by every instance.
 */
namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.ICD_10
{
    /// <summary>
    /// Code list of the field Diagnose/ICD_10.
    /// </summary>
    public class ICD_10_values : IFieldValueNames
    {
        /// <summary>
        /// returns the German text for a given value.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> DE
        {
            // Returns the same static dictionary on every call; it is not a copy.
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

        /// <summary>
        /// Keys use the default case-sensitive comparer, so "c34.0" is not found, and indexing an
        /// unlisted code such as "C34.4" throws KeyNotFoundException.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> DE_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"C34.0","Hauptbronchus"}
            , {"C34.1","Lungenoberlappen"}
            , {"C34.2","Lungenmittellappen"}
            , {"C34.3","Lungenunterlappen"}
            , {"C34.8","Lunge, mehrere Teilbereiche überlappend"}
            , {"C34.9","Lunge o.n.A"}
            , {"C77.1","Intrathorakaler Lymphknoten"}
        };

        /// <summary>
        /// Must hold exactly the keys of DE_val; a duplicate key in either initializer throws when
        /// the type is first used.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"C34.0","Main bronchus"}
            , {"C34.1","Upper lobe of lung"}
            , {"C34.2","Middle lobe of the lung"}
            , {"C34.3","Lower lobe of lung"}
            , {"C34.8","Lung, overlapping several parts"}
            , {"C34.9","Lung n.e.c."}
            , {"C77.1","Intrathoracic lymph node"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "C34.0",
            "C34.1",
            "C34.2",
            "C34.3",
            "C34.8",
            "C34.9",
            "C77.1",
        };
    };
}
