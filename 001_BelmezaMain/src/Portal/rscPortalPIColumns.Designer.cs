namespace Belmeza.Main.Portal {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    ///   Its texts are in rscPortalPIColumns.resx, embedded as Belmeza.Main.Portal.PostIts.Resources.rscPortalPIColumns.resources.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class rscPortalPIColumns {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal rscPortalPIColumns() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Belmeza.Main.Portal.PostIts.Resources.rscPortalPIColumns", typeof(rscPortalPIColumns).Assembly);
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
        ///   Looks up a localized string similar to Aktiv.
        /// </summary>
        internal static string fPostItQueryAdmin_Main_active {
            get {
                return ResourceManager.GetString("fPostItQueryAdmin_Main_active", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Geändert von.
        /// </summary>
        internal static string fPostItQueryAdmin_Main_changedBy {
            get {
                return ResourceManager.GetString("fPostItQueryAdmin_Main_changedBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Geändert am.
        /// </summary>
        internal static string fPostItQueryAdmin_Main_changedOn {
            get {
                return ResourceManager.GetString("fPostItQueryAdmin_Main_changedOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beschreibung.
        /// </summary>
        internal static string fPostItQueryAdmin_Main_description {
            get {
                return ResourceManager.GetString("fPostItQueryAdmin_Main_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        internal static string fPostItQueryAdmin_Main_name {
            get {
                return ResourceManager.GetString("fPostItQueryAdmin_Main_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reihenfolge.
        /// </summary>
        internal static string fPostItQueryAdmin_Main_sequence {
            get {
                return ResourceManager.GetString("fPostItQueryAdmin_Main_sequence", resourceCulture);
            }
        }
    }
}
