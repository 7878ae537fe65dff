using System.Collections.Generic;

namespace OncoBox2.Xml.Darm
{
    /// <summary>
    /// Wertebeschreibung für "Falldefinition / Darmkrebszentrum" aus Darmkrebszentren<br />
    /// </summary>
    public class DarmCaseCategory_values : IFieldValueNames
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

        private static readonly Dictionary<string, string> DE_values = new Dictionary<string, string>
        {
              {"Unknown","Unbekannt"}
            , {"NO","Nicht operierter PF"}
            , {"ONV","Operiert, neoadj. vorbehandelter PF"}
            , {"ONN","Operiert, nicht neoadj. vorbehandeleter PF"}
            , {"E","Endoskopischer Primärfall"}
            , {"WW","Watch and Wait-Primärfall"}
            , {"RWW","Regrowth nach W&W"}
            , {"R","Rezidiv"}
            , {"F","Ausschließlich Fernmetastasierung"}
        };

        private static readonly Dictionary<string, string> EN_values = new Dictionary<string, string>
        {
              {"Unknown","Unknown"}
            , {"NO","Non-operated primary case"}
            , {"ONV","Operated primary case with neoadjuvant therapy"}
            , {"ONN","Operated primary case without neoadjuvant therapy"}
            , {"E","Endoscopic primary case"}
            , {"WW","Watch and Wait primary case"}
            , {"RWW","Regrowth after W&W"}
            , {"R","Recurrence"}
            , {"F","Exclusively distant metastasis / metastases"}
        };
    };

    /// <summary>
    /// Wertebeschreibung für "Endqualität/Klinisch" aus Darmkrebszentren<br />
    /// </summary>
    public class DarmCaseEQCategoryClinical_values : IFieldValueNames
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

        private static readonly Dictionary<string, string> DE_values = new Dictionary<string, string>
        {
              {"Unknown","Unbekannt"}
            , {"PT_V_OE_1","Postth. tumorfrei, verstorben, ohne Ereignis"}
            , {"PT_V_ME_1","Postth. tumorfrei, verstorben, mit Ereignis"}
            , {"PNT_V_1","Postth. nicht tumorfrei, verstorben"}
            , {"PT_L_OE_1","Postth. tumorfrei, lebend, ohne Ereignis"}
            , {"PT_L_ME_1","Postth. tumorfrei, lebend, mit Ereignis"}
            , {"PNT_L_1","Postth. nicht tumorfrei, lebend"}
            , {"PT_V_OE_3","Postth. tumorfrei, verstorben, ohne Ereignis"}
            , {"PT_V_ME_3","Postth. tumorfrei, verstorben, mit Ereignis"}
            , {"PNT_V_3","Postth. nicht tumorfrei, verstorben"}
            , {"PT_L_OE_3","Postth. tumorfrei, lebend, ohne Ereignis"}
            , {"PT_L_ME_3","Postth. tumorfrei, lebend, mit Ereignis"}
            , {"PNT_L_3","Postth. nicht tumorfrei, lebend"}
            , {"PT_V_OE_5","Postth. tumorfrei, verstorben, ohne Ereignis"}
            , {"PT_V_ME_5","Postth. tumorfrei, verstorben, mit Ereignis"}
            , {"PNT_V_5","Postth. nicht tumorfrei, verstorben"}
            , {"PT_L_OE_5","Postth. tumorfrei, lebend, ohne Ereignis"}
            , {"PT_L_ME_5","Postth. tumorfrei, lebend, mit Ereignis"}
            , {"PNT_L_5","Postth. nicht tumorfrei, lebend"}
        };

        private static readonly Dictionary<string, string> EN_values = new Dictionary<string, string>
        {
              {"Unknown","Unknown"}
            , {"PT_V_OE_1","Postth. tumour-free, deceased, without event"}
            , {"PT_V_ME_1","Postth. tumour-free, deceased, with event"}
            , {"PNT_V_1","Postth. not tumour-free, deceased"}
            , {"PT_L_OE_1","Postth. tumour-free, alive, without event"}
            , {"PT_L_ME_1","Postth. tumour-free, alive, with event"}
            , {"PNT_L_1","Postth. not tumour-free, alive"}
            , {"PT_V_OE_3","Postth. tumour-free, deceased, without event"}
            , {"PT_V_ME_3","Postth. tumour-free, deceased, with event"}
            , {"PNT_V_3","Postth. not tumour-free, deceased"}
            , {"PT_L_OE_3","Postth. tumour-free, alive, without event"}
            , {"PT_L_ME_3","Postth. tumour-free, alive, with event"}
            , {"PNT_L_3","Postth. not tumour-free, alive"}
            , {"PT_V_OE_5","Postth. tumour-free, deceased, without event"}
            , {"PT_V_ME_5","Postth. tumour-free, deceased, with event"}
            , {"PNT_V_5","Postth. not tumour-free, deceased"}
            , {"PT_L_OE_5","Postth. tumour-free, alive, without event"}
            , {"PT_L_ME_5","Postth. tumour-free, alive, with event"}
            , {"PNT_L_5","Postth. not tumour-free, alive"}
        };
    };

    /// <summary>
    /// Wertebeschreibung für "Endqualität" aus Darmkrebszentren<br />
    /// </summary>
    public class DarmCaseEQCategory_values : IFieldValueNames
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

        private static readonly Dictionary<string, string> DE_values = new Dictionary<string, string>
        {
              {"Unknown","Unbekannt"}
            , {"PT_V_OE","Postth. tumorfrei, verstorben, ohne Ereignis"}
            , {"PT_V_ME","Postth. tumorfrei, verstorben, mit Ereignis"}
            , {"PNT_V","Postth. nicht tumorfrei, verstorben"}
            , {"PT_L_OE","Postth. tumorfrei, lebend, ohne Ereignis"}
            , {"PT_L_ME","Postth. tumorfrei, lebend, mit Ereignis"}
            , {"PNT_L","Postth. nicht tumorfrei, lebend"}
        };

        private static readonly Dictionary<string, string> EN_values = new Dictionary<string, string>
        {
              {"Unknown","Unknown"}
            , {"PT_V_OE","Postth. tumour-free, deceased, without event"}
            , {"PT_V_ME","Postth. tumour-free, deceased, with event"}
            , {"PNT_V","Postth. not tumour-free, deceased"}
            , {"PT_L_OE","Postth. tumour-free, alive, without event"}
            , {"PT_L_ME","Postth. tumour-free, alive, with event"}
            , {"PNT_L","Postth. not tumour-free, alive"}
        };
    };

    /// <summary>
    /// Ja-Nein Werteliste für TNM Export<br />
    /// </summary>
    public class JaNein_values : IFieldValueNames
    {
                                /// <summary>
        /// Ja-Nein Fälle. Ja <br />
        /// TNM-Daten sind vorhanden<br />
        /// </summary>
        public const string Ja = "J";
        
        /// <summary>
        /// Ja-Nein Fälle. Nein <br />
        /// TNM-Daten sind nicht vorhanden<br />
        /// </summary>
        public const string Nein = "N";

        /// <summary>
        /// Ja-Nein Fälle. Unbekannt <br />
        /// </summary>
        public const string Unbekannt = "U";


        /// <summary>
        /// returns the German text for a given value. 
        /// </summary>
        public Dictionary<string, string> DE
        {
            get
            {
                return DE_val;
            }
        }

        /// <summary>
        /// returns the English text for a given value. 
        /// </summary>
        public Dictionary<string, string> EN
        {
            get
            {
                return EN_val;
            }
        }

        private static readonly Dictionary<string, string> DE_val = new Dictionary<string, string>
        {
              {"J","Ja"}
            , {"N","Nein"}
            , {"U","Unbekannt"}
        };

        private static readonly Dictionary<string, string> EN_val = new Dictionary<string, string>
        {
              {"J","Yes"}
            , {"N","No"}
            , {"U","Unknown"}
        };
    };


    


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("ImportInfo", Namespace="")]
    public class OncoBoxDarmImportInfo {
        
        private string datumXMLField;
        
        private string nameTudokusysField;
        
        private string versionTudokusysField;
        
        private System.Xml.XmlElement[] anyField;
        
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
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("Patient", Namespace="")]
    public class OncoBoxDarmPatient {
        
        private OncoBoxDarmPatientStammdaten stammdatenField;
        
        private OncoBoxDarmPatientFall[] fallField;
        
        public OncoBoxDarmPatientStammdaten Stammdaten {
            get {
                return this.stammdatenField;
            }
            set {
                this.stammdatenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Fall")]
        public OncoBoxDarmPatientFall[] Fall {
            get {
                return this.fallField;
            }
            set {
                this.fallField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class OncoBoxDarm {
        
        private OncoBoxDarmImportInfo importInfoField;
        
        private OncoBoxDarmPatient[] patientenField;
        
        public OncoBoxDarmImportInfo ImportInfo {
            get {
                return this.importInfoField;
            }
            set {
                this.importInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Patient", IsNullable=false)]
        public OncoBoxDarmPatient[] Patienten {
            get {
                return this.patientenField;
            }
            set {
                this.patientenField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OncoBoxDarmPatientStammdaten {
        
        private string oncoBoxIDField;
        
        private string geburtsjahrField;
        
        private string geschlechtField;
        
        private string versicherungsformField;
        
        private string sterbedatumField;
        
        private string tod_tumorbedingtField;

            private string todesursache_ICDField;
        
        private string todesursache_ICD_VersionField;
        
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
        
        public string Versicherungsform {
            get {
                return this.versicherungsformField;
            }
            set {
                this.versicherungsformField = value;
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

        /// <summary>
        /// Tod ist erfolgt (Ja) im Zusammenhang mit dem Tumorleiden oder nicht (Nein). Kann Unbekannt (Unbekannt) angegeben werden.
        /// </summary>
        public string Tod_tumorbedingt {
            get {
                return this.tod_tumorbedingtField;
            }
            set {
                this.tod_tumorbedingtField = value;
            }
        }

            /// <summary>
        /// Todesursachsenkodierung wie in Todesbescheinigung angegben, dreistelliger ICD 10 2017-Code
        /// Wird hier keine Todesursachenkodierung angegeben, muss überprüft werden, warum dies nicht erfolgen kann.
        /// Die hier angegebene Todesursache sollte auch im ICD-Feld im Report entsprechen!
        /// </summary>
        public string Todesursache_ICD {
            get {
                return this.todesursache_ICDField;
            }
            set {
                this.todesursache_ICDField = value;
            }
        }
        
        /// <summary>
        /// ICD-Version
        /// </summary>
        public string Todesursache_ICD_Version {
            get {
                return this.todesursache_ICD_VersionField;
            }
            set {
                this.todesursache_ICD_VersionField = value;
            }
        }
    }
}
