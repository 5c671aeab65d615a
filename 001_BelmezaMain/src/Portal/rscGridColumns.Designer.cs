namespace Belmeza.Main.Portal {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class rscGridColumns {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal rscGridColumns() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Belmeza.Main.Portal.Resources.rscGridColumns", typeof(rscGridColumns).Assembly);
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
        ///   Looks up a localized string similar to Zeile in Menü bringen.
        /// </summary>
        internal static string fProgramSetup_Main_active {
            get {
                return ResourceManager.GetString("fProgramSetup_Main_active", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bei Kopie Zieldatei überschreiben.
        /// </summary>
        internal static string fProgramSetup_Main_allowOverwrite {
            get {
                return ResourceManager.GetString("fProgramSetup_Main_allowOverwrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Programm-ID.
        /// </summary>
        internal static string fProgramSetup_Main_applicationId {
            get {
                return ResourceManager.GetString("fProgramSetup_Main_applicationId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dokumentansicht unterdrücken.
        /// </summary>
        internal static string fProgramSetup_Main_centerPanelOnly {
            get {
                return ResourceManager.GetString("fProgramSetup_Main_centerPanelOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameter.
        /// </summary>
        internal static string fProgramSetup_Main_commandLine {
            get {
                return ResourceManager.GetString("fProgramSetup_Main_commandLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name bestätigen?.
        /// </summary>
        internal static string fProgramSetup_Main_confirmFileName {
            get {
                return ResourceManager.GetString("fProgramSetup_Main_confirmFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dateityp.
        /// </summary>
        internal static string fProgramSetup_Main_filePattern {
            get {
                return ResourceManager.GetString("fProgramSetup_Main_filePattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        internal static string fProgramSetup_Main_name {
            get {
                return ResourceManager.GetString("fProgramSetup_Main_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vorgabepfad.
        /// </summary>
        internal static string fProgramSetup_Main_path {
            get {
                return ResourceManager.GetString("fProgramSetup_Main_path", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aktivierung verlangen.
        /// </summary>
        internal static string fProgramSetup_Main_projectActivationRequired {
            get {
                return ResourceManager.GetString("fProgramSetup_Main_projectActivationRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quelldatei.
        /// </summary>
        internal static string fProgramSetup_Main_seedFile {
            get {
                return ResourceManager.GetString("fProgramSetup_Main_seedFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Priorität.
        /// </summary>
        internal static string fProgramSetup_Main_sequence {
            get {
                return ResourceManager.GetString("fProgramSetup_Main_sequence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zielpfad.
        /// </summary>
        internal static string fProgramSetup_Main_targetDir {
            get {
                return ResourceManager.GetString("fProgramSetup_Main_targetDir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tipp.
        /// </summary>
        internal static string fProgramSetup_Main_tooltip {
            get {
                return ResourceManager.GetString("fProgramSetup_Main_tooltip", resourceCulture);
            }
        }
    }
}
