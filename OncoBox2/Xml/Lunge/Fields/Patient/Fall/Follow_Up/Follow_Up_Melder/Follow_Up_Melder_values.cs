/*
 * Maps each Follow_Up_Melder code to a German and an English display text, and lists the codes in
 * a fixed order. The instance properties DE and EN return the same static dictionaries to every
 * instance, so a change made through one instance is seen by all. All holds the same six codes as
 * the keys of both dictionaries, so adding a code means adding it in all three places.
 */
namespace OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Follow_Up_Melder
{
    /// <summary>
    /// Code list of the field Follow_Up/Follow_Up_Melder.
    /// </summary>
    public class Follow_Up_Melder_values : IFieldValueNames
    {
        /// <summary>
        /// returns the German text for a given value.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> DE
        {
            // Returns the shared dictionary itself, not a copy. Looking up a code that is not a
            // key, such as "X", throws KeyNotFoundException from the indexer.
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
        /// Keys use the default case-sensitive comparer, so "kkr" does not match "KKR". A duplicate
        /// key here would throw when the type is initialized.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> DE_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"KKR","Klinisches Krebsregister"}
            , {"ZL","Zentrum / Leistungserbringer"}
            , {"KNW","Kooperationspartner des Netzwerks"}
            , {"PB","Patient / Bezugsperson"}
            , {"S","Sonstige"}
            , {"U","Unbekannt"}
        };

        /// <summary>
        /// Keeps the same keys as DE_val, so every code in All resolves in either language.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"KKR","Clinical cancer registry"}
            , {"ZL","Centre / care provider"}
            , {"KNW","Network partner"}
            , {"PB","Patient / relative"}
            , {"S","Other"}
            , {"U","Unknown"}
        };

        /// <summary>
        /// Get all possible values.
        /// </summary>
        public static readonly string[] All = new[]
        {
            "KKR",
            "ZL",
            "KNW",
            "PB",
            "S",
            "U",
        };
    };
}
