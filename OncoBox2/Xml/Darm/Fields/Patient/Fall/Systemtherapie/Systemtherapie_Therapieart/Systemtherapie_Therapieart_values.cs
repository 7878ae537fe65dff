using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm.Fields.Patient.Fall.Systemtherapie.Systemtherapie_Therapieart
{
    /// <summary>Allowed values for Systemtherapie_Therapieart</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Systemtherapie_Therapieart_values: IFieldValueNames
    {
        /// <summary>Chemotherapie</summary>
        public const string Chemotherapie = "CH";
        /// <summary>Immuntherapie</summary>
        public const string Immuntherapie = "IM";
        /// <summary>Zielgerichtete Substanzen</summary>
        public const string ZielgerichteteSubstanzen = "ZS";
        /// <summary>Chemo- und Immuntherapie</summary>
        public const string ChemoUndImmuntherapie = "CI";
        /// <summary>Chemotherapie und zielgerichtete Substanzen</summary>
        public const string ChemotherapieUndZielgerichteteSubstanzen = "CZ";
        /// <summary>Active Surveillance</summary>
        public const string ActiveSurveillance = "AS";
        /// <summary>Wait and see</summary>
        public const string WaitAndSee = "WS";
        /// <summary>Watchful Waiting</summary>
        public const string WatchfulWaiting = "WW";
        /// <summary>Watch and Wait</summary>
        public const string WatchAndWait = "WA";
        /// <summary>Best Supportive Care</summary>
        public const string BestSupportiveCare = "BSC";
        /// <summary>Sonstiges</summary>
        public const string Sonstiges = "SO";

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
            { "CH", "Chemotherapie" },
            { "IM", "Immuntherapie" },
            { "ZS", "Zielgerichtete Substanzen" },
            { "CI", "Chemo- und Immuntherapie" },
            { "CZ", "Chemotherapie und zielgerichtete Substanzen" },
            { "AS", "Active Surveillance" },
            { "WS", "Wait and see" },
            { "WW", "Watchful Waiting" },
            { "WA", "Watch and Wait" },
            { "BSC", "Best Supportive Care" },
            { "SO", "Sonstiges" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "CH", "Chemotherapy" },
            { "IM", "Immunotherapy" },
            { "ZS", "Targeted substances" },
            { "CI", "Chemo- and immunotherapy" },
            { "CZ", "Chemotherapy and targeted substances" },
            { "AS", "Active surveillance" },
            { "WS", "Wait and see" },
            { "WW", "Watchful waiting" },
            { "WA", "Watch and wait" },
            { "BSC", "Best supportive care" },
            { "SO", "Other" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "CH", "IM", "ZS", "CI", "CZ", "AS", "WS", "WW", "WA", "BSC", "SO" };
    }
}
