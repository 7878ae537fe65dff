using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm.Fields.Patient.Fall.Follow_Up.Vitalstatus
{
    /// <summary>Allowed values for Vitalstatus</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Vitalstatus_values: IFieldValueNames
    {
        /// <summary>Lebend</summary>
        public const string Lebend = "L";
        /// <summary>Verstorben</summary>
        public const string Verstorben = "T";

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
            { "L", "Lebend" },
            { "T", "Verstorben" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "L", "Alive" },
            { "T", "Deceased" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "L", "T" };
    }
}
