/*
 * Holds static lookup tables for the case-profile lists. Two caption dictionaries turn a case-data
 * property name or a fixed heading key into German or English display text. A colour table turns
 * follow-up answer texts into cell colours. The caption tables are filled by field initializers.
 * The colour table is built once in the static constructor from the code-to-text tables of three
 * value types, using the five colour fields declared first. Static field initializers run before
 * the static constructor body, so those fields already hold their values when the table is built.
 * Every member is a public, non-readonly static field shared by all callers.
 */
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Follow_Up.Vitalstatus;
using OncoBox2.Xml.Darm;
using P = OncoBox2.Features.Darm._Shared.Models.CaseData;

namespace OncoBox2.Features.Darm.CaseProfile.Models
{
    /// <summary>
    /// Metadaten für die Hinterlegung von Captions und Farben in den Listen
    /// </summary>
    public static class CaseProfileMetadata
    {
        /// <summary>
        /// Palette read by the follow-up colour table. These fields can be reassigned by any code,
        /// but System.Drawing.Color is a struct, so ColorsFollowUp keeps the values read during
        /// type initialization. Reassigning a field later does not recolour entries already in that
        /// table.
        /// </summary>
        public static Color ColorGreen = System.Drawing.Color.YellowGreen;
        /// <summary>
        /// Holds Gold. In ColorsFollowUp it is used for the J code of JaNein_values and the R code
        /// of Tumorstatus_values.
        /// </summary>
        public static Color ColorOrange = System.Drawing.Color.Gold;
        public static Color ColorYellow = System.Drawing.Color.Yellow;
        public static Color ColorGray = System.Drawing.Color.LightGray;
        /// <summary>
        /// Used only for the T code of Vitalstatus_values, which keeps that entry visually apart
        /// from the LightGray of ColorGray.
        /// </summary>
        public static Color ColorDarkGray = System.Drawing.Color.DarkGray;

        /// <summary>
        /// Keys are either the bare member name produced by nameof, such as "D9_Fall_ID" for
        /// P.D9_Fall_ID, or literal heading keys like "Stammdaten". Because of nameof, renaming a
        /// property updates its key at compile time. The indexer-style initializer assigns rather
        /// than adds, so the repeated D25 and D27 entries just overwrite the same text instead of
        /// throwing as Add would. The default string comparer is ordinal and case-sensitive, so
        /// lookups must match the spelling exactly. Footnote markers such as ¹) are part of the
        /// caption text. The "Empty" key yields a single space, not an empty string.
        /// </summary>
        public static Dictionary<string, string> Captions_DE = new()
        {
            [nameof(P.D8_OncoBox_ID)] = "OncoBox-ID",
            [nameof(P.D9_Fall_ID)] = "Fall-ID",
            [nameof(P.D10_Geburtsjahr)] = "Geburtsjahr",
            [nameof(P.D11_Geschlecht)] = "Geschlecht",
            [nameof(P.D12_Sterbedatum)] = "Sterbedatum",
            [nameof(P.D13_AnzahlFaelle)] = "Anzahl Fälle",
            [nameof(P.D15_Zentrumsfall_Primaerfall)] = "Zentrumsfall/Primärfall",
            [nameof(P.D16_Falldatum_Zaehldatum)] = "Falldatum (Zähldatum)",
            [nameof(P.D17_AlterbeiDiagnose)] = "Alter bei Diagnose",
            [nameof(P.D18_SynchronePrimaertumore)] = "Synchrone Primärtumore",
            [nameof(P.D19_Krebsvorerkrankung)] = "Krebsvorerkrankung",
            [nameof(P.D20_Fallkategorie)] = "Fallkategorie",
            [nameof(P.D21_ICD_10_Code)] = "ICD-10-Code",
            [nameof(P.D22_ICD_11_Code)] = "ICD-11-Code",
            [nameof(P.D23_Lokalisation)] = "Lokalisation",
            [nameof(P.D24_Risikoklassifizierung)] = "Risikoklassifizierung",
            [nameof(P.D25_Praeth_TNM)] = "Präth. TNM",
            [nameof(P.D26_Praeth_UICC)] = "Präth. UICC",
            [nameof(P.D27_Postop_TNM)] = "Postop. TNM",
            [nameof(P.D28_Postop_UICC)] = "Postop. UICC",
            [nameof(P.D29_LokalisationFernmetastasen)] = "Lokalisation Fernmetastasen",
            [nameof(P.D30_Gesamtbeurteilung_Residualstatus)] = "Ges.-Beurteil. Residualstatus",
            [nameof(P.D31_Gesamtbeurteilung_Tumorstatus)] = "Ges.-Beurteil. des Tumorstatus",
            [nameof(P.D33_AnzahlHistologien)] = "Anzahl Histologien",
            [nameof(P.D34_Tumortyp)] = "Tumortyp",
            [nameof(P.D35_Molekularpathologie)] = "Molekularpathologie",
            [nameof(P.D35_MolekularpathologieCaseProfile)] = "Molekularpathologie",
            [nameof(P.H8_AnzahlTumorkonferenzen)] = "Anzahl Tumorkonferenzen",
            [nameof(P.H9_AnzahlOperationen)] = "Anzahl Operationen",
            [nameof(P.H10_AnzahlStrahlentherapien)] = "Anzahl Strahlentherapien",
            [nameof(P.H11_AnzahlChemotherapien)] = "Anzahl Chemotherapien",
            [nameof(P.H13_Diagnosedatum)] = "Diagnosedatum",
            [nameof(P.H14_Praeth_Tumorkonferenz)] = "Präth. Tumorkonferenz ¹)",
            [nameof(P.H15_Postop_Tumorkonferenz)] = "Postop./Postth. Tumorkonferenz ¹)",
            [nameof(P.H16_OP_Datum_OPS_Code)] = "OP-Datum (OPS-Code) ¹)",
            [nameof(P.H17_Strahlentherapie)] = "Strahlentherapie ¹)",
            [nameof(P.H18_Chemotherapie)] = "Chemotherapie ¹)",
            [nameof(P.H19_ZielgerichteteSubstanzen)] = "Zielgerichtete Substanzen ¹)",
            [nameof(P.H20_Immun__Antikoerpertherapie)] = "Immun-/Antikörpertherapie ¹)",
            [nameof(P.H21_Hormontherapie)] = "Hormontherapie ¹)",
            [nameof(P.H22_Stammzelltransplantation)] = "Stammzelltransplantation ¹)",
            [nameof(P.H23_Nicht_interventionelleTherapien)] = "Nicht-interventionelle Therapie(n)",
            [nameof(P.H25_Distressscreening)] = "Psychoonko. Distress-Screening",
            [nameof(P.H26_BeratungSozialdienst)] = "Beratung Sozialdienst",
            [nameof(P.H28_Studienname_Einschluss)] = "Studienname (Einschluss)",
            [nameof(P.D48_Verwertbarkeit)] = "Verwertbarkeit",
            [nameof(P.D49_AnzahlDefizite)] = "Anzahl Defizite",
            [nameof(P.D50_AnzahlHinweise)] = "Anzahl Hinweise",
            [nameof(P.D51_Falldokumentation)] = "Falldokumentation",

            [nameof(P.D25_Praeth_TNM)] = "Präth. TNM",
            [nameof(P.D27_Postop_TNM)] = "Postop. TNM",

            ["Datum"] = "Datum",
            ["PrimaertumorLokalrezidiv"] = "Primärtumor / Lokalrezidiv",
            ["Lymphknoten"] = "Lymphknoten",
            ["Fernmetastasen"] = "Fernmetastasen",
            ["Zweittumor"] = "Zweittumor",
            ["Tod"] = "Tod",

            ["Stammdaten"] = "Stammdaten",
            ["Diagnose"] = "Diagnose",
            ["Histologie"] = "Histologie",
            ["TumorkonferenzTherapie"] = "Tumorkonferenz / Therapie",
            ["Psychosozial"] = "Psychosozial",
            ["Studien"] = "Studien",
            ["G32_Komorbiditaeten"] = "Komorbiditäten",
            ["Praetherapeutisch"] = "Prätherapeutisch",
            ["Posttherapeutisch"] = "1-Jahres-Follow-Up ²)",
            ["LetztesFollowUp"] = "Letztes Follow-Up ³)",

            ["Ereignis"] = "Ereignis",
            ["BewertungDokumentationsqualitaet"] = "Bewertung Dokumentationsqualität",

            ["Empty"] = " ",
        };

        /// <summary>
        /// English counterpart of Captions_DE. It has the same keys in the same order, so any key
        /// found in one table is also found in the other; only the values differ. The same
        /// overwrite behaviour applies to the repeated D25 and D27 entries. Footnote markers match
        /// the German texts, so one legend can serve both languages.
        /// </summary>
        public static Dictionary<string, string> Captions_EN = new()
        {
            [nameof(P.D8_OncoBox_ID)] = "OncoBox-ID",
            [nameof(P.D9_Fall_ID)] = "Case-ID",
            [nameof(P.D10_Geburtsjahr)] = "Year of birth",
            [nameof(P.D11_Geschlecht)] = "Gender",
            [nameof(P.D12_Sterbedatum)] = "Date of death",
            [nameof(P.D13_AnzahlFaelle)] = "Numer of cases",
            [nameof(P.D15_Zentrumsfall_Primaerfall)] = "Centre case/Primary case",
            [nameof(P.D16_Falldatum_Zaehldatum)] = "Date of case (Count date)",
            [nameof(P.D17_AlterbeiDiagnose)] = "Age at diagnosis",
            [nameof(P.D18_SynchronePrimaertumore)] = "Synchronous primary tumours",
            [nameof(P.D19_Krebsvorerkrankung)] = "Pre-existing cancer",
            [nameof(P.D20_Fallkategorie)] = "Case category",
            [nameof(P.D21_ICD_10_Code)] = "ICD-10-code",
            [nameof(P.D22_ICD_11_Code)] = "ICD-11-code",
            [nameof(P.D23_Lokalisation)] = "Localisation",
            [nameof(P.D24_Risikoklassifizierung)] = "Risk classification",
            [nameof(P.D25_Praeth_TNM)] = "Preth. TNM",
            [nameof(P.D26_Praeth_UICC)] = "Preth. UICC",
            [nameof(P.D27_Postop_TNM)] = "Postop. TNM",
            [nameof(P.D28_Postop_UICC)] = "Postop. UICC",
            [nameof(P.D29_LokalisationFernmetastasen)] = "Localisation distant metastases",
            [nameof(P.D30_Gesamtbeurteilung_Residualstatus)] = "Overall assessment of residual status",
            [nameof(P.D31_Gesamtbeurteilung_Tumorstatus)] = "Overall assessment of the tumour status",
            [nameof(P.D33_AnzahlHistologien)] = "Number of histologies",
            [nameof(P.D34_Tumortyp)] = "Tumour type",
            [nameof(P.D35_Molekularpathologie)] = "Molecular pathology",
            [nameof(P.D35_MolekularpathologieCaseProfile)] = "Molecular pathology",
            [nameof(P.H8_AnzahlTumorkonferenzen)] = "Number of tumour boards",
            [nameof(P.H9_AnzahlOperationen)] = "Number of surgeries",
            [nameof(P.H10_AnzahlStrahlentherapien)] = "Number of radiotherapies",
            [nameof(P.H11_AnzahlChemotherapien)] = "Number of chemotherapies",
            [nameof(P.H13_Diagnosedatum)] = "Date of diagnosis",
            [nameof(P.H14_Praeth_Tumorkonferenz)] = "Preth. tumour board ¹)",
            [nameof(P.H15_Postop_Tumorkonferenz)] = "Postop./Postth. tumour board ¹)",
            [nameof(P.H16_OP_Datum_OPS_Code)] = "Date of surgery (OPS-code) ¹)",
            [nameof(P.H17_Strahlentherapie)] = "Radiotherapy ¹)",
            [nameof(P.H18_Chemotherapie)] = "Chemotherapy ¹)",
            [nameof(P.H19_ZielgerichteteSubstanzen)] = "Targeted substances ¹)",
            [nameof(P.H20_Immun__Antikoerpertherapie)] = "Immune/antibody therapy ¹)",
            [nameof(P.H21_Hormontherapie)] = "Hormone therapy ¹)",
            [nameof(P.H22_Stammzelltransplantation)] = "Stem cell transplantation ¹)",
            [nameof(P.H23_Nicht_interventionelleTherapien)] = "Non-interventional therapies",
            [nameof(P.H25_Distressscreening)] = "Psycho-onco. distress screening",
            [nameof(P.H26_BeratungSozialdienst)] = "Social service counseling",
            [nameof(P.H28_Studienname_Einschluss)] = "Name of study (inclusion)",
            [nameof(P.D48_Verwertbarkeit)] = "Usability",
            [nameof(P.D49_AnzahlDefizite)] = "Number of decifits",
            [nameof(P.D50_AnzahlHinweise)] = "Number of notes",
            [nameof(P.D51_Falldokumentation)] = "Case documentation",

            [nameof(P.D25_Praeth_TNM)] = "Preth. TNM",
            [nameof(P.D27_Postop_TNM)] = "Postop. TNM",

            ["Datum"] = "Date",
            ["PrimaertumorLokalrezidiv"] = "Primary tumour / local recurrence",
            ["Lymphknoten"] = "Lymph nodes",
            ["Fernmetastasen"] = "Distant metastases",
            ["Zweittumor"] = "Secondary tumour",
            ["Tod"] = "Death",

            ["Stammdaten"] = "Basic data",
            ["Diagnose"] = "Diagnosis",
            ["Histologie"] = "Histology",
            ["TumorkonferenzTherapie"] = "Tumour board / therapy",
            ["Psychosozial"] = "Psychosocial",
            ["Studien"] = "Studies",
            ["G32_Komorbiditaeten"] = "Comorbidities",
            ["Praetherapeutisch"] = "Pretherapeutical",
            ["Posttherapeutisch"] = "1-Year-Follow-Up ²)",
            ["LetztesFollowUp"] = "Last follow-up ³)",

            ["Ereignis"] = "Event",
            ["BewertungDokumentationsqualitaet"] = "Documentation quality assessment",

            ["Empty"] = " ",
        };

        /// <summary>
        /// Maps displayed answer text, not the single-letter codes, to a cell colour. It stays null
        /// until the static constructor assigns it. The runtime runs that constructor before the
        /// first access to any static member of the class, so readers see the filled table unless
        /// some code reassigns the field.
        /// </summary>
        public static Dictionary<string, System.Drawing.Color> ColorsFollowUp;

        /// <summary>
        /// Fills ColorsFollowUp once per application domain. The three value-type instances here
        /// are local and are discarded after the table is built.
        /// </summary>
        static CaseProfileMetadata()
        {
            // These instances are used only for their DE and EN tables. Each code is looked up in
            // both languages, so a list showing either language's text resolves to the same
            // colour.
            JaNein_values jaNein = new JaNein_values();
            Tumorstatus_values tumorstatus = new Tumorstatus_values();
            Vitalstatus_values vitalstatus = new Vitalstatus_values();

            // Worked example: a cell showing the text of tumorstatus.EN["R"] gets ColorOrange
            // (Gold). The T, P and N codes all give Yellow, and F, U and X give LightGray. For the
            // JaNein_values codes, J gives Gold, N gives YellowGreen and U gives LightGray.
            // Because entries are assigned by indexer, a duplicate key overwrites silently instead
            // of throwing. If a German text equals its English text, or two codes from different
            // value types share a text, the line written later decides the colour. For example, a
            // text shared by JaNein_values and Tumorstatus_values would keep the
            // Tumorstatus_values colour.
            ColorsFollowUp = new()
            {
                [jaNein.DE["J"]] = ColorOrange,
                [jaNein.EN["J"]] = ColorOrange,
                [jaNein.DE["N"]] = ColorGreen,
                [jaNein.EN["N"]] = ColorGreen,
                [jaNein.DE["U"]] = ColorGray,
                [jaNein.EN["U"]] = ColorGray,
                // Follow-Up Tumorstatus
                [tumorstatus.DE["K"]] = ColorGreen,
                [tumorstatus.EN["K"]] = ColorGreen,
                [tumorstatus.DE["R"]] = ColorOrange,
                [tumorstatus.EN["R"]] = ColorOrange,
                [tumorstatus.DE["T"]] = ColorYellow,
                [tumorstatus.EN["T"]] = ColorYellow,
                [tumorstatus.DE["P"]] = ColorYellow,
                [tumorstatus.EN["P"]] = ColorYellow,
                [tumorstatus.DE["N"]] = ColorYellow,
                [tumorstatus.EN["N"]] = ColorYellow,
                [tumorstatus.DE["F"]] = ColorGray,
                [tumorstatus.EN["F"]] = ColorGray,
                [tumorstatus.DE["U"]] = ColorGray,
                [tumorstatus.EN["U"]] = ColorGray,
                [tumorstatus.DE["X"]] = ColorGray,
                [tumorstatus.EN["X"]] = ColorGray,
                // Follow-Up Vitalstatus
                [vitalstatus.DE["T"]] = ColorDarkGray,
                [vitalstatus.EN["T"]] = ColorDarkGray,
                [vitalstatus.DE["L"]] = ColorGreen,
                [vitalstatus.EN["L"]] = ColorGreen,
            };
        }
    }
}
