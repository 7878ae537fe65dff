using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Brust.Fields.Patient.Fall.Diagnose.Postop_N
{
    /// <summary>Allowed values for Postop_N</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Postop_N_values: IFieldValueNames
    {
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
            { "N1mi", "N1mi" },
            { "N1a", "N1a" },
            { "N1b", "N1b" },
            { "N1c", "N1c" },
            { "N1", "N1" },
            { "N2a", "N2a" },
            { "N2b", "N2b" },
            { "N2", "N2" },
            { "N3a", "N3a" },
            { "N3b", "N3b" },
            { "N3c", "N3c" },
            { "N3", "N3" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "NX", "NX" },
            { "N0", "N0" },
            { "N1mi", "N1mi" },
            { "N1a", "N1a" },
            { "N1b", "N1b" },
            { "N1c", "N1c" },
            { "N1", "N1" },
            { "N2a", "N2a" },
            { "N2b", "N2b" },
            { "N2", "N2" },
            { "N3a", "N3a" },
            { "N3b", "N3b" },
            { "N3c", "N3c" },
            { "N3", "N3" },
        };

        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "NX", "N0", "N1mi", "N1a", "N1b", "N1c", "N1", "N2a", "N2b", "N2", "N3a", "N3b", "N3c", "N3" };
    }
}
