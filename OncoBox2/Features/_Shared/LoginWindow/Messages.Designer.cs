namespace OncoBox2.Features._Shared.LoginWindow {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Messages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Messages() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("OncoBox2.Features._Shared.LoginWindow.Messages", typeof(Messages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string FrmLogin_CenterNotListed {
            get {
                return ResourceManager.GetString("FrmLogin.CenterNotListed", resourceCulture);
            }
        }
        
        public static string FrmLogin_LoadError {
            get {
                return ResourceManager.GetString("FrmLogin.LoadError", resourceCulture);
            }
        }
        
        public static string FrmLogin_LoadErrorCenterText {
            get {
                return ResourceManager.GetString("FrmLogin.LoadErrorCenterText", resourceCulture);
            }
        }
        
        public static string FrmLogin_LoadErrorTitle {
            get {
                return ResourceManager.GetString("FrmLogin.LoadErrorTitle", resourceCulture);
            }
        }
        
        public static string FrmLogin_OpenSiteError {
            get {
                return ResourceManager.GetString("FrmLogin.OpenSiteError", resourceCulture);
            }
        }
        
        public static string UcImportXml_ChooseFile {
            get {
                return ResourceManager.GetString("UcImportXml.ChooseFile", resourceCulture);
            }
        }
    }
}
