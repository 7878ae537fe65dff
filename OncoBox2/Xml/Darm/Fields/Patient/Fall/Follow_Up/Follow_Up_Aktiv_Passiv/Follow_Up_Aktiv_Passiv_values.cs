using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm.Fields.Patient.Fall.Follow_Up.Follow_Up_Aktiv_Passiv
{
    /// <summary>Allowed values for Follow_Up_Aktiv_Passiv</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Follow_Up_Aktiv_Passiv_values: IFieldValueNames
    {
        /// <summary>Aktiv</summary>
        public const string Aktiv = "A";
        /// <summary>Passiv</summary>
        public const string Passiv = "P";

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
            { "A", "Aktiv" },
            { "P", "Passiv" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "A", "Active" },
            { "P", "Passive" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "A", "P" };
    }
}
