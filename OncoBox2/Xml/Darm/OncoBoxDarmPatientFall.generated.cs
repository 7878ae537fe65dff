#pragma warning disable 1591

// Written from the callers in the style of the xsd.exe output of Darm.XSD.cs; absent repeated
// elements read as empty arrays.
namespace OncoBox2.Xml.Darm {
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxDarmPatientFall {
        
        private OncoBoxDarmPatientFallFallinformation fallinformationField;
        
        private OncoBoxDarmPatientFallAnamnese anamneseField;
        
        private OncoBoxDarmPatientFallDiagnose diagnoseField;
        
        private OncoBoxDarmPatientFallPsychosozial psychosozialField;
        
        private OncoBoxDarmPatientFallTumorkonferenz[] tumorkonferenzField;
        
        private OncoBoxDarmPatientFallHistologie[] histologieField;
        
        private OncoBoxDarmPatientFallOperation[] operationField;
        
        private OncoBoxDarmPatientFallStrahlentherapie[] strahlentherapieField;
        
        private OncoBoxDarmPatientFallSystemtherapie[] systemtherapieField;
        
        private OncoBoxDarmPatientFallFernmetastase[] fernmetastaseField;
        
        private OncoBoxDarmPatientFallFollow_Up[] follow_UpField;
        
        private OncoBoxDarmPatientFallStudie[] studieField;
        
        public OncoBoxDarmPatientFallFallinformation Fallinformation {
            get {
                return this.fallinformationField;
            }
            set {
                this.fallinformationField = value;
            }
        }
        
        public OncoBoxDarmPatientFallAnamnese Anamnese {
            get {
                return this.anamneseField;
            }
            set {
                this.anamneseField = value;
            }
        }
        
        public OncoBoxDarmPatientFallDiagnose Diagnose {
            get {
                return this.diagnoseField;
            }
            set {
                this.diagnoseField = value;
            }
        }
        
        public OncoBoxDarmPatientFallPsychosozial Psychosozial {
            get {
                return this.psychosozialField;
            }
            set {
                this.psychosozialField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Tumorkonferenz")]
        public OncoBoxDarmPatientFallTumorkonferenz[] Tumorkonferenz {
            get {
                return this.tumorkonferenzField ?? System.Array.Empty<OncoBoxDarmPatientFallTumorkonferenz>();
            }
            set {
                this.tumorkonferenzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Histologie")]
        public OncoBoxDarmPatientFallHistologie[] Histologie {
            get {
                return this.histologieField ?? System.Array.Empty<OncoBoxDarmPatientFallHistologie>();
            }
            set {
                this.histologieField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Operation")]
        public OncoBoxDarmPatientFallOperation[] Operation {
            get {
                return this.operationField ?? System.Array.Empty<OncoBoxDarmPatientFallOperation>();
            }
            set {
                this.operationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Strahlentherapie")]
        public OncoBoxDarmPatientFallStrahlentherapie[] Strahlentherapie {
            get {
                return this.strahlentherapieField ?? System.Array.Empty<OncoBoxDarmPatientFallStrahlentherapie>();
            }
            set {
                this.strahlentherapieField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Systemtherapie")]
        public OncoBoxDarmPatientFallSystemtherapie[] Systemtherapie {
            get {
                return this.systemtherapieField ?? System.Array.Empty<OncoBoxDarmPatientFallSystemtherapie>();
            }
            set {
                this.systemtherapieField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Fernmetastase")]
        public OncoBoxDarmPatientFallFernmetastase[] Fernmetastase {
            get {
                return this.fernmetastaseField ?? System.Array.Empty<OncoBoxDarmPatientFallFernmetastase>();
            }
            set {
                this.fernmetastaseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Follow_Up")]
        public OncoBoxDarmPatientFallFollow_Up[] Follow_Up {
            get {
                return this.follow_UpField ?? System.Array.Empty<OncoBoxDarmPatientFallFollow_Up>();
            }
            set {
                this.follow_UpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Studie")]
        public OncoBoxDarmPatientFallStudie[] Studie {
            get {
                return this.studieField ?? System.Array.Empty<OncoBoxDarmPatientFallStudie>();
            }
            set {
                this.studieField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxDarmPatientFallFallinformation {
        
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
    public partial class OncoBoxDarmPatientFallAnamnese {
        
        private string krebsvorerkrankungenField;
        
        private string keimbahndiagnostikField;
        
        private string familienanamnese_ausgefülltField;
        
        private string[] komorbiditaetenVorDiagnoseField;
        
        public string Krebsvorerkrankungen {
            get {
                return this.krebsvorerkrankungenField;
            }
            set {
                this.krebsvorerkrankungenField = value;
            }
        }
        
        public string Keimbahndiagnostik {
            get {
                return this.keimbahndiagnostikField;
            }
            set {
                this.keimbahndiagnostikField = value;
            }
        }
        
        public string Familienanamnese_ausgefüllt {
            get {
                return this.familienanamnese_ausgefülltField;
            }
            set {
                this.familienanamnese_ausgefülltField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Wert", IsNullable=false)]
        public string[] KomorbiditaetenVorDiagnose {
            get {
                return this.komorbiditaetenVorDiagnoseField ?? System.Array.Empty<string>();
            }
            set {
                this.komorbiditaetenVorDiagnoseField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxDarmPatientFallDiagnose {
        
        private string versionField;
        
        private string iCD_10Field;
        
        private string iCD_11Field;
        
        private string diagnosedatumField;
        
        private string alterField;
        
        private OncoBoxDarmPatientFallDiagnoseZertifizierung zertifizierungField;
        
        private tumormanifestation_mehrfachtypWert[] tumormanifestationField;
        
        private string mehrfachdiagnoseField;
        
        private string historie_WWField;
        
        private string praeth_TField;
        
        private string praeth_T_c_pField;
        
        private string praeth_NField;
        
        private string praeth_N_c_pField;
        
        private string praeth_MField;
        
        private string praeth_M_c_pField;
        
        private string postop_TField;
        
        private string postop_T_c_pField;
        
        private string postop_NField;
        
        private string postop_N_c_pField;
        
        private string postop_MField;
        
        private string postop_M_c_pField;
        
        private string y_SymbolField;
        
        private string l_StatusField;
        
        private string v_StatusField;
        
        private string pn_StatusField;
        
        private string gesamtbeurteilung_ResidualstatusField;
        
        private string gesamtbeurteilung_TumorstatusField;
        
        private string rektum_Abstand_AnokutanlinieField;
        
        private string rektum_LokalisationField;
        
        private string mesorektale_FaszieField;
        
        private string mRT_Mesorektale_FaszieField;
        
        private string mRT_c_TField;
        
        private string mRT_c_NField;
        
        private string mRT_lat_LKField;
        
        private string eMVI_MRTField;
        
        private string praeth_BildgebungField;
        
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
        
        public OncoBoxDarmPatientFallDiagnoseZertifizierung Zertifizierung {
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
        
        public string Mehrfachdiagnose {
            get {
                return this.mehrfachdiagnoseField;
            }
            set {
                this.mehrfachdiagnoseField = value;
            }
        }
        
        public string Historie_WW {
            get {
                return this.historie_WWField;
            }
            set {
                this.historie_WWField = value;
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
        
        public string Praeth_T_c_p {
            get {
                return this.praeth_T_c_pField;
            }
            set {
                this.praeth_T_c_pField = value;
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
        
        public string Praeth_N_c_p {
            get {
                return this.praeth_N_c_pField;
            }
            set {
                this.praeth_N_c_pField = value;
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
        
        public string Praeth_M_c_p {
            get {
                return this.praeth_M_c_pField;
            }
            set {
                this.praeth_M_c_pField = value;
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
        
        public string Postop_T_c_p {
            get {
                return this.postop_T_c_pField;
            }
            set {
                this.postop_T_c_pField = value;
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
        
        public string Postop_N_c_p {
            get {
                return this.postop_N_c_pField;
            }
            set {
                this.postop_N_c_pField = value;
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
        
        public string Postop_M_c_p {
            get {
                return this.postop_M_c_pField;
            }
            set {
                this.postop_M_c_pField = value;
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
        
        public string L_Status {
            get {
                return this.l_StatusField;
            }
            set {
                this.l_StatusField = value;
            }
        }
        
        public string V_Status {
            get {
                return this.v_StatusField;
            }
            set {
                this.v_StatusField = value;
            }
        }
        
        public string Pn_Status {
            get {
                return this.pn_StatusField;
            }
            set {
                this.pn_StatusField = value;
            }
        }
        
        public string Gesamtbeurteilung_Residualstatus {
            get {
                return this.gesamtbeurteilung_ResidualstatusField;
            }
            set {
                this.gesamtbeurteilung_ResidualstatusField = value;
            }
        }
        
        public string Gesamtbeurteilung_Tumorstatus {
            get {
                return this.gesamtbeurteilung_TumorstatusField;
            }
            set {
                this.gesamtbeurteilung_TumorstatusField = value;
            }
        }
        
        public string Rektum_Abstand_Anokutanlinie {
            get {
                return this.rektum_Abstand_AnokutanlinieField;
            }
            set {
                this.rektum_Abstand_AnokutanlinieField = value;
            }
        }
        
        public string Rektum_Lokalisation {
            get {
                return this.rektum_LokalisationField;
            }
            set {
                this.rektum_LokalisationField = value;
            }
        }
        
        public string Mesorektale_Faszie {
            get {
                return this.mesorektale_FaszieField;
            }
            set {
                this.mesorektale_FaszieField = value;
            }
        }
        
        public string MRT_Mesorektale_Faszie {
            get {
                return this.mRT_Mesorektale_FaszieField;
            }
            set {
                this.mRT_Mesorektale_FaszieField = value;
            }
        }
        
        public string MRT_c_T {
            get {
                return this.mRT_c_TField;
            }
            set {
                this.mRT_c_TField = value;
            }
        }
        
        public string MRT_c_N {
            get {
                return this.mRT_c_NField;
            }
            set {
                this.mRT_c_NField = value;
            }
        }
        
        public string MRT_lat_LK {
            get {
                return this.mRT_lat_LKField;
            }
            set {
                this.mRT_lat_LKField = value;
            }
        }
        
        public string EMVI_MRT {
            get {
                return this.eMVI_MRTField;
            }
            set {
                this.eMVI_MRTField = value;
            }
        }
        
        public string praeth_Bildgebung {
            get {
                return this.praeth_BildgebungField;
            }
            set {
                this.praeth_BildgebungField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxDarmPatientFallPsychosozial {
        
        private string distressScreeningField;
        
        private string sozialdienstkontaktField;
        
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
    public partial class OncoBoxDarmPatientFallTumorkonferenz {
        
        private string tumorkonferenz_TypField;
        
        private string tumorkonferenz_DatumField;
        
        public string Tumorkonferenz_Typ {
            get {
                return this.tumorkonferenz_TypField;
            }
            set {
                this.tumorkonferenz_TypField = value;
            }
        }
        
        public string Tumorkonferenz_Datum {
            get {
                return this.tumorkonferenz_DatumField;
            }
            set {
                this.tumorkonferenz_DatumField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxDarmPatientFallHistologie {
        
        private string tumortypField;
        
        private string tumor_HistologiedatumField;
        
        private string gradingField;
        
        private string regressionsgradField;
        
        private string lK_untersuchtField;
        
        private string lK_befallenField;
        
        private string lokale_Beurteilung_ResidualstatusField;
        
        private string praeparatField;
        
        private string rektum_Qualitaet_TMEField;
        
        private string tumorgroesseField;
        
        private string abstand_Oraler_ResektionsrandField;
        
        private string abstand_Aboraler_ResektionsrandField;
        
        private string abstand_Circ_ResektionsebeneField;
        
        private string bestimmung_MMR_ProteineField;
        
        private string ergebnis_MMR_ProteineField;
        
        private string ergebnis_MSI_AnalyseField;
        
        private string mLH1_PromotormethylierungField;
        
        private string kRASField;
        
        private string nRASField;
        
        private string bRAFField;
        
        public string Tumortyp {
            get {
                return this.tumortypField;
            }
            set {
                this.tumortypField = value;
            }
        }
        
        public string Tumor_Histologiedatum {
            get {
                return this.tumor_HistologiedatumField;
            }
            set {
                this.tumor_HistologiedatumField = value;
            }
        }
        
        public string Grading {
            get {
                return this.gradingField;
            }
            set {
                this.gradingField = value;
            }
        }
        
        public string Regressionsgrad {
            get {
                return this.regressionsgradField;
            }
            set {
                this.regressionsgradField = value;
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
        
        public string Lokale_Beurteilung_Residualstatus {
            get {
                return this.lokale_Beurteilung_ResidualstatusField;
            }
            set {
                this.lokale_Beurteilung_ResidualstatusField = value;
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
        
        public string Rektum_Qualitaet_TME {
            get {
                return this.rektum_Qualitaet_TMEField;
            }
            set {
                this.rektum_Qualitaet_TMEField = value;
            }
        }
        
        public string Tumorgroesse {
            get {
                return this.tumorgroesseField;
            }
            set {
                this.tumorgroesseField = value;
            }
        }
        
        public string Abstand_Oraler_Resektionsrand {
            get {
                return this.abstand_Oraler_ResektionsrandField;
            }
            set {
                this.abstand_Oraler_ResektionsrandField = value;
            }
        }
        
        public string Abstand_Aboraler_Resektionsrand {
            get {
                return this.abstand_Aboraler_ResektionsrandField;
            }
            set {
                this.abstand_Aboraler_ResektionsrandField = value;
            }
        }
        
        public string Abstand_Circ_Resektionsebene {
            get {
                return this.abstand_Circ_ResektionsebeneField;
            }
            set {
                this.abstand_Circ_ResektionsebeneField = value;
            }
        }
        
        public string Bestimmung_MMR_Proteine {
            get {
                return this.bestimmung_MMR_ProteineField;
            }
            set {
                this.bestimmung_MMR_ProteineField = value;
            }
        }
        
        public string Ergebnis_MMR_Proteine {
            get {
                return this.ergebnis_MMR_ProteineField;
            }
            set {
                this.ergebnis_MMR_ProteineField = value;
            }
        }
        
        public string Ergebnis_MSI_Analyse {
            get {
                return this.ergebnis_MSI_AnalyseField;
            }
            set {
                this.ergebnis_MSI_AnalyseField = value;
            }
        }
        
        public string MLH1_Promotormethylierung {
            get {
                return this.mLH1_PromotormethylierungField;
            }
            set {
                this.mLH1_PromotormethylierungField = value;
            }
        }
        
        public string KRAS {
            get {
                return this.kRASField;
            }
            set {
                this.kRASField = value;
            }
        }
        
        public string NRAS {
            get {
                return this.nRASField;
            }
            set {
                this.nRASField = value;
            }
        }
        
        public string BRAF {
            get {
                return this.bRAFField;
            }
            set {
                this.bRAFField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxDarmPatientFallOperation {
        
        private string oP_DatumField;
        
        private string[] oPSField;
        
        private string oP_IntentionField;
        
        private string notfall_ElektivField;
        
        private string[] oP_Komplikationen_ArtField;
        
        private string oP_Komplikationen_ZeitpunktField;
        
        private string oP_mit_StomaField;
        
        private string anzeichnung_StomapositionField;
        
        private string anastomose_angelegtField;
        
        private string kolon_AnastomoseninsuffizienzField;
        
        private string rektum_AnastomoseninsuffizienzField;
        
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
        
        public string Notfall_Elektiv {
            get {
                return this.notfall_ElektivField;
            }
            set {
                this.notfall_ElektivField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Wert", IsNullable=false)]
        public string[] OP_Komplikationen_Art {
            get {
                return this.oP_Komplikationen_ArtField ?? System.Array.Empty<string>();
            }
            set {
                this.oP_Komplikationen_ArtField = value;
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
        
        public string OP_mit_Stoma {
            get {
                return this.oP_mit_StomaField;
            }
            set {
                this.oP_mit_StomaField = value;
            }
        }
        
        public string Anzeichnung_Stomaposition {
            get {
                return this.anzeichnung_StomapositionField;
            }
            set {
                this.anzeichnung_StomapositionField = value;
            }
        }
        
        public string Anastomose_angelegt {
            get {
                return this.anastomose_angelegtField;
            }
            set {
                this.anastomose_angelegtField = value;
            }
        }
        
        public string Kolon_Anastomoseninsuffizienz {
            get {
                return this.kolon_AnastomoseninsuffizienzField;
            }
            set {
                this.kolon_AnastomoseninsuffizienzField = value;
            }
        }
        
        public string Rektum_Anastomoseninsuffizienz {
            get {
                return this.rektum_AnastomoseninsuffizienzField;
            }
            set {
                this.rektum_AnastomoseninsuffizienzField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxDarmPatientFallStrahlentherapie {
        
        private string strahlentherapie_BeginnField;
        
        private string strahlentherapie_EndeField;
        
        private string strahlentherapie_IntentionField;
        
        private string strahlentherapie_Stellung_OPField;
        
        private string strahlentherapie_ApplikationsartField;
        
        private string radiochemotherapieField;
        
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
        
        public string Strahlentherapie_Intention {
            get {
                return this.strahlentherapie_IntentionField;
            }
            set {
                this.strahlentherapie_IntentionField = value;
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
        
        public string Strahlentherapie_Applikationsart {
            get {
                return this.strahlentherapie_ApplikationsartField;
            }
            set {
                this.strahlentherapie_ApplikationsartField = value;
            }
        }
        
        public string Radiochemotherapie {
            get {
                return this.radiochemotherapieField;
            }
            set {
                this.radiochemotherapieField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxDarmPatientFallFollow_Up {
        
        private string untersuchungsdatum_VerlaufField;
        
        private string meldedatumField;
        
        private string vitalstatusField;
        
        private string follow_Up_MelderField;
        
        private string follow_Up_Aktiv_PassivField;
        
        private string gesamtbeurteilung_TumorstatusField;
        
        private string verlauf_Lokaler_TumorstatusField;
        
        private string verlauf_Tumorstatus_LymphknotenField;
        
        private string verlauf_Tumorstatus_FernmetastasenField;
        
        private string zweittumorField;
        
        public string Untersuchungsdatum_Verlauf {
            get {
                return this.untersuchungsdatum_VerlaufField;
            }
            set {
                this.untersuchungsdatum_VerlaufField = value;
            }
        }
        
        public string Meldedatum {
            get {
                return this.meldedatumField;
            }
            set {
                this.meldedatumField = value;
            }
        }
        
        public string Vitalstatus {
            get {
                return this.vitalstatusField;
            }
            set {
                this.vitalstatusField = value;
            }
        }
        
        public string Follow_Up_Melder {
            get {
                return this.follow_Up_MelderField;
            }
            set {
                this.follow_Up_MelderField = value;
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
        
        public string Gesamtbeurteilung_Tumorstatus {
            get {
                return this.gesamtbeurteilung_TumorstatusField;
            }
            set {
                this.gesamtbeurteilung_TumorstatusField = value;
            }
        }
        
        public string Verlauf_Lokaler_Tumorstatus {
            get {
                return this.verlauf_Lokaler_TumorstatusField;
            }
            set {
                this.verlauf_Lokaler_TumorstatusField = value;
            }
        }
        
        public string Verlauf_Tumorstatus_Lymphknoten {
            get {
                return this.verlauf_Tumorstatus_LymphknotenField;
            }
            set {
                this.verlauf_Tumorstatus_LymphknotenField = value;
            }
        }
        
        public string Verlauf_Tumorstatus_Fernmetastasen {
            get {
                return this.verlauf_Tumorstatus_FernmetastasenField;
            }
            set {
                this.verlauf_Tumorstatus_FernmetastasenField = value;
            }
        }
        
        public string Zweittumor {
            get {
                return this.zweittumorField;
            }
            set {
                this.zweittumorField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxDarmPatientFallStudie {
        
        private string studienteilnahmeField;
        
        private string studiennameField;
        
        private string studienname_SelektivField;
        
        public string Studienteilnahme {
            get {
                return this.studienteilnahmeField;
            }
            set {
                this.studienteilnahmeField = value;
            }
        }
        
        public string Studienname {
            get {
                return this.studiennameField;
            }
            set {
                this.studiennameField = value;
            }
        }
        
        public string Studienname_Selektiv {
            get {
                return this.studienname_SelektivField;
            }
            set {
                this.studienname_SelektivField = value;
            }
        }
    }
    
    /// <summary>
    /// Zertifizierung: 0 Zentrumsfall-Primärfall, 1 Zentrumsfall, 2 kein Zentrumsfall
    /// </summary>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum OncoBoxDarmPatientFallDiagnoseZertifizierung {
        
        /// <summary>Zentrumsfall - Primärfall</summary>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
        
        /// <summary>Zentrumsfall (kein Primärfall)</summary>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <summary>Kein Zentrumsfall</summary>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
    }
    
    /// <summary>
    /// Tumormanifestation (Mehrfachangabe)
    /// </summary>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum tumormanifestation_mehrfachtypWert {
        
        /// <summary>Tumorprimärlokalisation (Primärtumor / Lokalrezidiv)</summary>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
        
        /// <summary>Lymphknotenmanifestation</summary>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <summary>Fernmetastasen</summary>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
    }
    
    /// <summary>
    /// Chemotherapie-Substanzen (Mehrfachangabe)
    /// </summary>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum cht_substanzen_mehrfachtypWert {
        
        /// <summary>5-Fluorouracil</summary>
        [System.Xml.Serialization.XmlEnumAttribute("5FU")]
        Item5FU,
        
        /// <summary>Capecitabin</summary>
        CAP,
        
        /// <summary>Oxaliplatin</summary>
        OX,
        
        /// <summary>Irinotecan</summary>
        IRI,
        
        /// <summary>Folinsäure</summary>
        FA,
        
        /// <summary>Trifluridin/Tipiracil</summary>
        TAS,
        
        /// <summary>Mitomycin C</summary>
        MMC,
        
        /// <summary>Sonstige</summary>
        S,
    }
    
    /// <summary>
    /// Immuntherapie-Substanzen (Mehrfachangabe)
    /// </summary>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum im_substanzen_mehrfachtypWert {
        
        /// <summary>Pembrolizumab</summary>
        PEM,
        
        /// <summary>Nivolumab</summary>
        NIV,
        
        /// <summary>Ipilimumab</summary>
        IPI,
        
        /// <summary>Dostarlimab</summary>
        DOS,
        
        /// <summary>Sonstige</summary>
        S,
    }
    
    /// <summary>
    /// Zielgerichtete Substanzen (Mehrfachangabe)
    /// </summary>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum zielgerichtete_substanzen_mehrfachtypWert {
        
        /// <summary>Bevacizumab</summary>
        BEV,
        
        /// <summary>Cetuximab</summary>
        CET,
        
        /// <summary>Panitumumab</summary>
        PAN,
        
        /// <summary>Aflibercept</summary>
        AFL,
        
        /// <summary>Ramucirumab</summary>
        RAM,
        
        /// <summary>Regorafenib</summary>
        REG,
        
        /// <summary>Encorafenib</summary>
        ENC,
        
        /// <summary>Sonstige</summary>
        S,
    }
    
    /// <summary>
    /// Therapie der Fernmetastase (Mehrfachangabe)
    /// </summary>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum fernmetastase_therapie_mehrfachtypWert {
        
        /// <summary>Operation</summary>
        OP,
        
        /// <summary>Radiofrequenzablation</summary>
        RFA,
        
        /// <summary>Strahlentherapie</summary>
        ST,
        
        /// <summary>Perioperative Chemotherapie</summary>
        PChemo,
        
        /// <summary>Sonstige</summary>
        S,
    }
}
