using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Prostata.Fields.Patient.Fall.Strahlentherapie.Strahlentherapie_Intention
{
    /// <summary>Allowed values for Strahlentherapie_Intention</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Strahlentherapie_Intention_values: IFieldValueNames
    {
        /// <summary>Kurativ</summary>
        public const string Kurativ = "K";
        /// <summary>Palliativ</summary>
        public const string Palliativ = "P";
        /// <summary>Lokal kurativ bei Oligometastasierung</summary>
        public const string LokalkurativbeiOligometastasierung = "O";
        /// <summary>Sonstiges</summary>
        public const string Sonstiges = "S";
        /// <summary>Keine Angabe</summary>
        public const string KeineAngabe = "X";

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
            { "K", "Kurativ" },
            { "P", "Palliativ" },
            { "O", "Lokal kurativ bei Oligometastasierung" },
            { "S", "Sonstiges" },
            { "X", "Keine Angabe" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "K", "Curative" },
            { "P", "Palliative" },
            { "O", "Locally curative in case of oligometastasis" },
            { "S", "Other" },
            { "X", "Not specified" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "K", "P", "O", "S", "X" };
    }
}
