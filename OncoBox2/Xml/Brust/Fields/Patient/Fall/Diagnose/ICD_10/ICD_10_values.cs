using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Brust.Fields.Patient.Fall.Diagnose.ICD_10
{
    /// <summary>Allowed values for ICD_10</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class ICD_10_values: IFieldValueNames
    {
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
            { "C50.0", "Brustwarze und Warzenhof" },
            { "C50.1", "Zentraler Drüsenkörper der Brustdrüse" },
            { "C50.2", "Oberer innerer Quadrant der Brustdrüse" },
            { "C50.3", "Unterer innerer Quadrant der Brustdrüse" },
            { "C50.4", "Oberer äußerer Quadrant der Brustdrüse" },
            { "C50.5", "Unterer äußerer Quadrant der Brustdrüse" },
            { "C50.6", "Recessus axillaris der Brustdrüse" },
            { "C50.8", "Brustdrüse, mehrere Teilbereiche überlappend" },
            { "C50.9", "Brustdrüse, nicht näher bezeichnet" },
            { "D05.0", "Lobuläres Carcinoma in situ der Brustdrüse" },
            { "D05.1", "Carcinoma in situ der Milchgänge" },
            { "D05.7", "Sonstiges Carcinom in situ der Brustdrüse" },
            { "D05.9", "Carcinom in situ der Brustdrüse, nicht näher bezeichnet" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "C50.0", "Nipple and areola" },
            { "C50.1", "Central portion of breast" },
            { "C50.2", "Upper-inner quadrant of breast" },
            { "C50.3", "Lower-inner quadrant of breast" },
            { "C50.4", "Upper-outer quadrant of breast" },
            { "C50.5", "Lower-outer quadrant of breast" },
            { "C50.6", "Axillary tail of breast" },
            { "C50.8", "Overlapping lesion of breast" },
            { "C50.9", "Breast, unspecified" },
            { "D05.0", "Lobular carcinoma in situ" },
            { "D05.1", "Intraductal carcinoma in situ" },
            { "D05.7", "Other carcinoma in situ of breast" },
            { "D05.9", "Carcinoma in situ of breast, unspecified" },
        };

        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "C50.0", "C50.1", "C50.2", "C50.3", "C50.4", "C50.5", "C50.6", "C50.8", "C50.9", "D05.0", "D05.1", "D05.7", "D05.9" };
    }
}
