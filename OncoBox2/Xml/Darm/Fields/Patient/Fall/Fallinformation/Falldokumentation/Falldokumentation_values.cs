using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm.Fields.Patient.Fall.Fallinformation.Falldokumentation
{
    /// <summary>Allowed values for Falldokumentation</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Falldokumentation_values: IFieldValueNames
    {
        /// <summary>Abgeschlossen</summary>
        public const string Abgeschlossen = "A";
        /// <summary>Laufend</summary>
        public const string Laufend = "L";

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
            { "A", "Abgeschlossen" },
            { "L", "Laufend" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "A", "Completed" },
            { "L", "Ongoing" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "A", "L" };
    }
}
