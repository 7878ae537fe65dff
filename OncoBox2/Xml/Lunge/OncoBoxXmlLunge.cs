/*
 * Maps the OncoBoxLunge export document onto classes for System.Xml.Serialization: the root holds
 * ImportInfo, a Patienten list and a Zentrum_Operative_Expertise list, and each Patient holds
 * Stammdaten and its Fall elements with their therapy, follow-up and study groups. Nearly every
 * value is kept as the raw element text, so codes and dates reach the caller unparsed and
 * unchecked; only OP_Datum is converted. Repeated groups inside Patient and Fall use private
 * backing fields whose getters never return null, while the two lists on the root and every single
 * group stay null when their element is absent.
 */
#pragma warning disable 1591

using System.Xml.Serialization;

namespace OncoBox2.Xml.Lunge {
    // The parts of the TDS model OncoBoxXmlLung.generated.cs does not hold: the root, ImportInfo,
    // Patient, Stammdaten, Fall and its remaining groups, Operative_Expertise and the coded values.
    // Element names are the property names; absent repeated elements read as empty arrays.

    [XmlRoot("OncoBoxLunge", Namespace = "")]
    public partial class OncoBoxLunge {
        /// <summary>
        /// A single child element; it is null after reading a document that has no ImportInfo.
        /// </summary>
        public OncoBoxLungeImportInfo ImportInfo { get; set; }

        /// <summary>
        /// XmlArrayItem without XmlElement makes this a wrapped list, a Patienten element whose
        /// children are Patient elements. As an auto-property with no fallback it is null, not
        /// empty, when the wrapper is missing, so a loop over it must check first.
        /// </summary>
        [XmlArrayItem("Patient", IsNullable = false)]
        public OncoBoxLungePatient[] Patienten { get; set; }

        /// <summary>
        /// Wrapped the same way, Zentrum_Operative_Expertise holding Operative_Expertise children,
        /// and likewise null when absent.
        /// </summary>
        [XmlArrayItem("Operative_Expertise", IsNullable = false)]
        public OncoBoxLungeOperative_Expertise[] Zentrum_Operative_Expertise { get; set; }
    }

    [XmlRoot("ImportInfo", Namespace = "")]
    public partial class OncoBoxLungeImportInfo {
        /// <summary>Datum der Erstellung der XML im Format YYYY-MM-DD</summary>
        public string DatumXML { get; set; }

        /// <summary>Name des Dokumentationssystems, aus dem diese XML-Lieferung erzeugt wurde</summary>
        public string NameTudokusys { get; set; }

        /// <summary>Version des Export XML Schemas, z.B. 1.0</summary>
        public string VersionTudokusys { get; set; }
    }

    [XmlRoot("Patient", Namespace = "")]
    public partial class OncoBoxLungePatient {
        /// <summary>
        /// Stays null until the serializer assigns an array; the getter below hides that null.
        /// </summary>
        private OncoBoxLungePatientFall[] fallField;

        public OncoBoxLungePatientStammdaten Stammdaten { get; set; }

        /// <summary>
        /// XmlElement on an array means there is no wrapper: each Fall is a direct child of
        /// Patient, and the serializer gathers them into one array that it passes to the setter.
        /// </summary>
        [XmlElement("Fall")]
        public OncoBoxLungePatientFall[] Fall {
            // Array.Empty returns a shared zero-length array, so a Patient without Fall gives
            // Length 0 without allocating, and an absent element cannot be told apart from an
            // empty array.
            get => fallField ?? System.Array.Empty<OncoBoxLungePatientFall>();
            set => fallField = value;
        }
    }

    public partial class OncoBoxLungePatientStammdaten {
        public string OncoBoxID { get; set; }
        public string Geburtsjahr { get; set; }
        /// <summary>
        /// Raw code text; it is not matched against Geschlecht_values here, so an unlisted text
        /// passes through and a DE lookup with it finds no entry.
        /// </summary>
        public string Geschlecht { get; set; }
        /// <summary>
        /// Left as a string: an empty element reads as "" and a missing one as null, never as a
        /// parsed date.
        /// </summary>
        public string Sterbedatum { get; set; }
        public string Tod_tumorbedingt { get; set; }
    }

    public partial class OncoBoxLungePatientFall {
        private OncoBoxLungePatientFallTumorkonferenz[] tumorkonferenzField;
        private OncoBoxLungePatientFallHistologie[] histologieField;
        private OncoBoxLungePatientFallOperation[] operationField;
        private OncoBoxLungePatientFallStrahlentherapie[] strahlentherapieField;
        private OncoBoxLungePatientFallSystemtherapie[] systemtherapieField;
        private OncoBoxLungePatientFallFernmetastase[] fernmetastaseField;
        private OncoBoxLungePatientFallFollow_Up[] follow_UpField;
        private OncoBoxLungePatientFallStudie[] studieField;

        /// <summary>
        /// Single groups: null when their element is absent, unlike the arrays below.
        /// </summary>
        public OncoBoxLungePatientFallFallinformation Fallinformation { get; set; }
        public OncoBoxLungePatientFallAnamnese Anamnese { get; set; }
        public OncoBoxLungePatientFallDiagnose Diagnose { get; set; }

        [XmlElement("Tumorkonferenz")]
        public OncoBoxLungePatientFallTumorkonferenz[] Tumorkonferenz {
            get => tumorkonferenzField ?? System.Array.Empty<OncoBoxLungePatientFallTumorkonferenz>();
            set => tumorkonferenzField = value;
        }

        [XmlElement("Histologie")]
        public OncoBoxLungePatientFallHistologie[] Histologie {
            get => histologieField ?? System.Array.Empty<OncoBoxLungePatientFallHistologie>();
            set => histologieField = value;
        }

        [XmlElement("Operation")]
        public OncoBoxLungePatientFallOperation[] Operation {
            get => operationField ?? System.Array.Empty<OncoBoxLungePatientFallOperation>();
            set => operationField = value;
        }

        [XmlElement("Strahlentherapie")]
        public OncoBoxLungePatientFallStrahlentherapie[] Strahlentherapie {
            get => strahlentherapieField ?? System.Array.Empty<OncoBoxLungePatientFallStrahlentherapie>();
            set => strahlentherapieField = value;
        }

        [XmlElement("Systemtherapie")]
        public OncoBoxLungePatientFallSystemtherapie[] Systemtherapie {
            get => systemtherapieField ?? System.Array.Empty<OncoBoxLungePatientFallSystemtherapie>();
            set => systemtherapieField = value;
        }

        [XmlElement("Fernmetastase")]
        public OncoBoxLungePatientFallFernmetastase[] Fernmetastase {
            get => fernmetastaseField ?? System.Array.Empty<OncoBoxLungePatientFallFernmetastase>();
            set => fernmetastaseField = value;
        }

        [XmlElement("Follow_Up")]
        public OncoBoxLungePatientFallFollow_Up[] Follow_Up {
            get => follow_UpField ?? System.Array.Empty<OncoBoxLungePatientFallFollow_Up>();
            set => follow_UpField = value;
        }

        /// <summary>
        /// A single optional group; test it for null before reading DistressScreening or
        /// Sozialdienstkontakt.
        /// </summary>
        public OncoBoxLungePatientFallPsychosozial Psychosozial { get; set; }

        [XmlElement("Studie")]
        public OncoBoxLungePatientFallStudie[] Studie {
            get => studieField ?? System.Array.Empty<OncoBoxLungePatientFallStudie>();
            set => studieField = value;
        }
    }

    public partial class OncoBoxLungePatientFallSystemtherapie {
        private string[] cHT_SubstanzenField;

        public string Systemtherapie_Therapieart { get; set; }
        public string Systemtherapie_Beginn { get; set; }
        public string Systemtherapie_Ende { get; set; }
        public string Systemtherapie_Stellung_OP { get; set; }

        /// <summary>
        /// Wrapped list of Wert items:
        /// &lt;CHT_Substanzen&gt;&lt;Wert&gt;L01XA01&lt;/Wert&gt;&lt;Wert&gt;L01XA02&lt;/Wert&gt;&lt;/CHT_Substanzen&gt;
        /// reads as a two-element array. Because the getter never returns null, writing the object
        /// back emits an empty CHT_Substanzen element even where the source had none.
        /// </summary>
        [XmlArrayItem("Wert", IsNullable = false)]
        public string[] CHT_Substanzen {
            get => cHT_SubstanzenField ?? System.Array.Empty<string>();
            set => cHT_SubstanzenField = value;
        }

        public string IM_Substanz { get; set; }
        /// <summary>
        /// One code text, unlike the CHT_Substanzen list, so each Systemtherapie holds at most one
        /// TKI_Substanz value.
        /// </summary>
        public string TKI_Substanz { get; set; }
        public string Nebenwirkung_Typ { get; set; }
    }

    public partial class OncoBoxLungePatientFallFernmetastase {
        public string Fernmetastase_Lokalisation { get; set; }
        public string Fernmetastase_Diagnosedatum { get; set; }
    }

    public partial class OncoBoxLungePatientFallFollow_Up {
        public string Meldedatum { get; set; }
        public string Untersuchungsdatum_Verlauf { get; set; }
        public string Follow_Up_Aktiv_Passiv { get; set; }
        public string Follow_Up_Melder { get; set; }
        public string Vitalstatus { get; set; }
        public string Gesamtbeurteilung_Tumorstatus { get; set; }
        public string Verlauf_Lokaler_Tumorstatus { get; set; }
        public string Verlauf_Tumorstatus_Lymphknoten { get; set; }
        public string Verlauf_Tumorstatus_Fernmetastasen { get; set; }
        public string Zweittumor { get; set; }
    }

    public partial class OncoBoxLungePatientFallPsychosozial {
        /// <summary>
        /// Plain text; DistressScreening_values lists J, N and U, but nothing here restricts the
        /// value to them.
        /// </summary>
        public string DistressScreening { get; set; }
        public string Sozialdienstkontakt { get; set; }
    }

    public partial class OncoBoxLungePatientFallStudie {
        public string Studienname { get; set; }
        /// <summary>
        /// Matches the keys of Studienname_Selektiv_values, where "DN" maps to "DigiNet", though no
        /// check ties the two together.
        /// </summary>
        public string Studienname_Selektiv { get; set; }
        public string Studienteilnahme { get; set; }
    }

    [XmlRoot("Operative_Expertise", Namespace = "")]
    public partial class OncoBoxLungeOperative_Expertise {
        public string OP_ID { get; set; }

        /// <summary>
        /// The only typed value in these classes: DataType date reads yyyy-MM-dd text into a
        /// DateTime at midnight. Since DateTime is a value type, a missing OP_Datum leaves
        /// DateTime.MinValue, and text in another format makes deserialization throw.
        /// </summary>
        [XmlElement(DataType = "date")]
        public System.DateTime OP_Datum { get; set; }

        /// <summary>
        /// Operation and diagnosis codes stay as strings, with no format check here.
        /// </summary>
        public string OPS { get; set; }
        public string ICD_10 { get; set; }
        public string ICD_11 { get; set; }
        public string Behandlungseinheit_Thoraxchirurgie { get; set; }
    }

    /// <summary>Zentrumsfall / Primärfall</summary>
    public enum OncoBoxLungePatientFallDiagnoseZertifizierung {
        /// <summary>Primärfall des Zentrums</summary>
        [XmlEnum("0")] Item0,
        /// <summary>Zentrumsfall, kein Primärfall</summary>
        [XmlEnum("1")] Item1,
        /// <summary>Kein Zentrumsfall</summary>
        [XmlEnum("2")] Item2,
    }

    /// <summary>Tumormanifestation (Mehrfachauswahl)</summary>
    public enum tumormanifestation_mehrfachtypWert {
        /// <summary>Primärtumor / Lokalrezidiv</summary>
        PL,
        /// <summary>Regionäre Lymphknoten</summary>
        R,
        /// <summary>Fernmetastasen</summary>
        FM,
    }

    /// <summary>Art der OP-Komplikation (Mehrfachauswahl)</summary>
    public enum op_komplikationen_art_mehrfachtypWert {
        /// <summary>Bronchusstumpfinsuffizienz</summary>
        [XmlEnum("1")] Item1,
        /// <summary>Bronchusstumpfinsuffizienz nach Pneumonektomie</summary>
        [XmlEnum("14")] Item14Pneumonektomie,
    }

    /// <summary>Zielgebiet der Strahlentherapie (Mehrfachauswahl)</summary>
    public enum strahlentherapie_zielgebiet_mehrfachtypWert {
        /// <summary>Primärtumor / Lunge</summary>
        PT,
        /// <summary>Lymphabflusswege</summary>
        LK,
        /// <summary>Schädel / Gehirn</summary>
        S,
        /// <summary>Knochen</summary>
        K,
        /// <summary>Sonstiges</summary>
        O,
    }
}
