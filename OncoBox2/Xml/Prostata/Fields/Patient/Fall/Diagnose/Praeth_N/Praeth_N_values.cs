using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Prostata.Fields.Patient.Fall.Diagnose.Praeth_N
{
    /// <summary>Allowed values for Praeth_N</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Praeth_N_values: IFieldValueNames
    {
        /// <summary>N0</summary>
        public const string N0 = "N0";
        /// <summary>N1</summary>
        public const string N1 = "N1";
        /// <summary>NX</summary>
        public const string NX = "NX";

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
            { "N0", "N0" },
            { "N1", "N1" },
            { "NX", "NX" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "N0", "N0" },
            { "N1", "N1" },
            { "NX", "NX" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "N0", "N1", "NX" };
    }
}
