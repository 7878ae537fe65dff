using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Brust.Fields.Patient.Fall.Diagnose.Praeth_T
{
    /// <summary>Allowed values for Praeth_T</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Praeth_T_values: IFieldValueNames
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
            { "TX", "TX" },
            { "T0", "T0" },
            { "Tis", "Tis" },
            { "T1mi", "T1mi" },
            { "T1a", "T1a" },
            { "T1b", "T1b" },
            { "T1c", "T1c" },
            { "T1", "T1" },
            { "T2", "T2" },
            { "T3", "T3" },
            { "T4a", "T4a" },
            { "T4b", "T4b" },
            { "T4c", "T4c" },
            { "T4d", "T4d" },
            { "T4", "T4" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "TX", "TX" },
            { "T0", "T0" },
            { "Tis", "Tis" },
            { "T1mi", "T1mi" },
            { "T1a", "T1a" },
            { "T1b", "T1b" },
            { "T1c", "T1c" },
            { "T1", "T1" },
            { "T2", "T2" },
            { "T3", "T3" },
            { "T4a", "T4a" },
            { "T4b", "T4b" },
            { "T4c", "T4c" },
            { "T4d", "T4d" },
            { "T4", "T4" },
        };

        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "TX", "T0", "Tis", "T1mi", "T1a", "T1b", "T1c", "T1", "T2", "T3", "T4a", "T4b", "T4c", "T4d", "T4" };
    }
}
