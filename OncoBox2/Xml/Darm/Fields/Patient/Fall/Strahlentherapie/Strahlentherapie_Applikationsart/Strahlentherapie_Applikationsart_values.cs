using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm.Fields.Patient.Fall.Strahlentherapie.Strahlentherapie_Applikationsart
{
    /// <summary>Allowed values for Strahlentherapie_Applikationsart</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Strahlentherapie_Applikationsart_values: IFieldValueNames
    {
        /// <summary>Perkutan</summary>
        public const string Perkutan = "P";
        /// <summary>Kontakttherapie / Brachytherapie</summary>
        public const string KontakttherapieBrachytherapie = "K";
        /// <summary>Metabolisch</summary>
        public const string Metabolisch = "M";
        /// <summary>Sonstige</summary>
        public const string Sonstige = "S";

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
            { "P", "Perkutan" },
            { "K", "Kontakttherapie / Brachytherapie" },
            { "M", "Metabolisch" },
            { "S", "Sonstige" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "P", "Percutaneous" },
            { "K", "Contact therapy / brachytherapy" },
            { "M", "Metabolic" },
            { "S", "Other" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "P", "K", "M", "S" };
    }
}
