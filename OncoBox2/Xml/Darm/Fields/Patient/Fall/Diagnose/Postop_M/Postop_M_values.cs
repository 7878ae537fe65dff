using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.Postop_M
{
    /// <summary>Allowed values for Postop_M</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Postop_M_values: IFieldValueNames
    {
        /// <summary>MX</summary>
        public const string MX = "MX";
        /// <summary>M0</summary>
        public const string M0 = "M0";
        /// <summary>M1</summary>
        public const string M1 = "M1";
        /// <summary>M1a</summary>
        public const string M1a = "M1a";
        /// <summary>M1b</summary>
        public const string M1b = "M1b";
        /// <summary>M1c</summary>
        public const string M1c = "M1c";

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
            { "MX", "MX" },
            { "M0", "M0" },
            { "M1", "M1" },
            { "M1a", "M1a" },
            { "M1b", "M1b" },
            { "M1c", "M1c" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "MX", "MX" },
            { "M0", "M0" },
            { "M1", "M1" },
            { "M1a", "M1a" },
            { "M1b", "M1b" },
            { "M1c", "M1c" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "MX", "M0", "M1", "M1a", "M1b", "M1c" };
    }
}
