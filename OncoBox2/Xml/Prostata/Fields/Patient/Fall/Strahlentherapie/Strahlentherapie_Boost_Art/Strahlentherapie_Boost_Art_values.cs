using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Prostata.Fields.Patient.Fall.Strahlentherapie.Strahlentherapie_Boost_Art
{
    /// <summary>Allowed values for Strahlentherapie_Boost_Art</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Strahlentherapie_Boost_Art_values: IFieldValueNames
    {
        /// <summary>perkutan (Teletherapie)</summary>
        public const string perkutan_Teletherapie_ = "P";
        /// <summary>HDR Boost</summary>
        public const string HDRBoost = "HDR";
        /// <summary>LDR Boost</summary>
        public const string LDRBoost = "LDR";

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
            { "P", "perkutan (Teletherapie)" },
            { "HDR", "HDR Boost" },
            { "LDR", "LDR Boost" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "P", "Percutaneous (teletherapy)" },
            { "HDR", "HDR boost" },
            { "LDR", "LDR boost" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "P", "HDR", "LDR" };
    }
}
