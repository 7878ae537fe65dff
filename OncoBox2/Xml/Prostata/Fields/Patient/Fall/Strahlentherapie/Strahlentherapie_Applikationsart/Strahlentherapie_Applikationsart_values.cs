using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Prostata.Fields.Patient.Fall.Strahlentherapie.Strahlentherapie_Applikationsart
{
    /// <summary>Allowed values for Strahlentherapie_Applikationsart</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Strahlentherapie_Applikationsart_values: IFieldValueNames
    {
        /// <summary>perkutan (Teletherapie)</summary>
        public const string perkutan_Teletherapie_ = "P";
        /// <summary>perkutan stereotaktisch</summary>
        public const string perkutanstereotaktisch = "P-ST";
        /// <summary>intersitielle Kontakttherapie, high dose rate therapy</summary>
        public const string intersitielleKontakttherapie_highdoseratetherapy = "IHDR";
        /// <summary>intersitielle Kontakttherapie, low dose rate therapy</summary>
        public const string intersitielleKontakttherapie_lowdoseratetherapy = "ILDR";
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
            { "P", "perkutan (Teletherapie)" },
            { "P-ST", "perkutan stereotaktisch" },
            { "IHDR", "intersitielle Kontakttherapie, high dose rate therapy" },
            { "ILDR", "intersitielle Kontakttherapie, low dose rate therapy" },
            { "S", "Sonstiges" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "P", "Percutaneous (teletherapy)" },
            { "P-ST", "Percutaneous stereotactic" },
            { "IHDR", "Interstitial contact therapy, high dose rate therapy" },
            { "ILDR", "Interstitial contact therapy, low dose rate therapy" },
            { "S", "Other" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "P", "P-ST", "IHDR", "ILDR", "S" };
    }
}
