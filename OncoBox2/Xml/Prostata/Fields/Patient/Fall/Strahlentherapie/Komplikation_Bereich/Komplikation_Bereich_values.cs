using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Prostata.Fields.Patient.Fall.Strahlentherapie.Komplikation_Bereich
{
    /// <summary>Allowed values for Komplikation_Bereich</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Komplikation_Bereich_values: IFieldValueNames
    {
        /// <summary>Fatigue</summary>
        public const string Fatigue = "FA";
        /// <summary>Radiogene dermatitis</summary>
        public const string Radiogenedermatitis = "DE";
        /// <summary>Diarrhö</summary>
        public const string Diarrhö = "DI";
        /// <summary>Abdominalschmerzen</summary>
        public const string Abdominalschmerzen = "AB";
        /// <summary>Rektales Ulcus</summary>
        public const string RektalesUlcus = "RE";
        /// <summary>Radiogene Proctitis</summary>
        public const string RadiogeneProctitis = "PR";
        /// <summary>Hitzewallungen</summary>
        public const string Hitzewallungen = "HO";
        /// <summary>Radiogene Zystitis</summary>
        public const string RadiogeneZystitis = "CY";
        /// <summary>Subvesikale Obstruktion</summary>
        public const string SubvesikaleObstruktion = "UR";
        /// <summary>erektile Dysfunktion</summary>
        public const string erektileDysfunktion = "ER";
        /// <summary>Harninkontinenz</summary>
        public const string Harninkontinenz = "HA";
        /// <summary>Enterovesikale Fistel</summary>
        public const string EnterovesikaleFistel = "EN";
        /// <summary>Blasenspasmen</summary>
        public const string Blasenspasmen = "BL";
        /// <summary>Pollakisurie</summary>
        public const string Pollakisurie = "PO";
        /// <summary>Lymphozele</summary>
        public const string Lymphozele = "LY";
        /// <summary>Tiefe Venenthrombose</summary>
        public const string TiefeVenenthrombose = "VE";
        /// <summary>Lungenembolie</summary>
        public const string Lungenembolie = "PU";
        /// <summary>Hüftgelenksfraktur</summary>
        public const string Hüftgelenksfraktur = "HI";
        /// <summary>sonstiges / unbekannt</summary>
        public const string sonstiges_unbekannt = "OT";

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
            { "FA", "Fatigue" },
            { "DE", "Radiogene dermatitis" },
            { "DI", "Diarrhö" },
            { "AB", "Abdominalschmerzen" },
            { "RE", "Rektales Ulcus" },
            { "PR", "Radiogene Proctitis" },
            { "HO", "Hitzewallungen" },
            { "CY", "Radiogene Zystitis" },
            { "UR", "Subvesikale Obstruktion" },
            { "ER", "erektile Dysfunktion" },
            { "HA", "Harninkontinenz" },
            { "EN", "Enterovesikale Fistel" },
            { "BL", "Blasenspasmen" },
            { "PO", "Pollakisurie" },
            { "LY", "Lymphozele" },
            { "VE", "Tiefe Venenthrombose" },
            { "PU", "Lungenembolie" },
            { "HI", "Hüftgelenksfraktur" },
            { "OT", "sonstiges / unbekannt" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "FA", "Fatigue" },
            { "DE", "Radiation-induced dermatitis" },
            { "DI", "Diarrhoea" },
            { "AB", "Abdominal pain" },
            { "RE", "Rectal ulcer" },
            { "PR", "Radiation-induced proctitis" },
            { "HO", "Hot flushes" },
            { "CY", "Radiation-induced cystitis" },
            { "UR", "Subvesical obstruction" },
            { "ER", "Erectile dysfunction" },
            { "HA", "Urinary incontinence" },
            { "EN", "Enterovesical fistula" },
            { "BL", "Bladder spasms" },
            { "PO", "Pollakiuria" },
            { "LY", "Lymphocele" },
            { "VE", "Deep vein thrombosis" },
            { "PU", "Pulmonary embolism" },
            { "HI", "Hip fracture" },
            { "OT", "Other / unknown" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "FA", "DE", "DI", "AB", "RE", "PR", "HO", "CY", "UR", "ER", "HA", "EN", "BL", "PO", "LY", "VE", "PU", "HI", "OT" };
    }
}
