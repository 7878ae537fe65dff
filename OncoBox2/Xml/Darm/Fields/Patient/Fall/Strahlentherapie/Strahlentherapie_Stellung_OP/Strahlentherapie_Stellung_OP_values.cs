using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm.Fields.Patient.Fall.Strahlentherapie.Strahlentherapie_Stellung_OP
{
    /// <summary>Allowed values for Strahlentherapie_Stellung_OP</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Strahlentherapie_Stellung_OP_values: IFieldValueNames
    {
        /// <summary>Ohne Bezug zu einer operativen Therapie</summary>
        public const string OhneBezugZuEinerOperativenTherapie = "O";
        /// <summary>Neoadjuvant</summary>
        public const string Neoadjuvant = "N";
        /// <summary>Adjuvant</summary>
        public const string Adjuvant = "A";
        /// <summary>Intraoperativ</summary>
        public const string Intraoperativ = "I";
        /// <summary>Additiv</summary>
        public const string Additiv = "Z";
        /// <summary>Sonstiges</summary>
        public const string Sonstiges = "S";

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
            { "O", "Ohne Bezug zu einer operativen Therapie" },
            { "N", "Neoadjuvant" },
            { "A", "Adjuvant" },
            { "I", "Intraoperativ" },
            { "Z", "Additiv" },
            { "S", "Sonstiges" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "O", "Without relation to surgery" },
            { "N", "Neoadjuvant" },
            { "A", "Adjuvant" },
            { "I", "Intraoperative" },
            { "Z", "Additive" },
            { "S", "Other" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "O", "N", "A", "I", "Z", "S" };
    }
}
