#pragma warning disable 1591

namespace OncoBox2.Xml.Brust {

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxBrust {

        private OncoBoxBrustImportInfo importInfoField;

        private OncoBoxBrustPatient[] patientenField;

        public OncoBoxBrustImportInfo ImportInfo {
            get {
                return this.importInfoField;
            }
            set {
                this.importInfoField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Patient", IsNullable=false)]
        public OncoBoxBrustPatient[] Patienten {
            get {
                return this.patientenField ?? System.Array.Empty<OncoBoxBrustPatient>();
            }
            set {
                this.patientenField = value;
            }
        }
    }

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("ImportInfo", Namespace="")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxBrustImportInfo {

        private string datumXMLField = "";

        private string nameTudokusysField = "";

        public string DatumXML {
            get {
                return this.datumXMLField;
            }
            set {
                this.datumXMLField = value;
            }
        }

        public string NameTudokusys {
            get {
                return this.nameTudokusysField;
            }
            set {
                this.nameTudokusysField = value;
            }
        }
    }

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("Patient", Namespace="")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxBrustPatient {

        private OncoBoxBrustPatientStammdaten stammdatenField;

        private OncoBoxBrustPatientFall[] fallField;

        public OncoBoxBrustPatientStammdaten Stammdaten {
            get {
                return this.stammdatenField;
            }
            set {
                this.stammdatenField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Fall")]
        public OncoBoxBrustPatientFall[] Fall {
            get {
                return this.fallField ?? System.Array.Empty<OncoBoxBrustPatientFall>();
            }
            set {
                this.fallField = value;
            }
        }
    }

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxBrustPatientStammdaten {

        private string oncoBoxIDField = "";

        private string geburtsjahrField = "";

        private string geschlechtField = "";

        private string sterbedatumField = "";

        private string tod_tumorbedingtField = "";

        public string OncoBoxID {
            get {
                return this.oncoBoxIDField;
            }
            set {
                this.oncoBoxIDField = value;
            }
        }

        public string Geburtsjahr {
            get {
                return this.geburtsjahrField;
            }
            set {
                this.geburtsjahrField = value;
            }
        }

        public string Geschlecht {
            get {
                return this.geschlechtField;
            }
            set {
                this.geschlechtField = value;
            }
        }

        public string Sterbedatum {
            get {
                return this.sterbedatumField;
            }
            set {
                this.sterbedatumField = value;
            }
        }

        public string Tod_tumorbedingt {
            get {
                return this.tod_tumorbedingtField;
            }
            set {
                this.tod_tumorbedingtField = value;
            }
        }
    }

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxBrustPatientFall {

        private OncoBoxBrustPatientFallFallinformation fallinformationField;

        private OncoBoxBrustPatientFallDiagnose diagnoseField;

        private OncoBoxBrustPatientFallAnamnese anamneseField;

        private OncoBoxBrustPatientFallPsychosozial psychosozialField;

        private OncoBoxBrustPatientFallHistologie[] histologieField;

        private OncoBoxBrustPatientFallTumorkonferenz[] tumorkonferenzField;

        private OncoBoxBrustPatientFallOperation[] operationField;

        private OncoBoxBrustPatientFallStrahlentherapie[] strahlentherapieField;

        private OncoBoxBrustPatientFallSystemtherapie[] systemtherapieField;

        private OncoBoxBrustPatientFallFernmetastase[] fernmetastaseField;

        private OncoBoxBrustPatientFallFollow_Up[] follow_UpField;

        public OncoBoxBrustPatientFallFallinformation Fallinformation {
            get {
                return this.fallinformationField;
            }
            set {
                this.fallinformationField = value;
            }
        }

        public OncoBoxBrustPatientFallDiagnose Diagnose {
            get {
                return this.diagnoseField;
            }
            set {
                this.diagnoseField = value;
            }
        }

        public OncoBoxBrustPatientFallAnamnese Anamnese {
            get {
                return this.anamneseField;
            }
            set {
                this.anamneseField = value;
            }
        }

        public OncoBoxBrustPatientFallPsychosozial Psychosozial {
            get {
                return this.psychosozialField;
            }
            set {
                this.psychosozialField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Histologie")]
        public OncoBoxBrustPatientFallHistologie[] Histologie {
            get {
                return this.histologieField ?? System.Array.Empty<OncoBoxBrustPatientFallHistologie>();
            }
            set {
                this.histologieField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Tumorkonferenz")]
        public OncoBoxBrustPatientFallTumorkonferenz[] Tumorkonferenz {
            get {
                return this.tumorkonferenzField ?? System.Array.Empty<OncoBoxBrustPatientFallTumorkonferenz>();
            }
            set {
                this.tumorkonferenzField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Operation")]
        public OncoBoxBrustPatientFallOperation[] Operation {
            get {
                return this.operationField ?? System.Array.Empty<OncoBoxBrustPatientFallOperation>();
            }
            set {
                this.operationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Strahlentherapie")]
        public OncoBoxBrustPatientFallStrahlentherapie[] Strahlentherapie {
            get {
                return this.strahlentherapieField ?? System.Array.Empty<OncoBoxBrustPatientFallStrahlentherapie>();
            }
            set {
                this.strahlentherapieField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Systemtherapie")]
        public OncoBoxBrustPatientFallSystemtherapie[] Systemtherapie {
            get {
                return this.systemtherapieField ?? System.Array.Empty<OncoBoxBrustPatientFallSystemtherapie>();
            }
            set {
                this.systemtherapieField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Fernmetastase")]
        public OncoBoxBrustPatientFallFernmetastase[] Fernmetastase {
            get {
                return this.fernmetastaseField ?? System.Array.Empty<OncoBoxBrustPatientFallFernmetastase>();
            }
            set {
                this.fernmetastaseField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Follow_Up")]
        public OncoBoxBrustPatientFallFollow_Up[] Follow_Up {
            get {
                return this.follow_UpField ?? System.Array.Empty<OncoBoxBrustPatientFallFollow_Up>();
            }
            set {
                this.follow_UpField = value;
            }
        }
    }

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxBrustPatientFallFallinformation {

        private string fallIDField = "";

        private string falldokumentationField = "";

        public string FallID {
            get {
                return this.fallIDField;
            }
            set {
                this.fallIDField = value;
            }
        }

        public string Falldokumentation {
            get {
                return this.falldokumentationField;
            }
            set {
                this.falldokumentationField = value;
            }
        }
    }

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxBrustPatientFallDiagnose {

        private OncoBoxBrustPatientFallDiagnoseZertifizierung zertifizierungField;

        private string diagnosedatumField = "";

        private string alterField = "";

        private string seitenlokalisationField = "";

        private string synchroneBehandlungField = "";

        private tumormanifestation_mehrfachtypWert[] tumormanifestationField;

        private string versionField = "";

        private string iCD_10Field = "";

        private string iCD_11Field = "";

        private string praeth_T_c_pField = "";

        private string praeth_TField = "";

        private string praeth_NField = "";

        private string praeth_MField = "";

        private string y_SymbolField = "";

        private string postop_T_c_pField = "";

        private string postop_TField = "";

        private string postop_NField = "";

        private string postop_MField = "";

        private string checklisteField = "";

        private string checkliste_ScoreField = "";

        public OncoBoxBrustPatientFallDiagnoseZertifizierung Zertifizierung {
            get {
                return this.zertifizierungField;
            }
            set {
                this.zertifizierungField = value;
            }
        }

        public string Diagnosedatum {
            get {
                return this.diagnosedatumField;
            }
            set {
                this.diagnosedatumField = value;
            }
        }

        public string Alter {
            get {
                return this.alterField;
            }
            set {
                this.alterField = value;
            }
        }

        public string Seitenlokalisation {
            get {
                return this.seitenlokalisationField;
            }
            set {
                this.seitenlokalisationField = value;
            }
        }

        public string SynchroneBehandlung {
            get {
                return this.synchroneBehandlungField;
            }
            set {
                this.synchroneBehandlungField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Wert", IsNullable=false)]
        public tumormanifestation_mehrfachtypWert[] Tumormanifestation {
            get {
                return this.tumormanifestationField ?? System.Array.Empty<tumormanifestation_mehrfachtypWert>();
            }
            set {
                this.tumormanifestationField = value;
            }
        }

        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }

        public string ICD_10 {
            get {
                return this.iCD_10Field;
            }
            set {
                this.iCD_10Field = value;
            }
        }

        public string ICD_11 {
            get {
                return this.iCD_11Field;
            }
            set {
                this.iCD_11Field = value;
            }
        }

        public string Praeth_T_c_p {
            get {
                return this.praeth_T_c_pField;
            }
            set {
                this.praeth_T_c_pField = value;
            }
        }

        public string Praeth_T {
            get {
                return this.praeth_TField;
            }
            set {
                this.praeth_TField = value;
            }
        }

        public string Praeth_N {
            get {
                return this.praeth_NField;
            }
            set {
                this.praeth_NField = value;
            }
        }

        public string Praeth_M {
            get {
                return this.praeth_MField;
            }
            set {
                this.praeth_MField = value;
            }
        }

        public string y_Symbol {
            get {
                return this.y_SymbolField;
            }
            set {
                this.y_SymbolField = value;
            }
        }

        public string Postop_T_c_p {
            get {
                return this.postop_T_c_pField;
            }
            set {
                this.postop_T_c_pField = value;
            }
        }

        public string Postop_T {
            get {
                return this.postop_TField;
            }
            set {
                this.postop_TField = value;
            }
        }

        public string Postop_N {
            get {
                return this.postop_NField;
            }
            set {
                this.postop_NField = value;
            }
        }

        public string Postop_M {
            get {
                return this.postop_MField;
            }
            set {
                this.postop_MField = value;
            }
        }

        public string Checkliste {
            get {
                return this.checklisteField;
            }
            set {
                this.checklisteField = value;
            }
        }

        public string Checkliste_Score {
            get {
                return this.checkliste_ScoreField;
            }
            set {
                this.checkliste_ScoreField = value;
            }
        }
    }

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxBrustPatientFallAnamnese {

        private string krebsvorerkrankungenField = "";

        public string Krebsvorerkrankungen {
            get {
                return this.krebsvorerkrankungenField;
            }
            set {
                this.krebsvorerkrankungenField = value;
            }
        }
    }

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxBrustPatientFallPsychosozial {

        private string distressScreeningField = "";

        private string sozialdienstkontaktField = "";

        public string DistressScreening {
            get {
                return this.distressScreeningField;
            }
            set {
                this.distressScreeningField = value;
            }
        }

        public string Sozialdienstkontakt {
            get {
                return this.sozialdienstkontaktField;
            }
            set {
                this.sozialdienstkontaktField = value;
            }
        }
    }

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxBrustPatientFallHistologie {

        private string tumor_HistologiedatumField = "";

        private string praeparatField = "";

        private string biopsieartField = "";

        private string tumortypField = "";

        private string lokale_Beurteilung_ResidualstatusField = "";

        private string hormonrezeptorStatus_OestrogenField = "";

        private string hormonrezeptorStatus_ProgesteronField = "";

        private string her2neuStatusField = "";

        private string lK_untersuchtField = "";

        private string lK_befallenField = "";

        private string sentinel_LK_untersuchtField = "";

        private string sentinel_LK_befallenField = "";

        public string Tumor_Histologiedatum {
            get {
                return this.tumor_HistologiedatumField;
            }
            set {
                this.tumor_HistologiedatumField = value;
            }
        }

        public string Praeparat {
            get {
                return this.praeparatField;
            }
            set {
                this.praeparatField = value;
            }
        }

        public string Biopsieart {
            get {
                return this.biopsieartField;
            }
            set {
                this.biopsieartField = value;
            }
        }

        public string Tumortyp {
            get {
                return this.tumortypField;
            }
            set {
                this.tumortypField = value;
            }
        }

        public string Lokale_Beurteilung_Residualstatus {
            get {
                return this.lokale_Beurteilung_ResidualstatusField;
            }
            set {
                this.lokale_Beurteilung_ResidualstatusField = value;
            }
        }

        public string HormonrezeptorStatus_Oestrogen {
            get {
                return this.hormonrezeptorStatus_OestrogenField;
            }
            set {
                this.hormonrezeptorStatus_OestrogenField = value;
            }
        }

        public string HormonrezeptorStatus_Progesteron {
            get {
                return this.hormonrezeptorStatus_ProgesteronField;
            }
            set {
                this.hormonrezeptorStatus_ProgesteronField = value;
            }
        }

        public string Her2neuStatus {
            get {
                return this.her2neuStatusField;
            }
            set {
                this.her2neuStatusField = value;
            }
        }

        public string LK_untersucht {
            get {
                return this.lK_untersuchtField;
            }
            set {
                this.lK_untersuchtField = value;
            }
        }

        public string LK_befallen {
            get {
                return this.lK_befallenField;
            }
            set {
                this.lK_befallenField = value;
            }
        }

        public string Sentinel_LK_untersucht {
            get {
                return this.sentinel_LK_untersuchtField;
            }
            set {
                this.sentinel_LK_untersuchtField = value;
            }
        }

        public string Sentinel_LK_befallen {
            get {
                return this.sentinel_LK_befallenField;
            }
            set {
                this.sentinel_LK_befallenField = value;
            }
        }
    }

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxBrustPatientFallTumorkonferenz {

        private string tumorkonferenz_DatumField = "";

        private string tumorkonferenz_TypField = "";

        private empfehlung_therapie_mehrfachtypWert[] empfehlung_TherapieField;

        private string empfehlung_TrastuzumabField = "";

        public string Tumorkonferenz_Datum {
            get {
                return this.tumorkonferenz_DatumField;
            }
            set {
                this.tumorkonferenz_DatumField = value;
            }
        }

        public string Tumorkonferenz_Typ {
            get {
                return this.tumorkonferenz_TypField;
            }
            set {
                this.tumorkonferenz_TypField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Wert", IsNullable=false)]
        public empfehlung_therapie_mehrfachtypWert[] Empfehlung_Therapie {
            get {
                return this.empfehlung_TherapieField ?? System.Array.Empty<empfehlung_therapie_mehrfachtypWert>();
            }
            set {
                this.empfehlung_TherapieField = value;
            }
        }

        public string Empfehlung_Trastuzumab {
            get {
                return this.empfehlung_TrastuzumabField;
            }
            set {
                this.empfehlung_TrastuzumabField = value;
            }
        }
    }

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxBrustPatientFallOperation {

        private string oP_DatumField = "";

        private string[] oPSField;

        private string oP_IntentionField = "";

        private string oP_Komplikationen_ZeitpunktField = "";

        public string OP_Datum {
            get {
                return this.oP_DatumField;
            }
            set {
                this.oP_DatumField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Wert", IsNullable=false)]
        public string[] OPS {
            get {
                return this.oPSField ?? System.Array.Empty<string>();
            }
            set {
                this.oPSField = value;
            }
        }

        public string OP_Intention {
            get {
                return this.oP_IntentionField;
            }
            set {
                this.oP_IntentionField = value;
            }
        }

        public string OP_Komplikationen_Zeitpunkt {
            get {
                return this.oP_Komplikationen_ZeitpunktField;
            }
            set {
                this.oP_Komplikationen_ZeitpunktField = value;
            }
        }
    }

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxBrustPatientFallStrahlentherapie {

        private string strahlentherapie_BeginnField = "";

        private string strahlentherapie_EndeField = "";

        private string strahlentherapie_Stellung_OPField = "";

        public string Strahlentherapie_Beginn {
            get {
                return this.strahlentherapie_BeginnField;
            }
            set {
                this.strahlentherapie_BeginnField = value;
            }
        }

        public string Strahlentherapie_Ende {
            get {
                return this.strahlentherapie_EndeField;
            }
            set {
                this.strahlentherapie_EndeField = value;
            }
        }

        public string Strahlentherapie_Stellung_OP {
            get {
                return this.strahlentherapie_Stellung_OPField;
            }
            set {
                this.strahlentherapie_Stellung_OPField = value;
            }
        }
    }

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxBrustPatientFallSystemtherapie {

        private string systemtherapie_BeginnField = "";

        private string systemtherapie_EndeField = "";

        private string systemtherapie_Stellung_OPField = "";

        private string systemtherapie_TherapieartField = "";

        private string therapielinieField = "";

        public string Systemtherapie_Beginn {
            get {
                return this.systemtherapie_BeginnField;
            }
            set {
                this.systemtherapie_BeginnField = value;
            }
        }

        public string Systemtherapie_Ende {
            get {
                return this.systemtherapie_EndeField;
            }
            set {
                this.systemtherapie_EndeField = value;
            }
        }

        public string Systemtherapie_Stellung_OP {
            get {
                return this.systemtherapie_Stellung_OPField;
            }
            set {
                this.systemtherapie_Stellung_OPField = value;
            }
        }

        public string Systemtherapie_Therapieart {
            get {
                return this.systemtherapie_TherapieartField;
            }
            set {
                this.systemtherapie_TherapieartField = value;
            }
        }

        public string Therapielinie {
            get {
                return this.therapielinieField;
            }
            set {
                this.therapielinieField = value;
            }
        }
    }

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxBrustPatientFallFernmetastase {

        private string fernmetastase_DiagnosedatumField = "";

        private string fernmetastase_LokalisationField = "";

        public string Fernmetastase_Diagnosedatum {
            get {
                return this.fernmetastase_DiagnosedatumField;
            }
            set {
                this.fernmetastase_DiagnosedatumField = value;
            }
        }

        public string Fernmetastase_Lokalisation {
            get {
                return this.fernmetastase_LokalisationField;
            }
            set {
                this.fernmetastase_LokalisationField = value;
            }
        }
    }

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxBrustPatientFallFollow_Up {

        private string meldedatumField = "";

        private string follow_Up_Aktiv_PassivField = "";

        public string Meldedatum {
            get {
                return this.meldedatumField;
            }
            set {
                this.meldedatumField = value;
            }
        }

        public string Follow_Up_Aktiv_Passiv {
            get {
                return this.follow_Up_Aktiv_PassivField;
            }
            set {
                this.follow_Up_Aktiv_PassivField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum OncoBoxBrustPatientFallDiagnoseZertifizierung {

        /// <summary>Zentrumsfall, Primärfall</summary>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,

        /// <summary>Zentrumsfall, kein Primärfall</summary>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,

        /// <summary>Kein Zentrumsfall</summary>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    [System.Serializable()]
    public enum tumormanifestation_mehrfachtypWert {

        /// <summary>Primärtumor / lokoregionär</summary>
        PL,

        /// <summary>Lymphknoten</summary>
        LK,

        /// <summary>Fernmetastase</summary>
        FM,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    [System.Serializable()]
    public enum empfehlung_therapie_mehrfachtypWert {

        CH,

        HO,

        IM,

        ZS,

        SZ,

        CI,

        CZ,

        CIZ,

        IZ,

        WW,

        AS,

        WS,

        WA,

        BSC,

        OP,

        ST,

        SO,

        KW,
    }

}
