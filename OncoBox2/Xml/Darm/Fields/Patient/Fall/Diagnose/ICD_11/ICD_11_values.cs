using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.ICD_11
{
    /// <summary>Allowed values for ICD_11</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class ICD_11_values: IFieldValueNames
    {
        /// <summary>Zäkum</summary>
        public const string _XA6J68 = "XA6J68";
        /// <summary>Appendix</summary>
        public const string _2B81 = "2B81";
        /// <summary>Colon ascendens</summary>
        public const string _XA3AL5 = "XA3AL5";
        /// <summary>Flexura coli dextra</summary>
        public const string _XA95L3 = "XA95L3";
        /// <summary>Colon transversum</summary>
        public const string _2B90_2 = "2B90.2";
        /// <summary>Flexura coli sinistra</summary>
        public const string _XA1PY9 = "XA1PY9";
        /// <summary>Colon descendens</summary>
        public const string _XA2G13 = "XA2G13";
        /// <summary>Colon sigmoideum</summary>
        public const string _2B90_3 = "2B90.3";
        /// <summary>Kolon, nicht näher bezeichnet</summary>
        public const string _2B90_Z = "2B90.Z";
        /// <summary>Rektum</summary>
        public const string _XA4KU2 = "XA4KU2";

        /// <summary>German field value names</summary>
        public Dictionary<string, string> DE
        {
            get { return DE_val; }
        }

        /// <summary>English field value names</summary>
        public Dictionary<string, string> EN
        {
            get { return EN_val; }
        }

        /// <summary>Field value names and descriptions in German</summary>
        private static readonly Dictionary<string, string> DE_val = new Dictionary<string, string>
        {
            { "XA6J68", "Zäkum" },
            { "2B81", "Appendix" },
            { "XA3AL5", "Colon ascendens" },
            { "XA95L3", "Flexura coli dextra" },
            { "2B90.2", "Colon transversum" },
            { "XA1PY9", "Flexura coli sinistra" },
            { "XA2G13", "Colon descendens" },
            { "2B90.3", "Colon sigmoideum" },
            { "2B90.Z", "Kolon, nicht näher bezeichnet" },
            { "XA4KU2", "Rektum" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "XA6J68", "Caecum" },
            { "2B81", "Appendix" },
            { "XA3AL5", "Ascending colon" },
            { "XA95L3", "Hepatic flexure" },
            { "2B90.2", "Transverse colon" },
            { "XA1PY9", "Splenic flexure" },
            { "XA2G13", "Descending colon" },
            { "2B90.3", "Sigmoid colon" },
            { "2B90.Z", "Colon, unspecified" },
            { "XA4KU2", "Rectum" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "XA6J68", "2B81", "XA3AL5", "XA95L3", "2B90.2", "XA1PY9", "XA2G13", "2B90.3", "2B90.Z", "XA4KU2" };
    }
}
