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
    internal class rscMessages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal rscMessages() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Belmeza.Main.Portal.Resources.rscMessages", typeof(rscMessages).Assembly);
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
        ///   Looks up a localized string similar to Wählen Sie ein Bild!.
        /// </summary>
        internal static string cPanelLogo_Constructor1 {
            get {
                return ResourceManager.GetString("cPanelLogo_Constructor1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wählen Sie eine Datei!.
        /// </summary>
        internal static string cPanelLogo_picLogo_ExtendedImageChanged1 {
            get {
                return ResourceManager.GetString("cPanelLogo_picLogo_ExtendedImageChanged1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Programmverzeichnis: {0} ist nicht erreichbar..
        /// </summary>
        internal static string cPanelProgram_applicationPathNotFound {
            get {
                return ResourceManager.GetString("cPanelProgram_applicationPathNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Items wurden aus dem Vorlagen-Ordner importiert und in der Datenbank eingetragen.
        /// </summary>
        internal static string cPanelProgram_createItemsFromTargetFiles {
            get {
                return ResourceManager.GetString("cPanelProgram_createItemsFromTargetFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Windows-Program, Datei {0} wurde nicht gefunden!.
        /// </summary>
        internal static string cPanelProgram_mozProgramItemClick1 {
            get {
                return ResourceManager.GetString("cPanelProgram_mozProgramItemClick1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ACHTUNG! Menü mit Status &apos;vertraulich&apos; wurde durch Abrechnungspreis-Analyse benutzt. Aktion ohne Rechte für alle Personen anwendbar..
        /// </summary>
        internal static string cPanelProgram_mozProgramItemClick10 {
            get {
                return ResourceManager.GetString("cPanelProgram_mozProgramItemClick10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zugriff auf: {0}
        ///nicht möglich..
        /// </summary>
        internal static string cPanelProgram_mozProgramItemClick12 {
            get {
                return ResourceManager.GetString("cPanelProgram_mozProgramItemClick12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Externes Programm in {0} ist nicht initialisiert! Für Test der Datei programsetup.exe im Installationsverzeichnis aufrufen. Bei korrekter Pfad- und Seed-Einstellung die Programmerstellung aufrufen mit Datei| Neu erstellen; dabei aber Überschreiben der Dateien vermeiden..
        /// </summary>
        internal static string cPanelProgram_mozProgramItemClick2 {
            get {
                return ResourceManager.GetString("cPanelProgram_mozProgramItemClick2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to externes Programm fehlt: {0}.
        /// </summary>
        internal static string cPanelProgram_mozProgramItemClick3 {
            get {
                return ResourceManager.GetString("cPanelProgram_mozProgramItemClick3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keine gültigen PM-Datenbankzugangsdaten angegeben ({0})..
        /// </summary>
        internal static string cPanelProgram_mozProgramItemClick4 {
            get {
                return ResourceManager.GetString("cPanelProgram_mozProgramItemClick4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Überwachung anderer Projekte wurde ausgeschaltet!.
        /// </summary>
        internal static string cPanelProgram_mozProgramItemClick5 {
            get {
                return ResourceManager.GetString("cPanelProgram_mozProgramItemClick5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximal soviele Projektordner werden derzeit unterstützt: {0}.
        /// </summary>
        internal static string cPanelProgram_mozProgramItemClick6 {
            get {
                return ResourceManager.GetString("cPanelProgram_mozProgramItemClick6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dieses Menü ist vorübergehend unklickbar..
        /// </summary>
        internal static string cPanelProgram_mozProgramItemClick7 {
            get {
                return ResourceManager.GetString("cPanelProgram_mozProgramItemClick7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dieses Menü mit Status &apos;vertraulich&apos; wurde in Projektsuche aufgerufen..
        /// </summary>
        internal static string cPanelProgram_mozProgramItemClick8 {
            get {
                return ResourceManager.GetString("cPanelProgram_mozProgramItemClick8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ACHTUNG! Menü mit Status &apos;vertraulich&apos; wurde durch Lieferauswertung benutzt. Meist ungefährlich. Aktion die Liste nur für Berechtigte eintragen..
        /// </summary>
        internal static string cPanelProgram_mozProgramItemClick9 {
            get {
                return ResourceManager.GetString("cPanelProgram_mozProgramItemClick9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Programm ist nicht mehr aufrufbar. Service:{0}.
        /// </summary>
        internal static string cPanelProgram_noApplication {
            get {
                return ResourceManager.GetString("cPanelProgram_noApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Programmverzeichnis: {0} bitte wählen.
        /// </summary>
        internal static string cPanelProgram_noApplicationPath {
            get {
                return ResourceManager.GetString("cPanelProgram_noApplicationPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der MOZ-Strip wird neu aufgebaut.
        /// </summary>
        internal static string cPanelProgram_refreshMozBar1 {
            get {
                return ResourceManager.GetString("cPanelProgram_refreshMozBar1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sämtliche Adressen der ausgewählten Kategorie &apos;{0}&apos; löschen?.
        /// </summary>
        internal static string cPortalPanelContact_mciDeleteAll_Click {
            get {
                return ResourceManager.GetString("cPortalPanelContact_mciDeleteAll_Click", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ausgeblendete Zuschläge anzeigen.
        /// </summary>
        internal static string cPortalPanelNews_mciShowHiddenNewsClick1 {
            get {
                return ResourceManager.GetString("cPortalPanelNews_mciShowHiddenNewsClick1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Laufende Zuschläge anzeigen.
        /// </summary>
        internal static string cPortalPanelNews_mciShowNewsClick1 {
            get {
                return ResourceManager.GetString("cPortalPanelNews_mciShowNewsClick1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erfassung neuer Projekte.
        /// </summary>
        internal static string cPortalPanelProject_mciAddClick1 {
            get {
                return ResourceManager.GetString("cPortalPanelProject_mciAddClick1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to alle eingeblendeten Projekte (inkl. ausgeblendete) ausblenden?.
        /// </summary>
        internal static string cPortalPanelProject_mciDeleteAll_Click {
            get {
                return ResourceManager.GetString("cPortalPanelProject_mciDeleteAll_Click", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to alle eingeblendeten Projekte der ausgewählten Kategorie &apos;{0}&apos; löschen?.
        /// </summary>
        internal static string cPortalPanelProject_mciDeleteAll_Click1 {
            get {
                return ResourceManager.GetString("cPortalPanelProject_mciDeleteAll_Click1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ausblenden von Projekten.
        /// </summary>
        internal static string cPortalPanelProject_mciHideProjectClick1 {
            get {
                return ResourceManager.GetString("cPortalPanelProject_mciHideProjectClick1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Projekte:.
        /// </summary>
        internal static string cPortalPanelProject_mciProjects {
            get {
                return ResourceManager.GetString("cPortalPanelProject_mciProjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entfernen von Projekten.
        /// </summary>
        internal static string cPortalPanelProject_mciRemoveProjectClick1 {
            get {
                return ResourceManager.GetString("cPortalPanelProject_mciRemoveProjectClick1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Eingeblendete Projekte anzeigen.
        /// </summary>
        internal static string cPortalPanelProject_mciShowHiddenProjectClick1 {
            get {
                return ResourceManager.GetString("cPortalPanelProject_mciShowHiddenProjectClick1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aktive Projekte in den letzten 120 Tagen anzeigen.
        /// </summary>
        internal static string cPortalPanelProject_mciShowProjectClick1 {
            get {
                return ResourceManager.GetString("cPortalPanelProject_mciShowProjectClick1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Es sind {0} Projekte eingeblendet. Weitere einblenden?.
        /// </summary>
        internal static string cPortalPanelProject_tooManyVisibleProjects {
            get {
                return ResourceManager.GetString("cPortalPanelProject_tooManyVisibleProjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitte PM-Code angeben.
        /// </summary>
        internal static string cPortalProgram_PMCodeNotFound {
            get {
                return ResourceManager.GetString("cPortalProgram_PMCodeNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aktivierung gestartet: Beim Sichern des vorherigen Fensters soll dieses aktiviert werden!.
        /// </summary>
        internal static string fPortal_singleInstance1_InstanceActivate1 {
            get {
                return ResourceManager.GetString("fPortal_singleInstance1_InstanceActivate1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Programm läuft bereits, wechsle zum bestehenden Programm. \n\n Wenn Sie mehrere Programminstanzen benötigen, starten Sie zusätzlich zum Desktop bzw. der Verknüpfung das Programm DWPortalSettings.exe und ändern die Systeminstanzen.
        /// </summary>
        internal static string fPortal_singleInstance1_InstanceActivate2 {
            get {
                return ResourceManager.GetString("fPortal_singleInstance1_InstanceActivate2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mindestens ein notwendiger Eintrag für den Installationspfad fehlt.
        /// </summary>
        internal static string fPortalSettings_error {
            get {
                return ResourceManager.GetString("fPortalSettings_error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &apos;Zielordner wählen&apos;: Das Verzeichnis mit der Regeldatei für {0} wurde gesucht. .
        /// </summary>
        internal static string fProgramSetup_cmdCreateFromFileRuleClick1 {
            get {
                return ResourceManager.GetString("fProgramSetup_cmdCreateFromFileRuleClick1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erstellung am {0} aus externer Quelle.
        ///Benutzer {1} auf Rechner {2}.
        /// </summary>
        internal static string fProgramSetup_Constructor1 {
            get {
                return ResourceManager.GetString("fProgramSetup_Constructor1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Durchsuchen der Vorlagen.
        /// </summary>
        internal static string fProgramSetup_copyTemplate1 {
            get {
                return ResourceManager.GetString("fProgramSetup_copyTemplate1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auswahl der Ergebnisse.
        /// </summary>
        internal static string fProgramSetup_fmSelectId_ItemSelected1 {
            get {
                return ResourceManager.GetString("fProgramSetup_fmSelectId_ItemSelected1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &apos;Zielordner wählen&apos;: Standard-Regelset für {0} wurde gewählt. .
        /// </summary>
        internal static string fProgramSetup_fSelectCreateFileRuleId_ItemSelected1 {
            get {
                return ResourceManager.GetString("fProgramSetup_fSelectCreateFileRuleId_ItemSelected1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diesen Programmeintrag löschen?.
        /// </summary>
        internal static string fProgramSetup_mciDeleteClick1 {
            get {
                return ResourceManager.GetString("fProgramSetup_mciDeleteClick1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to since last check.
        /// </summary>
        internal static string fProgramSetup_pathCellBtnClicked1 {
            get {
                return ResourceManager.GetString("fProgramSetup_pathCellBtnClicked1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vorlagen-Quelle nach {0} mit Endung {1} sind in {2} , Ziel {3} gesucht..
        /// </summary>
        internal static string fProgramSetup_pathCellBtnClicked2 {
            get {
                return ResourceManager.GetString("fProgramSetup_pathCellBtnClicked2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitte auch die Programmmenüs überprüfen. 
        ///
        ///Die rot markierten Programme, sind nicht sichtbar, wenn sie in der Person-Einstellung (Programmsymbol) zum Anzeigen deaktiviert sind.
        ///
        ///Die blau markierte Programme sind gar nicht zu sehen, wenn für die Person in der Personen-Einstellung (Programmsymbol) die Überschreibung mit Haupteinstellung aktiviert ist!.
        /// </summary>
        internal static string fProgramSetup_SaveTblChanges1 {
            get {
                return ResourceManager.GetString("fProgramSetup_SaveTblChanges1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to tPortalProgram Wert geändert: sequence.
        /// </summary>
        internal static string fProgramSetup_tPortalProgram_ColumnChanged1 {
            get {
                return ResourceManager.GetString("fProgramSetup_tPortalProgram_ColumnChanged1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zu dieser Person existieren keine weiteren Daten. Ist dies eine Firma?.
        /// </summary>
        internal static string postItContact_mciShowPerson_error {
            get {
                return ResourceManager.GetString("postItContact_mciShowPerson_error", resourceCulture);
            }
        }
    }
}
