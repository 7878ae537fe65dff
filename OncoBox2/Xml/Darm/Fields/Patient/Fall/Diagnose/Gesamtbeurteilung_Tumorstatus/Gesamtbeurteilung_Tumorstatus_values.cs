using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.Gesamtbeurteilung_Tumorstatus
{
    /// <summary>Allowed values for Gesamtbeurteilung_Tumorstatus</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Gesamtbeurteilung_Tumorstatus_values: IFieldValueNames
    {
        /// <summary>Vollremission</summary>
        public const string Vollremission = "V";
        /// <summary>Teilremission</summary>
        public const string Teilremission = "T";
        /// <summary>Keine Änderung</summary>
        public const string KeineAenderung = "K";
        /// <summary>Progression</summary>
        public const string Progression = "P";
        /// <summary>Divergentes Geschehen</summary>
        public const string DivergentesGeschehen = "D";
        /// <summary>Klinische Besserung</summary>
        public const string KlinischeBesserung = "B";
        /// <summary>Vollremission mit residualen Auffälligkeiten</summary>
        public const string VollremissionMitResidualenAuffaelligkeiten = "R";
        /// <summary>Rezidiv</summary>
        public const string Rezidiv = "Y";
        /// <summary>Beurteilung unmöglich</summary>
        public const string BeurteilungUnmoeglich = "U";
        /// <summary>Fehlende Angabe</summary>
        public const string FehlendeAngabe = "X";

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
            { "V", "Vollremission" },
            { "T", "Teilremission" },
            { "K", "Keine Änderung" },
            { "P", "Progression" },
            { "D", "Divergentes Geschehen" },
            { "B", "Klinische Besserung" },
            { "R", "Vollremission mit residualen Auffälligkeiten" },
            { "Y", "Rezidiv" },
            { "U", "Beurteilung unmöglich" },
            { "X", "Fehlende Angabe" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "V", "Complete remission" },
            { "T", "Partial remission" },
            { "K", "No change" },
            { "P", "Progression" },
            { "D", "Divergent course" },
            { "B", "Clinical improvement" },
            { "R", "Complete remission with residual findings" },
            { "Y", "Recurrence" },
            { "U", "Assessment not possible" },
            { "X", "Not specified" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "V", "T", "K", "P", "D", "B", "R", "Y", "U", "X" };
    }
}
