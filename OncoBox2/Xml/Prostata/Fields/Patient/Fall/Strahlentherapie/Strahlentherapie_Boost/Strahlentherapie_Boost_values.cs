using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Prostata.Fields.Patient.Fall.Strahlentherapie.Strahlentherapie_Boost
{
    /// <summary>Allowed values for Strahlentherapie_Boost</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Strahlentherapie_Boost_values: IFieldValueNames
    {
        /// <summary>Ja, mit Boost o. n. A.</summary>
        public const string Ja_mitBoosto_n_A_ = "J";
        /// <summary>Simultan integrierter Boost</summary>
        public const string SimultanintegrierterBoost = "SIB";
        /// <summary>Sequentieller Boost</summary>
        public const string SequentiellerBoost = "SEQ";
        /// <summary>Konkomitanter Boost</summary>
        public const string KonkomitanterBoost = "KON";
        /// <summary>Nein, ohne Boost</summary>
        public const string Nein_ohneBoost = "N";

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
            { "J", "Ja, mit Boost o. n. A." },
            { "SIB", "Simultan integrierter Boost" },
            { "SEQ", "Sequentieller Boost" },
            { "KON", "Konkomitanter Boost" },
            { "N", "Nein, ohne Boost" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "J", "Yes, with boost" },
            { "SIB", "Simultaneous Integrated Boost" },
            { "SEQ", "Sequential Boost" },
            { "KON", "Concomitant Boost" },
            { "N", "No, without boost" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "J", "SIB", "SEQ", "KON", "N" };
    }
}
