using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Prostata.Fields.Patient.Fall.Diagnose.Postop_T
{
    /// <summary>Allowed values for Postop_T</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Postop_T_values: IFieldValueNames
    {
        /// <summary>T0</summary>
        public const string T0 = "T0";
        /// <summary>T2</summary>
        public const string T2 = "T2";
        /// <summary>T3</summary>
        public const string T3 = "T3";
        /// <summary>T3a</summary>
        public const string T3a = "T3a";
        /// <summary>T3b</summary>
        public const string T3b = "T3b";
        /// <summary>T4</summary>
        public const string T4 = "T4";
        /// <summary>TX</summary>
        public const string TX = "TX";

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
            { "T0", "T0" },
            { "T2", "T2" },
            { "T3", "T3" },
            { "T3a", "T3a" },
            { "T3b", "T3b" },
            { "T4", "T4" },
            { "TX", "TX" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "T0", "T0" },
            { "T2", "T2" },
            { "T3", "T3" },
            { "T3a", "T3a" },
            { "T3b", "T3b" },
            { "T4", "T4" },
            { "TX", "TX" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "T0", "T2", "T3", "T3a", "T3b", "T4", "TX" };
    }
}
