using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm.Fields.Patient.Fall.Histologie.Grading
{
    /// <summary>Allowed values for Grading</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Grading_values: IFieldValueNames
    {
        /// <summary>G1</summary>
        public const string G1 = "G1";
        /// <summary>G2</summary>
        public const string G2 = "G2";
        /// <summary>G3</summary>
        public const string G3 = "G3";
        /// <summary>G4</summary>
        public const string G4 = "G4";
        /// <summary>GX</summary>
        public const string GX = "GX";
        /// <summary>Low grade</summary>
        public const string LowGrade = "L";
        /// <summary>High grade</summary>
        public const string HighGrade = "H";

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
            { "G1", "G1" },
            { "G2", "G2" },
            { "G3", "G3" },
            { "G4", "G4" },
            { "GX", "GX" },
            { "L", "Low grade" },
            { "H", "High grade" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "G1", "G1" },
            { "G2", "G2" },
            { "G3", "G3" },
            { "G4", "G4" },
            { "GX", "GX" },
            { "L", "Low grade" },
            { "H", "High grade" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "G1", "G2", "G3", "G4", "GX", "L", "H" };
    }
}
