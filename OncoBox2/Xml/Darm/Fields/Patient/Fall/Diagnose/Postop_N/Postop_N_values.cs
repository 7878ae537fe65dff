using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.Postop_N
{
    /// <summary>Allowed values for Postop_N</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Postop_N_values: IFieldValueNames
    {
        /// <summary>NX</summary>
        public const string NX = "NX";
        /// <summary>N0</summary>
        public const string N0 = "N0";
        /// <summary>N1</summary>
        public const string N1 = "N1";
        /// <summary>N1a</summary>
        public const string N1a = "N1a";
        /// <summary>N1b</summary>
        public const string N1b = "N1b";
        /// <summary>N1c</summary>
        public const string N1c = "N1c";
        /// <summary>N2</summary>
        public const string N2 = "N2";
        /// <summary>N2a</summary>
        public const string N2a = "N2a";
        /// <summary>N2b</summary>
        public const string N2b = "N2b";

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
            { "NX", "NX" },
            { "N0", "N0" },
            { "N1", "N1" },
            { "N1a", "N1a" },
            { "N1b", "N1b" },
            { "N1c", "N1c" },
            { "N2", "N2" },
            { "N2a", "N2a" },
            { "N2b", "N2b" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "NX", "NX" },
            { "N0", "N0" },
            { "N1", "N1" },
            { "N1a", "N1a" },
            { "N1b", "N1b" },
            { "N1c", "N1c" },
            { "N2", "N2" },
            { "N2a", "N2a" },
            { "N2b", "N2b" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "NX", "N0", "N1", "N1a", "N1b", "N1c", "N2", "N2a", "N2b" };
    }
}
