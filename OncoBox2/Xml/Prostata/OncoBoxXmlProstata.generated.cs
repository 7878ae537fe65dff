#pragma warning disable 1591

// Classes of the Prostata TDS export as the program reads them, in the form xsd.exe generates.
// Absent repeated elements read as empty arrays, since the callers never check for null.
namespace OncoBox2.Xml.Prostata {
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxProstata {
        
        private OncoBoxProstataImportInfo importInfoField;
        
        private OncoBoxProstataPatient[] patientenField;
        
        public OncoBoxProstataImportInfo ImportInfo {
            get {
                return this.importInfoField;
            }
            set {
                this.importInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Patient", IsNullable=false)]
        public OncoBoxProstataPatient[] Patienten {
            get {
                return this.patientenField ?? System.Array.Empty<OncoBoxProstataPatient>();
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
    public partial class OncoBoxProstataImportInfo {
        
        private string datumXMLField;
        
        private string nameTudokusysField;
        
        private string versionTudokusysField;
        
        /// <summary>
        /// Datum der Erstellung der XML im Format YYYY-MM-DD
        /// </summary>
        public string DatumXML {
            get {
                return this.datumXMLField;
            }
            set {
                this.datumXMLField = value;
            }
        }
        
        /// <summary>
        /// Name des Dokumentationssystems, aus dem diese XML-Lieferung erzeugt wurde
        /// </summary>
        public string NameTudokusys {
            get {
                return this.nameTudokusysField;
            }
            set {
                this.nameTudokusysField = value;
            }
        }
        
        /// <summary>
        /// Version des Export XML Schemas, z.B. 1.0
        /// </summary>
        public string VersionTudokusys {
            get {
                return this.versionTudokusysField;
            }
            set {
                this.versionTudokusysField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("Patient", Namespace="")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxProstataPatient {
        
        private OncoBoxProstataPatientStammdaten stammdatenField;
        
        private OncoBoxProstataPatientFall[] fallField;
        
        public OncoBoxProstataPatientStammdaten Stammdaten {
            get {
                return this.stammdatenField;
            }
            set {
                this.stammdatenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Fall")]
        public OncoBoxProstataPatientFall[] Fall {
            get {
                return this.fallField ?? System.Array.Empty<OncoBoxProstataPatientFall>();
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
    public partial class OncoBoxProstataPatientStammdaten {
        
        private string oncoBoxIDField;
        
        private string geburtsjahrField;
        
        private string geschlechtField;
        
        private string sterbedatumField;
        
        private string tod_tumorbedingtField;
        
        /// <summary>
        /// Fortlaufende Nummer, eindeutig pro Einrichtung
        /// </summary>
        public string OncoBoxID {
            get {
                return this.oncoBoxIDField;
            }
            set {
                this.oncoBoxIDField = value;
            }
        }
        
        /// <summary>
        /// Geburtsjahr (YYYY)
        /// </summary>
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
        
        /// <summary>
        /// Sterbedatum YYYY-MM-DD
        /// </summary>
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
    public partial class OncoBoxProstataPatientFall {
        
        private OncoBoxProstataPatientFallFallinformation fallinformationField;
        
        private OncoBoxProstataPatientFallDiagnose diagnoseField;
        
        private OncoBoxProstataPatientFallHistologie[] histologieField;
        
        private OncoBoxProstataPatientFallOperation[] operationField;
        
        private OncoBoxProstataPatientFallStrahlentherapie[] strahlentherapieField;
        
        private OncoBoxProstataPatientFallSystemtherapie[] systemtherapieField;
        
        private OncoBoxProstataPatientFallFernmetastase[] fernmetastaseField;
        
        public OncoBoxProstataPatientFallFallinformation Fallinformation {
            get {
                return this.fallinformationField;
            }
            set {
                this.fallinformationField = value;
            }
        }
        
        public OncoBoxProstataPatientFallDiagnose Diagnose {
            get {
                return this.diagnoseField;
            }
            set {
                this.diagnoseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Histologie")]
        public OncoBoxProstataPatientFallHistologie[] Histologie {
            get {
                return this.histologieField ?? System.Array.Empty<OncoBoxProstataPatientFallHistologie>();
            }
            set {
                this.histologieField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Operation")]
        public OncoBoxProstataPatientFallOperation[] Operation {
            get {
                return this.operationField ?? System.Array.Empty<OncoBoxProstataPatientFallOperation>();
            }
            set {
                this.operationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Strahlentherapie")]
        public OncoBoxProstataPatientFallStrahlentherapie[] Strahlentherapie {
            get {
                return this.strahlentherapieField ?? System.Array.Empty<OncoBoxProstataPatientFallStrahlentherapie>();
            }
            set {
                this.strahlentherapieField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Systemtherapie")]
        public OncoBoxProstataPatientFallSystemtherapie[] Systemtherapie {
            get {
                return this.systemtherapieField ?? System.Array.Empty<OncoBoxProstataPatientFallSystemtherapie>();
            }
            set {
                this.systemtherapieField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Fernmetastase")]
        public OncoBoxProstataPatientFallFernmetastase[] Fernmetastase {
            get {
                return this.fernmetastaseField ?? System.Array.Empty<OncoBoxProstataPatientFallFernmetastase>();
            }
            set {
                this.fernmetastaseField = value;
            }
        }
        
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxProstataPatientFallFallinformation {
        
        private string fallIDField;
        
        private string falldokumentationField;
        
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
    public partial class OncoBoxProstataPatientFallDiagnose {
        
        private OncoBoxProstataPatientFallDiagnoseZertifizierung zertifizierungField;
        
        private tumormanifestation_mehrfachtypWert[] tumormanifestationField;
        
        private string diagnosedatumField;
        
        private string alterField;
        
        private string versionField;
        
        private string iCD_10Field;
        
        private string iCD_11Field;
        
        private string pSA_WertField;
        
        private string datum_PSAField;
        
        private string praeth_TField;
        
        private string praeth_NField;
        
        private string praeth_MField;
        
        private string postop_TField;
        
        private string postop_NField;
        
        private string postop_MField;
        
        public OncoBoxProstataPatientFallDiagnoseZertifizierung Zertifizierung {
            get {
                return this.zertifizierungField;
            }
            set {
                this.zertifizierungField = value;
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
        
        public string PSA_Wert {
            get {
                return this.pSA_WertField;
            }
            set {
                this.pSA_WertField = value;
            }
        }
        
        public string Datum_PSA {
            get {
                return this.datum_PSAField;
            }
            set {
                this.datum_PSAField = value;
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
        
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxProstataPatientFallHistologie {
        
        private string zeitpunkt_GleasonField;
        
        private string gleason_Score1Field;
        
        private string gleason_Score2Field;
        
        public string Zeitpunkt_Gleason {
            get {
                return this.zeitpunkt_GleasonField;
            }
            set {
                this.zeitpunkt_GleasonField = value;
            }
        }
        
        public string Gleason_Score1 {
            get {
                return this.gleason_Score1Field;
            }
            set {
                this.gleason_Score1Field = value;
            }
        }
        
        public string Gleason_Score2 {
            get {
                return this.gleason_Score2Field;
            }
            set {
                this.gleason_Score2Field = value;
            }
        }
        
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxProstataPatientFallOperation {
        
        private string oP_DatumField;
        
        private string[] oPSField;
        
        private string zufallsbefundField;
        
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
        
        public string Zufallsbefund {
            get {
                return this.zufallsbefundField;
            }
            set {
                this.zufallsbefundField = value;
            }
        }
        
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxProstataPatientFallStrahlentherapie {
        
        private string strahlentherapie_ApplikationsartField;
        
        private string strahlentherapie_BeginnField;
        
        public string Strahlentherapie_Applikationsart {
            get {
                return this.strahlentherapie_ApplikationsartField;
            }
            set {
                this.strahlentherapie_ApplikationsartField = value;
            }
        }
        
        public string Strahlentherapie_Beginn {
            get {
                return this.strahlentherapie_BeginnField;
            }
            set {
                this.strahlentherapie_BeginnField = value;
            }
        }
        
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxProstataPatientFallSystemtherapie {
        
        private string systemtherapie_TherapieartField;
        
        private string systemtherapie_BeginnField;
        
        private string sonstige_TherapieField;
        
        public string Systemtherapie_Therapieart {
            get {
                return this.systemtherapie_TherapieartField;
            }
            set {
                this.systemtherapie_TherapieartField = value;
            }
        }
        
        public string Systemtherapie_Beginn {
            get {
                return this.systemtherapie_BeginnField;
            }
            set {
                this.systemtherapie_BeginnField = value;
            }
        }
        
        public string Sonstige_Therapie {
            get {
                return this.sonstige_TherapieField;
            }
            set {
                this.sonstige_TherapieField = value;
            }
        }
        
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxProstataPatientFallFernmetastase {
        
        private string fernmetastase_LokalisationField;
        
        private string fernmetastase_DiagnosedatumField;
        
        public string Fernmetastase_Lokalisation {
            get {
                return this.fernmetastase_LokalisationField;
            }
            set {
                this.fernmetastase_LokalisationField = value;
            }
        }
        
        public string Fernmetastase_Diagnosedatum {
            get {
                return this.fernmetastase_DiagnosedatumField;
            }
            set {
                this.fernmetastase_DiagnosedatumField = value;
            }
        }
        
    }
    

    /// <summary>
    /// Zentrumsfall: N Primärfall, R Rezidiv, ja sonstiger Zentrumsfall, nein kein Zentrumsfall.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public enum OncoBoxProstataPatientFallDiagnoseZertifizierung {
        
        N,
        
        R,
        
        ja,
        
        [System.Xml.Serialization.XmlEnumAttribute("nein")]
        Kein_Zentrumsfall,
    }
    
    /// <summary>
    /// Tumormanifestation: PC Primärtumor, LM Lymphknotenmetastasen, 2 Fernmetastasen.
    /// </summary>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public enum tumormanifestation_mehrfachtypWert {
        
        PC,
        
        LM,
        
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
    }
}
