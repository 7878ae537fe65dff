using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace OncoBox2.Xml.Darm.Fields.Patient.Fall.Fernmetastase.Fernmetastase_Lokalisation
{
    /// <summary>Allowed values for Fernmetastase_Lokalisation</summary>
    [GeneratedCode("FieldUtils", "0.9.9.0")]
    public class Fernmetastase_Lokalisation_values: IFieldValueNames
    {
        /// <summary>Lunge</summary>
        public const string Lunge = "PUL";
        /// <summary>Knochen</summary>
        public const string Knochen = "OSS";
        /// <summary>Leber</summary>
        public const string Leber = "HEP";
        /// <summary>Hirn</summary>
        public const string Hirn = "BRA";
        /// <summary>Lymphknoten</summary>
        public const string Lymphknoten = "LYM";
        /// <summary>Knochenmark</summary>
        public const string Knochenmark = "MAR";
        /// <summary>Pleura</summary>
        public const string Pleura = "PLE";
        /// <summary>Peritoneum</summary>
        public const string Peritoneum = "PER";
        /// <summary>Nebennieren</summary>
        public const string Nebennieren = "ADR";
        /// <summary>Haut</summary>
        public const string Haut = "SKI";
        /// <summary>Andere Organe</summary>
        public const string AndereOrgane = "OTH";
        /// <summary>Generalisierte Metastasierung</summary>
        public const string GeneralisierteMetastasierung = "GEN";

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
            { "PUL", "Lunge" },
            { "OSS", "Knochen" },
            { "HEP", "Leber" },
            { "BRA", "Hirn" },
            { "LYM", "Lymphknoten" },
            { "MAR", "Knochenmark" },
            { "PLE", "Pleura" },
            { "PER", "Peritoneum" },
            { "ADR", "Nebennieren" },
            { "SKI", "Haut" },
            { "OTH", "Andere Organe" },
            { "GEN", "Generalisierte Metastasierung" },
        };

        /// <summary>Field value names and descriptions in English</summary>
        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
            { "PUL", "Lung" },
            { "OSS", "Bone" },
            { "HEP", "Liver" },
            { "BRA", "Brain" },
            { "LYM", "Lymph nodes" },
            { "MAR", "Bone marrow" },
            { "PLE", "Pleura" },
            { "PER", "Peritoneum" },
            { "ADR", "Adrenal glands" },
            { "SKI", "Skin" },
            { "OTH", "Other organs" },
            { "GEN", "Generalised metastasis" },
        };
        
        /// <summary>List of all allowed values</summary>
        public static readonly string[] All = new string[] { "PUL", "OSS", "HEP", "BRA", "LYM", "MAR", "PLE", "PER", "ADR", "SKI", "OTH", "GEN" };
    }
}
