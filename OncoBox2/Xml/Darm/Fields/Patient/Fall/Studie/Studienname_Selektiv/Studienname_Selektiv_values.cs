using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm.Fields.Patient.Fall.Studie.Studienname_Selektiv
{
    /// <summary>Allowed values for Studienname_Selektiv</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Studienname_Selektiv_values: IFieldValueNames
    {
        /// <summary>EDIUM</summary>
        public const string Edium = "EDI";
        /// <summary>EDIUM-Rektum</summary>
        public const string EdiumRektum = "EDI-R";
        /// <summary>Sonstige Studie</summary>
        public const string SonstigeStudie = "S";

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
            { "EDI", "EDIUM" },
            { "EDI-R", "EDIUM-Rektum" },
            { "S", "Sonstige Studie" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "EDI", "EDIUM" },
            { "EDI-R", "EDIUM rectum" },
            { "S", "Other study" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "EDI", "EDI-R", "S" };
    }
}
