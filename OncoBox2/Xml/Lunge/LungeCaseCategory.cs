namespace OncoBox2.Xml.Lunge
{
    /// <summary>
    /// Case category of a Lunge case, as the category evaluators set it. A case matching several
    /// evaluators holds several flags.
    /// </summary>
    [System.Flags]
    public enum LungeCaseCategory
    {
        Unknown = 0,
        /// <summary>Nicht operierter Primärfall</summary>
        NO = 1,
        /// <summary>Operierter Primärfall, neoadjuvant vorbehandelt</summary>
        CategoryONV = 2,
        /// <summary>Operierter Primärfall, nicht neoadjuvant vorbehandelt</summary>
        CategoryONN = 4,
        /// <summary>Primärfall ohne pathologische Diagnosesicherung (Tumorkonferenz)</summary>
        CategoryONPatientKeinGewebe = 8,
        /// <summary>Rezidiv</summary>
        R = 16,
        /// <summary>Ausschließlich Fernmetastasierung</summary>
        F = 32,

        /// <summary>All primary cases.</summary>
        Primaerfaelle = NO | CategoryONV | CategoryONN | CategoryONPatientKeinGewebe,
        /// <summary>Operated primary cases.</summary>
        PrimaryOp = CategoryONV | CategoryONN,
    }

    public static class LungeCaseCategoryExtensions
    {
        /// <summary>
        /// True if the category holds a flag of one of the given categories or groups.
        /// </summary>
        public static bool In(this LungeCaseCategory category, params LungeCaseCategory[] groups)
        {
            foreach (var group in groups)
            {
                if ((category & group) != 0)
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Wertebeschreibung für "Falldefinition / Lungenkrebszentrum"; the keys are the member names
    /// of LungeCaseCategory.
    /// </summary>
    public class LungeCaseCategory_values : IFieldValueNames
    {
        public System.Collections.Generic.Dictionary<string, string> DE
        {
            get
            {
                return DE_val;
            }
        }

        public System.Collections.Generic.Dictionary<string, string> EN
        {
            get
            {
                return EN_val;
            }
        }

        private static readonly System.Collections.Generic.Dictionary<string, string> DE_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"Unknown","Unbekannt"}
            , {"NO","Nicht operierter Primärfall"}
            , {"CategoryONV","Operierter Primärfall, neoadj. vorbehandelt"}
            , {"CategoryONN","Operierter Primärfall, nicht neoadj. vorbehandelt"}
            , {"CategoryONPatientKeinGewebe","Primärfall ohne pathologische Diagnosesicherung"}
            , {"R","Rezidiv"}
            , {"F","Ausschließlich Fernmetastasierung"}
        };

        private static readonly System.Collections.Generic.Dictionary<string, string> EN_val = new System.Collections.Generic.Dictionary<string, string>
        {
              {"Unknown","Unknown"}
            , {"NO","Non-operated primary case"}
            , {"CategoryONV","Operated primary case with neoadjuvant therapy"}
            , {"CategoryONN","Operated primary case without neoadjuvant therapy"}
            , {"CategoryONPatientKeinGewebe","Primary case without pathological confirmation"}
            , {"R","Recurrence"}
            , {"F","Exclusively distant metastasis / metastases"}
        };
    }
}
