/*
 * Supplies the prostate cancer centre's case category and risk class enums together with German
 * and English display texts for each member. Each _values class implements IFieldValueNames by
 * exposing two static dictionaries. The dictionaries are keyed by the enum member names, so a
 * member's name looks up its label in either language. A case category is a flag set, while a risk
 * class is a single value.
 */
using System.Collections.Generic;

namespace OncoBox2.Xml.Prostata
{
    /// <summary>
    /// Fallkategorie der Prostatakrebszentren; a case that matches several categories holds all
    /// their flags.
    /// </summary>
    [System.Flags]
    public enum ProstataCaseCategory
    {
        /// <summary>
        /// Zero is the empty flag set. HasFlag(NotDefined) is true for every value, because every
        /// value contains flag 0, so test for this member with == instead.
        /// </summary>
        NotDefined = 0,
        /// <summary>
        /// Each category is a separate power of two, so categories combine with |. For example, IV
        /// | R is 2 + 8 = 10 and holds both flags.
        /// </summary>
        NI = 1,
        IV = 2,
        Z = 4,
        R = 8,
        AK_CaseCategory_F = 16,
    }

    /// <summary>
    /// Risikoklassifizierung of category 1 and 2 cases.
    /// </summary>
    public enum ProstataRiskClass
    {
        /// <summary>
        /// This is not a flags enum, so a case has one risk class. The members take their implicit
        /// values: NotDefined is 0 and _1_LocRisikoGering to _6_AdvEv are 1 to 6, so each value
        /// equals the digit in its name.
        /// </summary>
        NotDefined,
        _1_LocRisikoGering,
        _2_LocRisikoMittel,
        _3_LocRisikoHoch,
        _4_LokalFortgeschritten,
        _5_LokalFortgeschrittenN1,
        _6_AdvEv,
    }

    /// <summary>
    /// Wertebeschreibung für "Fallkategorie" aus Prostatakrebszentren<br />
    /// </summary>
    public class ProstataCaseCategory_values : IFieldValueNames
    {
        /// <summary>
        /// DE and EN hand every instance the same static dictionary rather than a copy, so a change
        /// made through one instance shows in all of them.
        /// </summary>
        public Dictionary<string, string> DE
        {
            get
            {
                return DE_values;
            }
        }

        public Dictionary<string, string> EN
        {
            get
            {
                return EN_values;
            }
        }

        /// <summary>
        /// There is one key per enum member, spelled exactly as the member name. A combined flag
        /// value such as IV | R has the name "IV, R", which is not a key, so its flags have to be
        /// looked up one at a time.
        /// </summary>
        private static readonly Dictionary<string, string> DE_values = new Dictionary<string, string>
        {
              {"NotDefined","Nicht bestimmbar"}
            , {"NI","Kategorie 1: nicht interventionell therapierter Primärfall (AS/WW)"}
            , {"IV","Kategorie 2: interventionell therapierter Primärfall"}
            , {"Z","Zufallsbefund bei Zystoprostatektomie"}
            , {"R","Rezidiv"}
            , {"AK_CaseCategory_F","Ausschließlich Fernmetastasierung"}
        };

        private static readonly Dictionary<string, string> EN_values = new Dictionary<string, string>
        {
              {"NotDefined","Not determinable"}
            , {"NI","Category 1: non-interventionally treated primary case (AS/WW)"}
            , {"IV","Category 2: interventionally treated primary case"}
            , {"Z","Incidental finding at cystoprostatectomy"}
            , {"R","Recurrence"}
            , {"AK_CaseCategory_F","Exclusively distant metastasis / metastases"}
        };
    };

    /// <summary>
    /// Wertebeschreibung für "Risikoklassifizierung" aus Prostatakrebszentren<br />
    /// </summary>
    public class ProstataRiskClass_values : IFieldValueNames
    {
        public Dictionary<string, string> DE
        {
            get
            {
                return DE_values;
            }
        }

        public Dictionary<string, string> EN
        {
            get
            {
                return EN_values;
            }
        }

        /// <summary>
        /// The keys match the ProstataRiskClass member names one to one, including their leading
        /// underscores.
        /// </summary>
        private static readonly Dictionary<string, string> DE_values = new Dictionary<string, string>
        {
              {"NotDefined","Nicht bestimmbar"}
            , {"_1_LocRisikoGering","Lokal begrenzt, niedriges Risiko"}
            , {"_2_LocRisikoMittel","Lokal begrenzt, intermediäres Risiko"}
            , {"_3_LocRisikoHoch","Lokal begrenzt, hohes Risiko"}
            , {"_4_LokalFortgeschritten","Lokal fortgeschritten"}
            , {"_5_LokalFortgeschrittenN1","Lokal fortgeschritten, N1"}
            , {"_6_AdvEv","Fortgeschritten (M1)"}
        };

        private static readonly Dictionary<string, string> EN_values = new Dictionary<string, string>
        {
              {"NotDefined","Not determinable"}
            , {"_1_LocRisikoGering","Localised, low risk"}
            , {"_2_LocRisikoMittel","Localised, intermediate risk"}
            , {"_3_LocRisikoHoch","Localised, high risk"}
            , {"_4_LokalFortgeschritten","Locally advanced"}
            , {"_5_LokalFortgeschrittenN1","Locally advanced, N1"}
            , {"_6_AdvEv","Advanced (M1)"}
        };
    };
}
