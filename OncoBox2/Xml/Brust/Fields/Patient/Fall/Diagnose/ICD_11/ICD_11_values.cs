using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Brust.Fields.Patient.Fall.Diagnose.ICD_11
{
    /// <summary>Allowed values for ICD_11</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class ICD_11_values: IFieldValueNames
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
            { "2C60", "Karzinom der Brustdrüse, spezialisierter Typ" },
            { "2C61", "Invasives Karzinom der Brustdrüse" },
            { "2C61.0", "Invasives duktales Karzinom der Brustdrüse" },
            { "2C61.1", "Invasives lobuläres Karzinom der Brustdrüse" },
            { "2C61.2", "Invasives pleomorphes lobuläres Karzinom der Brustdrüse" },
            { "2C61.3", "Invasives Karzinom der Brustdrüse mit gemischten duktalen und lobulären Eigenschaften" },
            { "2C61.4", "Invasives Karzinom der Brustdrüse, nicht identifizierbarer Typ" },
            { "2C62", "Inflammatorisches Karzinom der Brustdrüse" },
            { "2C63", "Bösartiger Phylloidestumor der Brustdrüse" },
            { "2C64", "Solides papilläres Karzinom der Brustdrüse mit Nachweis einer Invasion" },
            { "2C65", "Hereditäres Brust- und Ovarialkrebssyndrom" },
            { "2C6Y", "Sonstige näher bezeichnete bösartige Neubildungen der Mamma" },
            { "2C6Z", "Bösartige Neubildungen der Mamma, nicht näher bezeichnet" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "2C60", "Carcinoma of breast, specialised type" },
            { "2C61", "Invasive carcinoma of breast" },
            { "2C61.0", "Invasive ductal carcinoma of breast" },
            { "2C61.1", "Invasive lobular carcinoma of breast" },
            { "2C61.2", "Invasive pleomorphic lobular carcinoma of breast" },
            { "2C61.3", "Invasive carcinoma of breast with mixed ductal and lobular features" },
            { "2C61.4", "Invasive carcinoma of breast, type not identifiable" },
            { "2C62", "Inflammatory carcinoma of breast" },
            { "2C63", "Malignant phyllodes tumour of breast" },
            { "2C64", "Solid papillary carcinoma of breast with evidence of invasion" },
            { "2C65", "Hereditary breast and ovarian cancer syndrome" },
            { "2C6Y", "Other specified malignant neoplasms of breast" },
            { "2C6Z", "Malignant neoplasms of breast, unspecified" },
        };

        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "2C60", "2C61", "2C61.0", "2C61.1", "2C61.2", "2C61.3", "2C61.4", "2C62", "2C63", "2C64", "2C65", "2C6Y", "2C6Z" };
    }
}
