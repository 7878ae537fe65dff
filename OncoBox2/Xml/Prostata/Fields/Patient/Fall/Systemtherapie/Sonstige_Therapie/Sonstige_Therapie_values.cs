using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Prostata.Fields.Patient.Fall.Systemtherapie.Sonstige_Therapie
{
    /// <summary>Allowed values for Sonstige_Therapie</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Sonstige_Therapie_values: IFieldValueNames
    {
        /// <summary>Hochintensiver fokussierter Ultraschall (HIFU)</summary>
        public const string HIFU = "HIFU";
        /// <summary>Kryotherapie</summary>
        public const string Kryotherapie = "KRYO";
        /// <summary>Fokale Therapie</summary>
        public const string Fokale_Therapie = "FT";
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
            { "HIFU", "Hochintensiver fokussierter Ultraschall (HIFU)" },
            { "KRYO", "Kryotherapie" },
            { "FT", "Fokale Therapie" },
            { "S", "Sonstiges" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "HIFU", "High-intensity focused ultrasound (HIFU)" },
            { "KRYO", "Cryotherapy" },
            { "FT", "Focal therapy" },
            { "S", "Other" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "HIFU", "KRYO", "FT", "S" };
    }
}
