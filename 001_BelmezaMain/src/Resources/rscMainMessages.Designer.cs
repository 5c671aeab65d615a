namespace Belmeza.Main {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    ///   Its texts are in rscMainMessages.resx, embedded as Belmeza.Main.Resources.rscMainMessages.resources.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class rscMainMessages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal rscMainMessages() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Belmeza.Main.Resources.rscMainMessages", typeof(rscMainMessages).Assembly);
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
        ///   Looks up a localized string similar to Bitte beschreiben Sie hier Ihr Anliegen:.
        /// </summary>
        internal static string cHelpContextMenu_mailAtSupport {
            get {
                return ResourceManager.GetString("cHelpContextMenu_mailAtSupport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Tutorials sind nicht mehr im Prozesshandbuch enthalten. Die Einträge der Linkliste &apos;Tutorials&apos; wurden entfernt..
        /// </summary>
        internal static string cTutorialProcessManualDs_tutorialsNoInPM {
            get {
                return ResourceManager.GetString("cTutorialProcessManualDs_tutorialsNoInPM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der Download läuft noch. Soll er abgebrochen werden?.
        /// </summary>
        internal static string fUpdateTutorials_cancelDownload {
            get {
                return ResourceManager.GetString("fUpdateTutorials_cancelDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitte den Benutzernamen angeben!.
        /// </summary>
        internal static string fUpdateTutorials_cmdOk_Click1 {
            get {
                return ResourceManager.GetString("fUpdateTutorials_cmdOk_Click1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitte das Passwort angeben!.
        /// </summary>
        internal static string fUpdateTutorials_cmdOk_Click2 {
            get {
                return ResourceManager.GetString("fUpdateTutorials_cmdOk_Click2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitte den Zielordner angeben!.
        /// </summary>
        internal static string fUpdateTutorials_cmdOk_Click3 {
            get {
                return ResourceManager.GetString("fUpdateTutorials_cmdOk_Click3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Aktualisierung konnte nicht durchgeführt werden.
        /// </summary>
        internal static string fUpdateTutorials_cmdOk_Click4 {
            get {
                return ResourceManager.GetString("fUpdateTutorials_cmdOk_Click4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zielordner wählen.
        /// </summary>
        internal static string fUpdateTutorials_cmdSelectTutorialFolder_Click {
            get {
                return ResourceManager.GetString("fUpdateTutorials_cmdSelectTutorialFolder_Click", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} veraltete Einträge wurden entfernt
        ///.
        /// </summary>
        internal static string fUpdateTutorials_deletedOutdated {
            get {
                return ResourceManager.GetString("fUpdateTutorials_deletedOutdated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Anmeldung am Server ist fehlgeschlagen:
        ///{0}.
        /// </summary>
        internal static string fUpdateTutorials_getTutorials {
            get {
                return ResourceManager.GetString("fUpdateTutorials_getTutorials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Für die Anzeige im Prozesshandbuch fehlt die Lizenz.
        /// </summary>
        internal static string fUpdateTutorials_requestLicensePM {
            get {
                return ResourceManager.GetString("fUpdateTutorials_requestLicensePM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Einträge konnten nicht gesucht werden.
        /// </summary>
        internal static string fUpdateTutorials_requestPM {
            get {
                return ResourceManager.GetString("fUpdateTutorials_requestPM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Datei &apos;{0}&apos; konnte nicht geladen werden. Fortfahren?.
        /// </summary>
        internal static string fUpdateTutorials_requestTutorials1 {
            get {
                return ResourceManager.GetString("fUpdateTutorials_requestTutorials1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Aktualisierung konnte nicht gestartet werden.
        /// </summary>
        internal static string fUpdateTutorials_start {
            get {
                return ResourceManager.GetString("fUpdateTutorials_start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folgende Dokumente wurden aktualisiert:.
        /// </summary>
        internal static string fUpdateTutorials_start1New {
            get {
                return ResourceManager.GetString("fUpdateTutorials_start1New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alle Dokumente sind auf dem neuesten Stand..
        /// </summary>
        internal static string fUpdateTutorials_start2 {
            get {
                return ResourceManager.GetString("fUpdateTutorials_start2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Anmeldung am Server ....
        /// </summary>
        internal static string fUpdateTutorials_status1 {
            get {
                return ResourceManager.GetString("fUpdateTutorials_status1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liste wird gelesen ....
        /// </summary>
        internal static string fUpdateTutorials_status4 {
            get {
                return ResourceManager.GetString("fUpdateTutorials_status4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dateien werden geladen ....
        /// </summary>
        internal static string fUpdateTutorials_status5 {
            get {
                return ResourceManager.GetString("fUpdateTutorials_status5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Einträge werden gesucht ....
        /// </summary>
        internal static string fUpdateTutorials_status6 {
            get {
                return ResourceManager.GetString("fUpdateTutorials_status6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liste wird angefordert ....
        /// </summary>
        internal static string fUpdateTutorials_status7 {
            get {
                return ResourceManager.GetString("fUpdateTutorials_status7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vorlagen.
        /// </summary>
        internal static string fUpdateTutorials_statusTemplate {
            get {
                return ResourceManager.GetString("fUpdateTutorials_statusTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tutorials.
        /// </summary>
        internal static string fUpdateTutorials_statusTutorial {
            get {
                return ResourceManager.GetString("fUpdateTutorials_statusTutorial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die allgemeine Linkliste wird jetzt im Portal gepflegt..
        /// </summary>
        internal static string fWarehouse_mmiExtraLinkListCommonMoved {
            get {
                return ResourceManager.GetString("fWarehouse_mmiExtraLinkListCommonMoved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Erinnerungen konnten nicht angezeigt werden.
        /// </summary>
        internal static string fWarehouse_mmiReminderClick1 {
            get {
                return ResourceManager.GetString("fWarehouse_mmiReminderClick1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Projektkalkulation.
        /// </summary>
        internal static string fWarehouse_mmiSpeedCalcProjectClick1 {
            get {
                return ResourceManager.GetString("fWarehouse_mmiSpeedCalcProjectClick1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lagerprojekt.
        /// </summary>
        internal static string fWarehouse_mmiWarehouse_Click1 {
            get {
                return ResourceManager.GetString("fWarehouse_mmiWarehouse_Click1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Für das Modul {0} ist keine Lizenz vorhanden.
        /// </summary>
        internal static string fWarehouse_moduleNoLicense {
            get {
                return ResourceManager.GetString("fWarehouse_moduleNoLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das Hauptfenster konnte nicht geladen werden.
        /// </summary>
        internal static string fWarehouse_OnLoad1 {
            get {
                return ResourceManager.GetString("fWarehouse_OnLoad1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das Modul {0} konnte nicht angezeigt werden.
        /// </summary>
        internal static string fWarehouse_showModule {
            get {
                return ResourceManager.GetString("fWarehouse_showModule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitte zuerst ein Projekt auswählen.
        /// </summary>
        internal static string fWarehouse_showWarehouse2 {
            get {
                return ResourceManager.GetString("fWarehouse_showWarehouse2", resourceCulture);
            }
        }
    }
}
