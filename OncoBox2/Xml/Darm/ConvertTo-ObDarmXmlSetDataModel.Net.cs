namespace OncoBox2.Xml.Darm;

[System.Serializable()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class OncoBoxDarmPatientFallSystemtherapie {
    
    private string systemtherapie_TherapieartField;
    
    private string therapielinieField;
    
    private string kombinationschemo_EinzelsubstanzField;
    
    private string systemtherapie_BeginnField;
    
    private string systemtherapie_EndeField;
    
    private string systemtherapie_IntentionField;
    
    private string systemtherapie_Stellung_OPField;
    
    private cht_substanzen_mehrfachtypWert[] cHT_SubstanzenField;
    
    private string sonstige_CHT_SubstanzenField;
    
    private im_substanzen_mehrfachtypWert[] iM_SubstanzenField;
    
    private string sonstige_IM_SubstanzenField;
    
    private zielgerichtete_substanzen_mehrfachtypWert[] zielgerichtete_SubstanzenField;
    
    private string sonstige_Zielgerichtete_SubstanzenField;
    
    private string nebenwirkung_TypField;
    
    /// <remarks/>
    public string Systemtherapie_Therapieart {
        get {
            return this.systemtherapie_TherapieartField;
        }
        set {
            this.systemtherapie_TherapieartField = value;
        }
    }
    
    /// <remarks/>
    public string Therapielinie {
        get {
            return this.therapielinieField;
        }
        set {
            this.therapielinieField = value;
        }
    }
    
    /// <remarks/>
    public string Kombinationschemo_Einzelsubstanz {
        get {
            return this.kombinationschemo_EinzelsubstanzField;
        }
        set {
            this.kombinationschemo_EinzelsubstanzField = value;
        }
    }
    
    /// <remarks/>
    public string Systemtherapie_Beginn {
        get {
            return this.systemtherapie_BeginnField;
        }
        set {
            this.systemtherapie_BeginnField = value;
        }
    }
    
    /// <remarks/>
    public string Systemtherapie_Ende {
        get {
            return this.systemtherapie_EndeField;
        }
        set {
            this.systemtherapie_EndeField = value;
        }
    }
    
    /// <remarks/>
    public string Systemtherapie_Intention {
        get {
            return this.systemtherapie_IntentionField;
        }
        set {
            this.systemtherapie_IntentionField = value;
        }
    }
    
    /// <remarks/>
    public string Systemtherapie_Stellung_OP {
        get {
            return this.systemtherapie_Stellung_OPField;
        }
        set {
            this.systemtherapie_Stellung_OPField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("Wert", IsNullable=false)]
    public cht_substanzen_mehrfachtypWert[] CHT_Substanzen {
        get {
            return this.cHT_SubstanzenField;
        }
        set {
            this.cHT_SubstanzenField = value;
        }
    }
    
    /// <remarks/>
    public string Sonstige_CHT_Substanzen {
        get {
            return this.sonstige_CHT_SubstanzenField;
        }
        set {
            this.sonstige_CHT_SubstanzenField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("Wert", IsNullable=false)]
    public im_substanzen_mehrfachtypWert[] IM_Substanzen {
        get {
            return this.iM_SubstanzenField;
        }
        set {
            this.iM_SubstanzenField = value;
        }
    }
    
    /// <remarks/>
    public string Sonstige_IM_Substanzen {
        get {
            return this.sonstige_IM_SubstanzenField;
        }
        set {
            this.sonstige_IM_SubstanzenField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("Wert", IsNullable=false)]
    public zielgerichtete_substanzen_mehrfachtypWert[] Zielgerichtete_Substanzen {
        get {
            return this.zielgerichtete_SubstanzenField;
        }
        set {
            this.zielgerichtete_SubstanzenField = value;
        }
    }
    
    /// <remarks/>
    public string Sonstige_Zielgerichtete_Substanzen {
        get {
            return this.sonstige_Zielgerichtete_SubstanzenField;
        }
        set {
            this.sonstige_Zielgerichtete_SubstanzenField = value;
        }
    }
    
    /// <remarks/>
    public string Nebenwirkung_Typ {
        get {
            return this.nebenwirkung_TypField;
        }
        set {
            this.nebenwirkung_TypField = value;
        }
    }
}

[System.Serializable()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class OncoBoxDarmPatientFallFernmetastase {
    
    private string fernmetastase_LokalisationField;
    
    private string fernmetastase_DiagnosedatumField;
    
    private string fernmetastase_Lokalisation_PrimaertumorField;
    
    private string fernmetastase_OP_DatumField;
    
    private string fernmetastase_OP_EinrichtungField;
    
    private fernmetastase_therapie_mehrfachtypWert[] fernmetastase_TherapieField;
    
    private string fernmetastase_Therapie_BeginnField;
    
    private string fernmetastase_Therapie_EndeField;
    
    private string fernmetastase_lokaler_ResidualstatusField;
    
    /// <remarks/>
    public string Fernmetastase_Lokalisation {
        get {
            return this.fernmetastase_LokalisationField;
        }
        set {
            this.fernmetastase_LokalisationField = value;
        }
    }
    
    /// <remarks/>
    public string Fernmetastase_Diagnosedatum {
        get {
            return this.fernmetastase_DiagnosedatumField;
        }
        set {
            this.fernmetastase_DiagnosedatumField = value;
        }
    }
    
    /// <remarks/>
    public string Fernmetastase_Lokalisation_Primaertumor {
        get {
            return this.fernmetastase_Lokalisation_PrimaertumorField;
        }
        set {
            this.fernmetastase_Lokalisation_PrimaertumorField = value;
        }
    }
    
    /// <remarks/>
    public string Fernmetastase_OP_Datum {
        get {
            return this.fernmetastase_OP_DatumField;
        }
        set {
            this.fernmetastase_OP_DatumField = value;
        }
    }
    
    /// <remarks/>
    public string Fernmetastase_OP_Einrichtung {
        get {
            return this.fernmetastase_OP_EinrichtungField;
        }
        set {
            this.fernmetastase_OP_EinrichtungField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("Wert", IsNullable=false)]
    public fernmetastase_therapie_mehrfachtypWert[] Fernmetastase_Therapie {
        get {
            return this.fernmetastase_TherapieField;
        }
        set {
            this.fernmetastase_TherapieField = value;
        }
    }
    
    /// <remarks/>
    public string Fernmetastase_Therapie_Beginn {
        get {
            return this.fernmetastase_Therapie_BeginnField;
        }
        set {
            this.fernmetastase_Therapie_BeginnField = value;
        }
    }
    
    /// <remarks/>
    public string Fernmetastase_Therapie_Ende {
        get {
            return this.fernmetastase_Therapie_EndeField;
        }
        set {
            this.fernmetastase_Therapie_EndeField = value;
        }
    }
    
    /// <remarks/>
    public string Fernmetastase_lokaler_Residualstatus {
        get {
            return this.fernmetastase_lokaler_ResidualstatusField;
        }
        set {
            this.fernmetastase_lokaler_ResidualstatusField = value;
        }
    }
}
