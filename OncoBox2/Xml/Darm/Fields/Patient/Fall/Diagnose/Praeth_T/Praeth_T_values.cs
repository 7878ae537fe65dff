using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.Praeth_T
{
    /// <summary>Allowed values for Praeth_T</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Praeth_T_values: IFieldValueNames
    {
        /// <summary>TX</summary>
        public const string TX = "TX";
        /// <summary>T0</summary>
        public const string T0 = "T0";
        /// <summary>Tis</summary>
        public const string Tis = "Tis";
        /// <summary>T1</summary>
        public const string T1 = "T1";
        /// <summary>T2</summary>
        public const string T2 = "T2";
        /// <summary>T3</summary>
        public const string T3 = "T3";
        /// <summary>T4</summary>
        public const string T4 = "T4";
        /// <summary>T4a</summary>
        public const string T4a = "T4a";
        /// <summary>T4b</summary>
        public const string T4b = "T4b";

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
            { "T1", "T1" },
            { "T2", "T2" },
            { "T3", "T3" },
            { "T4", "T4" },
            { "T4a", "T4a" },
            { "T4b", "T4b" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "TX", "TX" },
            { "T0", "T0" },
            { "Tis", "Tis" },
            { "T1", "T1" },
            { "T2", "T2" },
            { "T3", "T3" },
            { "T4", "T4" },
            { "T4a", "T4a" },
            { "T4b", "T4b" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "TX", "T0", "Tis", "T1", "T2", "T3", "T4", "T4a", "T4b" };
    }
}
