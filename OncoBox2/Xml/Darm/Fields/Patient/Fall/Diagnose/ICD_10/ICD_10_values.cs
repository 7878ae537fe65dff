using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.ICD_10
{
    /// <summary>Allowed values for ICD_10</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class ICD_10_values: IFieldValueNames
    {
        /// <summary>Zäkum</summary>
        public const string _C18_0 = "C18.0";
        /// <summary>Appendix</summary>
        public const string _C18_1 = "C18.1";
        /// <summary>Colon ascendens</summary>
        public const string _C18_2 = "C18.2";
        /// <summary>Flexura coli dextra</summary>
        public const string _C18_3 = "C18.3";
        /// <summary>Colon transversum</summary>
        public const string _C18_4 = "C18.4";
        /// <summary>Flexura coli sinistra</summary>
        public const string _C18_5 = "C18.5";
        /// <summary>Colon descendens</summary>
        public const string _C18_6 = "C18.6";
        /// <summary>Colon sigmoideum</summary>
        public const string _C18_7 = "C18.7";
        /// <summary>Kolon, mehrere Teilbereiche überlappend</summary>
        public const string _C18_8 = "C18.8";
        /// <summary>Kolon, nicht näher bezeichnet</summary>
        public const string _C18_9 = "C18.9";
        /// <summary>Rektum</summary>
        public const string _C20 = "C20";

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
            { "C18.0", "Zäkum" },
            { "C18.1", "Appendix" },
            { "C18.2", "Colon ascendens" },
            { "C18.3", "Flexura coli dextra" },
            { "C18.4", "Colon transversum" },
            { "C18.5", "Flexura coli sinistra" },
            { "C18.6", "Colon descendens" },
            { "C18.7", "Colon sigmoideum" },
            { "C18.8", "Kolon, mehrere Teilbereiche überlappend" },
            { "C18.9", "Kolon, nicht näher bezeichnet" },
            { "C20", "Rektum" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "C18.0", "Caecum" },
            { "C18.1", "Appendix" },
            { "C18.2", "Ascending colon" },
            { "C18.3", "Hepatic flexure" },
            { "C18.4", "Transverse colon" },
            { "C18.5", "Splenic flexure" },
            { "C18.6", "Descending colon" },
            { "C18.7", "Sigmoid colon" },
            { "C18.8", "Overlapping lesion of colon" },
            { "C18.9", "Colon, unspecified" },
            { "C20", "Rectum" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "C18.0", "C18.1", "C18.2", "C18.3", "C18.4", "C18.5", "C18.6", "C18.7", "C18.8", "C18.9", "C20" };
    }
}
