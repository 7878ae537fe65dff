#pragma warning disable 1591

namespace OncoBox2.Xml.Lunge {
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxLungePatientFallFallinformation {
        
        private string fallIDField;
        
        private string falldokumentationField;
        
        private string kommentarFallField;
        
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
        
        public string KommentarFall {
            get {
                return this.kommentarFallField;
            }
            set {
                this.kommentarFallField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxLungePatientFallAnamnese {
        
        private string krebsvorerkrankungenField;
        
        private string[] komorbiditaetenVorDiagnoseField;
        
        private string raucherStatusField;
        
        public string Krebsvorerkrankungen {
            get {
                return this.krebsvorerkrankungenField;
            }
            set {
                this.krebsvorerkrankungenField = value;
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
        
        public string RaucherStatus {
            get {
                return this.raucherStatusField;
            }
            set {
                this.raucherStatusField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxLungePatientFallDiagnose {
        
        private OncoBoxLungePatientFallDiagnoseZertifizierung zertifizierungField;
        
        private tumormanifestation_mehrfachtypWert[] tumormanifestationField;
        
        private string r0Resektion_nach_kurativer_BehandlungField;
        
        private string seitenlokalisationField;
        
        private string versionField;
        
        private string iCD_10Field;
        
        private string[] iCD_11Field;
        
        private string mehrfachdiagnoseField;
        
        private string diagnosedatumField;
        
        private string alterField;
        
        private string pF_ohne_pathologische_DiagnosesicherungField;
        
        private string allgemeiner_LeistungszustandField;
        
        private string praeth_FDG_PET_CTField;
        
        private string praeth_T_c_pField;
        
        private string praeth_TField;
        
        private string praeth_N_c_pField;
        
        private string praeth_NField;
        
        private string praeth_M_c_pField;
        
        private string praeth_MField;
        
        private string praeth_StadiumField;
        
        private string y_SymbolField;
        
        private string postop_T_c_pField;
        
        private string postop_TField;
        
        private string postop_N_c_pField;
        
        private string postop_NField;
        
        private string postop_M_c_pField;
        
        private string postop_MField;
        
        private string postop_StadiumField;
        
        private string symptomerfassung_MIDOS_IPOSField;
        
        private string technische_InoperabilitätField;
        
        private string gesamtbeurteilung_ResidualstatusField;
        
        private string gesamtbeurteilung_TumorstatusField;
        
        private string behandlungseinheit_PneumologieField;
        
        public OncoBoxLungePatientFallDiagnoseZertifizierung Zertifizierung {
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
        
        public string R0Resektion_nach_kurativer_Behandlung {
            get {
                return this.r0Resektion_nach_kurativer_BehandlungField;
            }
            set {
                this.r0Resektion_nach_kurativer_BehandlungField = value;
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
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Wert", IsNullable=false)]
        public string[] ICD_11 {
            get {
                return this.iCD_11Field ?? System.Array.Empty<string>();
            }
            set {
                this.iCD_11Field = value;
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
        
        public string PF_ohne_pathologische_Diagnosesicherung {
            get {
                return this.pF_ohne_pathologische_DiagnosesicherungField;
            }
            set {
                this.pF_ohne_pathologische_DiagnosesicherungField = value;
            }
        }
        
        public string Allgemeiner_Leistungszustand {
            get {
                return this.allgemeiner_LeistungszustandField;
            }
            set {
                this.allgemeiner_LeistungszustandField = value;
            }
        }
        
        public string Praeth_FDG_PET_CT {
            get {
                return this.praeth_FDG_PET_CTField;
            }
            set {
                this.praeth_FDG_PET_CTField = value;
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
        
        public string Praeth_N_c_p {
            get {
                return this.praeth_N_c_pField;
            }
            set {
                this.praeth_N_c_pField = value;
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
        
        public string Praeth_M_c_p {
            get {
                return this.praeth_M_c_pField;
            }
            set {
                this.praeth_M_c_pField = value;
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
        
        public string Praeth_Stadium {
            get {
                return this.praeth_StadiumField;
            }
            set {
                this.praeth_StadiumField = value;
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
        
        public string Postop_N_c_p {
            get {
                return this.postop_N_c_pField;
            }
            set {
                this.postop_N_c_pField = value;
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
        
        public string Postop_M_c_p {
            get {
                return this.postop_M_c_pField;
            }
            set {
                this.postop_M_c_pField = value;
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
        
        public string Postop_Stadium {
            get {
                return this.postop_StadiumField;
            }
            set {
                this.postop_StadiumField = value;
            }
        }
        
        public string Symptomerfassung_MIDOS_IPOS {
            get {
                return this.symptomerfassung_MIDOS_IPOSField;
            }
            set {
                this.symptomerfassung_MIDOS_IPOSField = value;
            }
        }
        
        public string Technische_Inoperabilität {
            get {
                return this.technische_InoperabilitätField;
            }
            set {
                this.technische_InoperabilitätField = value;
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
        
        public string Behandlungseinheit_Pneumologie {
            get {
                return this.behandlungseinheit_PneumologieField;
            }
            set {
                this.behandlungseinheit_PneumologieField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxLungePatientFallTumorkonferenz {
        
        private string tumorkonferenz_DatumField;
        
        private string tumorkonferenz_TypField;
        
        private string empfehlung_gegen_ResektionField;
        
        private string empfehlung_zur_TherapieField;
        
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
        
        public string Empfehlung_gegen_Resektion {
            get {
                return this.empfehlung_gegen_ResektionField;
            }
            set {
                this.empfehlung_gegen_ResektionField = value;
            }
        }
        
        public string Empfehlung_zur_Therapie {
            get {
                return this.empfehlung_zur_TherapieField;
            }
            set {
                this.empfehlung_zur_TherapieField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxLungePatientFallHistologie {
        
        private string praeparatField;
        
        private string tumor_HistologiedatumField;
        
        private string tumortypField;
        
        private string tumorgroesseField;
        
        private string gradingField;
        
        private string lokale_Beurteilung_ResidualstatusField;
        
        private string pD_L1_UntersuchungField;
        
        private string pD_L1_Positive_TumorzellenField;
        
        private string eGFR_Exon18_UntersuchungField;
        
        private string eGFR_Exon18_ErgebnisField;
        
        private string eGFR_Exon19_UntersuchungField;
        
        private string eGFR_Exon19_ErgebnisField;
        
        private string eGFR_Exon19_del19Field;
        
        private string eGFR_Exon20_UntersuchungField;
        
        private string eGFR_Exon20_ErgebnisField;
        
        private string eGFR_Exon21_UntersuchungField;
        
        private string eGFR_Exon21_ErgebnisField;
        
        private string eGFR_Exon21_L858RField;
        
        private string aLK_UntersuchungField;
        
        private string aLK_IHC_ErgebnisField;
        
        private string aLK_ISH_ErgebnisField;
        
        private string aLK_FISH_ErgebnisField;
        
        private string aLK_NGS_ErgebnisField;
        
        private string rOS1_UntersuchungField;
        
        private string rOS1_IHC_ErgebnisField;
        
        private string rOS1_ISH_ErgebnisField;
        
        private string rOS1_FISH_ErgebnisField;
        
        private string rOS1_NGS_ErgebnisField;
        
        private string bRAF_V600_UntersuchungField;
        
        private string bRAF_V600_ErgebnisField;
        
        private string nTRK1_3_UntersuchungField;
        
        private string nTRK1_3_NGS_ErgebnisField;
        
        private string nTRK1_3_IHC_ErgebnisField;
        
        private string nTRK1_3_FISH_ErgebnisField;
        
        private string nTRK1_3_RT_PCR_ErgebnisField;
        
        private string rET_UntersuchungField;
        
        private string rET_NGS_ErgebnisField;
        
        private string rET_FISH_ErgebnisField;
        
        private string rET_RT_PCR_ErgebnisField;
        
        private string kRAS_UntersuchungField;
        
        private string kRAS_ErgebnisField;
        
        private string kRAS_G12CField;
        
        private string mET_Exon14_Skipping_UntersuchungField;
        
        private string mET_Exon14_Skipping_ErgebnisField;
        
        private string nRG1_UntersuchungField;
        
        private string nRG1_NGS_ErgebnisField;
        
        private string nRG1_FISH_ErgebnisField;
        
        private string hER2_Exon8_UntersuchungField;
        
        private string hER2_Exon8_ErgebnisField;
        
        private string hER2_Exon18_UntersuchungField;
        
        private string hER2_Exon18_ErgebnisField;
        
        private string hER2_Exon19_UntersuchungField;
        
        private string hER2_Exon19_ErgebnisField;
        
        private string hER2_Exon20_UntersuchungField;
        
        private string hER2_Exon20_ErgebnisField;
        
        private string hER2_Exon21_UntersuchungField;
        
        private string hER2_Exon21_ErgebnisField;
        
        private string lK_untersuchtField;
        
        private string lK_befallenField;
        
        private string behandlungseinheit_PathologieField;
        
        public string Praeparat {
            get {
                return this.praeparatField;
            }
            set {
                this.praeparatField = value;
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
        
        public string Tumortyp {
            get {
                return this.tumortypField;
            }
            set {
                this.tumortypField = value;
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
        
        public string Grading {
            get {
                return this.gradingField;
            }
            set {
                this.gradingField = value;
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
        
        public string PD_L1_Untersuchung {
            get {
                return this.pD_L1_UntersuchungField;
            }
            set {
                this.pD_L1_UntersuchungField = value;
            }
        }
        
        public string PD_L1_Positive_Tumorzellen {
            get {
                return this.pD_L1_Positive_TumorzellenField;
            }
            set {
                this.pD_L1_Positive_TumorzellenField = value;
            }
        }
        
        public string EGFR_Exon18_Untersuchung {
            get {
                return this.eGFR_Exon18_UntersuchungField;
            }
            set {
                this.eGFR_Exon18_UntersuchungField = value;
            }
        }
        
        public string EGFR_Exon18_Ergebnis {
            get {
                return this.eGFR_Exon18_ErgebnisField;
            }
            set {
                this.eGFR_Exon18_ErgebnisField = value;
            }
        }
        
        public string EGFR_Exon19_Untersuchung {
            get {
                return this.eGFR_Exon19_UntersuchungField;
            }
            set {
                this.eGFR_Exon19_UntersuchungField = value;
            }
        }
        
        public string EGFR_Exon19_Ergebnis {
            get {
                return this.eGFR_Exon19_ErgebnisField;
            }
            set {
                this.eGFR_Exon19_ErgebnisField = value;
            }
        }
        
        public string EGFR_Exon19_del19 {
            get {
                return this.eGFR_Exon19_del19Field;
            }
            set {
                this.eGFR_Exon19_del19Field = value;
            }
        }
        
        public string EGFR_Exon20_Untersuchung {
            get {
                return this.eGFR_Exon20_UntersuchungField;
            }
            set {
                this.eGFR_Exon20_UntersuchungField = value;
            }
        }
        
        public string EGFR_Exon20_Ergebnis {
            get {
                return this.eGFR_Exon20_ErgebnisField;
            }
            set {
                this.eGFR_Exon20_ErgebnisField = value;
            }
        }
        
        public string EGFR_Exon21_Untersuchung {
            get {
                return this.eGFR_Exon21_UntersuchungField;
            }
            set {
                this.eGFR_Exon21_UntersuchungField = value;
            }
        }
        
        public string EGFR_Exon21_Ergebnis {
            get {
                return this.eGFR_Exon21_ErgebnisField;
            }
            set {
                this.eGFR_Exon21_ErgebnisField = value;
            }
        }
        
        public string EGFR_Exon21_L858R {
            get {
                return this.eGFR_Exon21_L858RField;
            }
            set {
                this.eGFR_Exon21_L858RField = value;
            }
        }
        
        public string ALK_Untersuchung {
            get {
                return this.aLK_UntersuchungField;
            }
            set {
                this.aLK_UntersuchungField = value;
            }
        }
        
        public string ALK_IHC_Ergebnis {
            get {
                return this.aLK_IHC_ErgebnisField;
            }
            set {
                this.aLK_IHC_ErgebnisField = value;
            }
        }
        
        public string ALK_ISH_Ergebnis {
            get {
                return this.aLK_ISH_ErgebnisField;
            }
            set {
                this.aLK_ISH_ErgebnisField = value;
            }
        }
        
        public string ALK_FISH_Ergebnis {
            get {
                return this.aLK_FISH_ErgebnisField;
            }
            set {
                this.aLK_FISH_ErgebnisField = value;
            }
        }
        
        public string ALK_NGS_Ergebnis {
            get {
                return this.aLK_NGS_ErgebnisField;
            }
            set {
                this.aLK_NGS_ErgebnisField = value;
            }
        }
        
        public string ROS1_Untersuchung {
            get {
                return this.rOS1_UntersuchungField;
            }
            set {
                this.rOS1_UntersuchungField = value;
            }
        }
        
        public string ROS1_IHC_Ergebnis {
            get {
                return this.rOS1_IHC_ErgebnisField;
            }
            set {
                this.rOS1_IHC_ErgebnisField = value;
            }
        }
        
        public string ROS1_ISH_Ergebnis {
            get {
                return this.rOS1_ISH_ErgebnisField;
            }
            set {
                this.rOS1_ISH_ErgebnisField = value;
            }
        }
        
        public string ROS1_FISH_Ergebnis {
            get {
                return this.rOS1_FISH_ErgebnisField;
            }
            set {
                this.rOS1_FISH_ErgebnisField = value;
            }
        }
        
        public string ROS1_NGS_Ergebnis {
            get {
                return this.rOS1_NGS_ErgebnisField;
            }
            set {
                this.rOS1_NGS_ErgebnisField = value;
            }
        }
        
        public string BRAF_V600_Untersuchung {
            get {
                return this.bRAF_V600_UntersuchungField;
            }
            set {
                this.bRAF_V600_UntersuchungField = value;
            }
        }
        
        public string BRAF_V600_Ergebnis {
            get {
                return this.bRAF_V600_ErgebnisField;
            }
            set {
                this.bRAF_V600_ErgebnisField = value;
            }
        }
        
        public string NTRK1_3_Untersuchung {
            get {
                return this.nTRK1_3_UntersuchungField;
            }
            set {
                this.nTRK1_3_UntersuchungField = value;
            }
        }
        
        public string NTRK1_3_NGS_Ergebnis {
            get {
                return this.nTRK1_3_NGS_ErgebnisField;
            }
            set {
                this.nTRK1_3_NGS_ErgebnisField = value;
            }
        }
        
        public string NTRK1_3_IHC_Ergebnis {
            get {
                return this.nTRK1_3_IHC_ErgebnisField;
            }
            set {
                this.nTRK1_3_IHC_ErgebnisField = value;
            }
        }
        
        public string NTRK1_3_FISH_Ergebnis {
            get {
                return this.nTRK1_3_FISH_ErgebnisField;
            }
            set {
                this.nTRK1_3_FISH_ErgebnisField = value;
            }
        }
        
        public string NTRK1_3_RT_PCR_Ergebnis {
            get {
                return this.nTRK1_3_RT_PCR_ErgebnisField;
            }
            set {
                this.nTRK1_3_RT_PCR_ErgebnisField = value;
            }
        }
        
        public string RET_Untersuchung {
            get {
                return this.rET_UntersuchungField;
            }
            set {
                this.rET_UntersuchungField = value;
            }
        }
        
        public string RET_NGS_Ergebnis {
            get {
                return this.rET_NGS_ErgebnisField;
            }
            set {
                this.rET_NGS_ErgebnisField = value;
            }
        }
        
        public string RET_FISH_Ergebnis {
            get {
                return this.rET_FISH_ErgebnisField;
            }
            set {
                this.rET_FISH_ErgebnisField = value;
            }
        }
        
        public string RET_RT_PCR_Ergebnis {
            get {
                return this.rET_RT_PCR_ErgebnisField;
            }
            set {
                this.rET_RT_PCR_ErgebnisField = value;
            }
        }
        
        public string KRAS_Untersuchung {
            get {
                return this.kRAS_UntersuchungField;
            }
            set {
                this.kRAS_UntersuchungField = value;
            }
        }
        
        public string KRAS_Ergebnis {
            get {
                return this.kRAS_ErgebnisField;
            }
            set {
                this.kRAS_ErgebnisField = value;
            }
        }
        
        public string KRAS_G12C {
            get {
                return this.kRAS_G12CField;
            }
            set {
                this.kRAS_G12CField = value;
            }
        }
        
        public string MET_Exon14_Skipping_Untersuchung {
            get {
                return this.mET_Exon14_Skipping_UntersuchungField;
            }
            set {
                this.mET_Exon14_Skipping_UntersuchungField = value;
            }
        }
        
        public string MET_Exon14_Skipping_Ergebnis {
            get {
                return this.mET_Exon14_Skipping_ErgebnisField;
            }
            set {
                this.mET_Exon14_Skipping_ErgebnisField = value;
            }
        }
        
        public string NRG1_Untersuchung {
            get {
                return this.nRG1_UntersuchungField;
            }
            set {
                this.nRG1_UntersuchungField = value;
            }
        }
        
        public string NRG1_NGS_Ergebnis {
            get {
                return this.nRG1_NGS_ErgebnisField;
            }
            set {
                this.nRG1_NGS_ErgebnisField = value;
            }
        }
        
        public string NRG1_FISH_Ergebnis {
            get {
                return this.nRG1_FISH_ErgebnisField;
            }
            set {
                this.nRG1_FISH_ErgebnisField = value;
            }
        }
        
        public string HER2_Exon8_Untersuchung {
            get {
                return this.hER2_Exon8_UntersuchungField;
            }
            set {
                this.hER2_Exon8_UntersuchungField = value;
            }
        }
        
        public string HER2_Exon8_Ergebnis {
            get {
                return this.hER2_Exon8_ErgebnisField;
            }
            set {
                this.hER2_Exon8_ErgebnisField = value;
            }
        }
        
        public string HER2_Exon18_Untersuchung {
            get {
                return this.hER2_Exon18_UntersuchungField;
            }
            set {
                this.hER2_Exon18_UntersuchungField = value;
            }
        }
        
        public string HER2_Exon18_Ergebnis {
            get {
                return this.hER2_Exon18_ErgebnisField;
            }
            set {
                this.hER2_Exon18_ErgebnisField = value;
            }
        }
        
        public string HER2_Exon19_Untersuchung {
            get {
                return this.hER2_Exon19_UntersuchungField;
            }
            set {
                this.hER2_Exon19_UntersuchungField = value;
            }
        }
        
        public string HER2_Exon19_Ergebnis {
            get {
                return this.hER2_Exon19_ErgebnisField;
            }
            set {
                this.hER2_Exon19_ErgebnisField = value;
            }
        }
        
        public string HER2_Exon20_Untersuchung {
            get {
                return this.hER2_Exon20_UntersuchungField;
            }
            set {
                this.hER2_Exon20_UntersuchungField = value;
            }
        }
        
        public string HER2_Exon20_Ergebnis {
            get {
                return this.hER2_Exon20_ErgebnisField;
            }
            set {
                this.hER2_Exon20_ErgebnisField = value;
            }
        }
        
        public string HER2_Exon21_Untersuchung {
            get {
                return this.hER2_Exon21_UntersuchungField;
            }
            set {
                this.hER2_Exon21_UntersuchungField = value;
            }
        }
        
        public string HER2_Exon21_Ergebnis {
            get {
                return this.hER2_Exon21_ErgebnisField;
            }
            set {
                this.hER2_Exon21_ErgebnisField = value;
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
        
        public string Behandlungseinheit_Pathologie {
            get {
                return this.behandlungseinheit_PathologieField;
            }
            set {
                this.behandlungseinheit_PathologieField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxLungePatientFallOperation {
        
        private string oP_DatumField;
        
        private string oP_IntentionField;
        
        private string[] oPSField;
        
        private string vATS_RATSField;
        
        private op_komplikationen_art_mehrfachtypWert[] oP_Komplikationen_ArtField;
        
        private string oP_Komplikationen_ZeitpunktField;
        
        private string erstoperateurField;
        
        private string zweitoperateurField;
        
        private string behandlungseinheit_ThoraxchirurgieField;
        
        public string OP_Datum {
            get {
                return this.oP_DatumField;
            }
            set {
                this.oP_DatumField = value;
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
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Wert", IsNullable=false)]
        public string[] OPS {
            get {
                return this.oPSField ?? System.Array.Empty<string>();
            }
            set {
                this.oPSField = value;
            }
        }
        
        public string VATS_RATS {
            get {
                return this.vATS_RATSField;
            }
            set {
                this.vATS_RATSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Wert", IsNullable=false)]
        public op_komplikationen_art_mehrfachtypWert[] OP_Komplikationen_Art {
            get {
                return this.oP_Komplikationen_ArtField ?? System.Array.Empty<op_komplikationen_art_mehrfachtypWert>();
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
        
        public string Erstoperateur {
            get {
                return this.erstoperateurField;
            }
            set {
                this.erstoperateurField = value;
            }
        }
        
        public string Zweitoperateur {
            get {
                return this.zweitoperateurField;
            }
            set {
                this.zweitoperateurField = value;
            }
        }
        
        public string Behandlungseinheit_Thoraxchirurgie {
            get {
                return this.behandlungseinheit_ThoraxchirurgieField;
            }
            set {
                this.behandlungseinheit_ThoraxchirurgieField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    public partial class OncoBoxLungePatientFallStrahlentherapie {
        
        private string strahlentherapie_BeginnField;
        
        private string strahlentherapie_EndeField;
        
        private string radiochemotherapieField;
        
        private string strahlentherapie_ApplikationsartField;
        
        private strahlentherapie_zielgebiet_mehrfachtypWert[] strahlentherapie_ZielgebietField;
        
        private string strahlentherapie_Seite_ZielgebietField;
        
        private string strahlentherapie_IntentionField;
        
        private string strahlentherapie_Stellung_OPField;
        
        private string strahlentherapie_GesamtdosisField;
        
        private string strahlentherapie_EinzeldosisField;
        
        private string strahlentherapie_BoostField;
        
        private string fraktionierungsschemaField;
        
        private string akzelerierungField;
        
        private string prophylaktische_SchaedelbestrahlungField;
        
        private string behandlungseinheit_StrahlentherapieField;
        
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
        
        public string Radiochemotherapie {
            get {
                return this.radiochemotherapieField;
            }
            set {
                this.radiochemotherapieField = value;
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
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Wert", IsNullable=false)]
        public strahlentherapie_zielgebiet_mehrfachtypWert[] Strahlentherapie_Zielgebiet {
            get {
                return this.strahlentherapie_ZielgebietField ?? System.Array.Empty<strahlentherapie_zielgebiet_mehrfachtypWert>();
            }
            set {
                this.strahlentherapie_ZielgebietField = value;
            }
        }
        
        public string Strahlentherapie_Seite_Zielgebiet {
            get {
                return this.strahlentherapie_Seite_ZielgebietField;
            }
            set {
                this.strahlentherapie_Seite_ZielgebietField = value;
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
        
        public string Strahlentherapie_Gesamtdosis {
            get {
                return this.strahlentherapie_GesamtdosisField;
            }
            set {
                this.strahlentherapie_GesamtdosisField = value;
            }
        }
        
        public string Strahlentherapie_Einzeldosis {
            get {
                return this.strahlentherapie_EinzeldosisField;
            }
            set {
                this.strahlentherapie_EinzeldosisField = value;
            }
        }
        
        public string Strahlentherapie_Boost {
            get {
                return this.strahlentherapie_BoostField;
            }
            set {
                this.strahlentherapie_BoostField = value;
            }
        }
        
        public string Fraktionierungsschema {
            get {
                return this.fraktionierungsschemaField;
            }
            set {
                this.fraktionierungsschemaField = value;
            }
        }
        
        public string Akzelerierung {
            get {
                return this.akzelerierungField;
            }
            set {
                this.akzelerierungField = value;
            }
        }
        
        public string Prophylaktische_Schaedelbestrahlung {
            get {
                return this.prophylaktische_SchaedelbestrahlungField;
            }
            set {
                this.prophylaktische_SchaedelbestrahlungField = value;
            }
        }
        
        public string Behandlungseinheit_Strahlentherapie {
            get {
                return this.behandlungseinheit_StrahlentherapieField;
            }
            set {
                this.behandlungseinheit_StrahlentherapieField = value;
            }
        }
    }
}

#pragma warning restore 1591
