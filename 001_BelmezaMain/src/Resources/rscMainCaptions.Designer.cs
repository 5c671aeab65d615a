namespace Belmeza.Main {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    ///   Its texts are in rscMainCaptions.resx, embedded as Belmeza.Main.Resources.rscMainCaptions.resources.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class rscMainCaptions {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal rscMainCaptions() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Belmeza.Main.Resources.rscMainCaptions", typeof(rscMainCaptions).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Abgebrochen.
        /// </summary>
        internal static string fUpdateTutorials_cancelled {
            get {
                return ResourceManager.GetString("fUpdateTutorials_cancelled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wird abgebrochen ....
        /// </summary>
        internal static string fUpdateTutorials_cancelPending {
            get {
                return ResourceManager.GetString("fUpdateTutorials_cancelPending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Messeinformationen.
        /// </summary>
        internal static string fUpdateTutorials_fairInfo {
            get {
                return ResourceManager.GetString("fUpdateTutorials_fairInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suche im Prozesshandbuch.
        /// </summary>
        internal static string fUpdateTutorials_search {
            get {
                return ResourceManager.GetString("fUpdateTutorials_search", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to nicht lizenziert.
        /// </summary>
        internal static string fWarehouse_applicationNotLicensed {
            get {
                return ResourceManager.GetString("fWarehouse_applicationNotLicensed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datei-Import Gültigkeitsverwaltung.
        /// </summary>
        internal static string mmiCrosscomFileImport {
            get {
                return ResourceManager.GetString("mmiCrosscomFileImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Protokoll anzeigen.
        /// </summary>
        internal static string mmiStartLog_showLog {
            get {
                return ResourceManager.GetString("mmiStartLog_showLog", resourceCulture);
            }
        }
    }
}
