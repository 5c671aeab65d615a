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
    internal class rscCaptions {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal rscCaptions() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Belmeza.Main.Portal.Resources.rscCaptions", typeof(rscCaptions).Assembly);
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
        ///   Looks up a localized string similar to Rubrik 0.
        /// </summary>
        internal static string cPanelMain_group0 {
            get {
                return ResourceManager.GetString("cPanelMain_group0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rubrik 1.
        /// </summary>
        internal static string cPanelMain_group1 {
            get {
                return ResourceManager.GetString("cPanelMain_group1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rubrik 2.
        /// </summary>
        internal static string cPanelMain_group2 {
            get {
                return ResourceManager.GetString("cPanelMain_group2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rubrik 3.
        /// </summary>
        internal static string cPanelMain_group3 {
            get {
                return ResourceManager.GetString("cPanelMain_group3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rubrik 4.
        /// </summary>
        internal static string cPanelMain_group4 {
            get {
                return ResourceManager.GetString("cPanelMain_group4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rubrik 5.
        /// </summary>
        internal static string cPanelMain_group5 {
            get {
                return ResourceManager.GetString("cPanelMain_group5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rubrik 6.
        /// </summary>
        internal static string cPanelMain_group6 {
            get {
                return ResourceManager.GetString("cPanelMain_group6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aktuell.
        /// </summary>
        internal static string cPanelMain_Tab1 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 09 ProductionTraces.
        /// </summary>
        internal static string cPanelMain_Tab10 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 10 ArticleSelection.
        /// </summary>
        internal static string cPanelMain_Tab11 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 11 Offer.
        /// </summary>
        internal static string cPanelMain_Tab12 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 12 ArticleDeaktivieren.
        /// </summary>
        internal static string cPanelMain_Tab13 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 13 Order.
        /// </summary>
        internal static string cPanelMain_Tab14 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 14 Forecast.
        /// </summary>
        internal static string cPanelMain_Tab15 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 15 Delivery.
        /// </summary>
        internal static string cPanelMain_Tab16 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 16 Invoice.
        /// </summary>
        internal static string cPanelMain_Tab17 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 17 CalcRelation.
        /// </summary>
        internal static string cPanelMain_Tab18 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 18 RestRun.
        /// </summary>
        internal static string cPanelMain_Tab19 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Projekt Verwaltung.
        /// </summary>
        internal static string cPanelMain_Tab2 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 19 ReduceHourProgram.
        /// </summary>
        internal static string cPanelMain_Tab20 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 PMReduceHour.
        /// </summary>
        internal static string cPanelMain_Tab21 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 21 ReduceHour.
        /// </summary>
        internal static string cPanelMain_Tab22 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 22 Archiv.
        /// </summary>
        internal static string cPanelMain_Tab23 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab23", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 23 Ordneistruktur.
        /// </summary>
        internal static string cPanelMain_Tab24 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 24 BestellZugang.
        /// </summary>
        internal static string cPanelMain_Tab25 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab25", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 25 Stoerung.
        /// </summary>
        internal static string cPanelMain_Tab26 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab26", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 26 Inspection.
        /// </summary>
        internal static string cPanelMain_Tab27 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab27", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 27 Errors.
        /// </summary>
        internal static string cPanelMain_Tab28 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab28", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 28 Achievement.
        /// </summary>
        internal static string cPanelMain_Tab29 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab29", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Projekt Kalkulation.
        /// </summary>
        internal static string cPanelMain_Tab3 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 29 BeBankAuswertung.
        /// </summary>
        internal static string cPanelMain_Tab30 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab30", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 30 Postit.
        /// </summary>
        internal static string cPanelMain_Tab31 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab31", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 31 Umbuchung.
        /// </summary>
        internal static string cPanelMain_Tab32 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab32", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 32 AusAnfrage.
        /// </summary>
        internal static string cPanelMain_Tab33 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab33", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 33 AusAnAngabe.
        /// </summary>
        internal static string cPanelMain_Tab34 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab34", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kncp.
        /// </summary>
        internal static string cPanelMain_Tab4 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leistungsverzeichnis LV.
        /// </summary>
        internal static string cPanelMain_Tab5 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vergabe.
        /// </summary>
        internal static string cPanelMain_Tab6 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BPPCalculation.
        /// </summary>
        internal static string cPanelMain_Tab7 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ANSI.
        /// </summary>
        internal static string cPanelMain_Tab8 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 08 VGAnalytik.
        /// </summary>
        internal static string cPanelMain_Tab9 {
            get {
                return ResourceManager.GetString("cPanelMain_Tab9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Programme.
        /// </summary>
        internal static string cPanelProgram_init1 {
            get {
                return ResourceManager.GetString("cPanelProgram_init1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Programme.
        /// </summary>
        internal static string cPanelProgram_mozProgramItemClick1 {
            get {
                return ResourceManager.GetString("cPanelProgram_mozProgramItemClick1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wichtig.
        /// </summary>
        internal static string cPanelRight_initializeProgramBar1 {
            get {
                return ResourceManager.GetString("cPanelRight_initializeProgramBar1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Projektunterlagen.
        /// </summary>
        internal static string cPanelRight_initializeProgramBar2 {
            get {
                return ResourceManager.GetString("cPanelRight_initializeProgramBar2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Projektmanagermappe.
        /// </summary>
        internal static string cPanelRight_initializeProgramBar3 {
            get {
                return ResourceManager.GetString("cPanelRight_initializeProgramBar3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mails.
        /// </summary>
        internal static string cPanelRight_initializeProgramBar4 {
            get {
                return ResourceManager.GetString("cPanelRight_initializeProgramBar4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NewsLetter.
        /// </summary>
        internal static string cPanelRight_initializeProgramBar5 {
            get {
                return ResourceManager.GetString("cPanelRight_initializeProgramBar5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Equipment.
        /// </summary>
        internal static string cPanelRight_initializeProgramBar6 {
            get {
                return ResourceManager.GetString("cPanelRight_initializeProgramBar6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datenbank.
        /// </summary>
        internal static string cPanelRight_initializeProgramBar7 {
            get {
                return ResourceManager.GetString("cPanelRight_initializeProgramBar7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BGK.
        /// </summary>
        internal static string cPanelRight_initializeProgramBar8 {
            get {
                return ResourceManager.GetString("cPanelRight_initializeProgramBar8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sonstige Funktionen.
        /// </summary>
        internal static string cPanelRight_initializeProgramBar9 {
            get {
                return ResourceManager.GetString("cPanelRight_initializeProgramBar9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hinzufügen.
        /// </summary>
        internal static string cPortalPanelContact_mciAdd {
            get {
                return ResourceManager.GetString("cPortalPanelContact_mciAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hinzufügen.
        /// </summary>
        internal static string cPortalPanelContact_mciAddClick1 {
            get {
                return ResourceManager.GetString("cPortalPanelContact_mciAddClick1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Layout 1.
        /// </summary>
        internal static string cPortalPanelContact_mciAddClick2 {
            get {
                return ResourceManager.GetString("cPortalPanelContact_mciAddClick2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Layout 2.
        /// </summary>
        internal static string cPortalPanelContact_mciAddClick3 {
            get {
                return ResourceManager.GetString("cPortalPanelContact_mciAddClick3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alle löschen.
        /// </summary>
        internal static string cPortalPanelContact_mciDeleteAll {
            get {
                return ResourceManager.GetString("cPortalPanelContact_mciDeleteAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Darstellung.
        /// </summary>
        internal static string cPortalPanelContact_mciLayout {
            get {
                return ResourceManager.GetString("cPortalPanelContact_mciLayout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normale Darstellung.
        /// </summary>
        internal static string cPortalPanelContact_mciLayout1 {
            get {
                return ResourceManager.GetString("cPortalPanelContact_mciLayout1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verkleinerte Darstellung.
        /// </summary>
        internal static string cPortalPanelContact_mciLayout2 {
            get {
                return ResourceManager.GetString("cPortalPanelContact_mciLayout2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sehr kleine Darstellung.
        /// </summary>
        internal static string cPortalPanelContact_mciLayout3 {
            get {
                return ResourceManager.GetString("cPortalPanelContact_mciLayout3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neues Adresse anlegen.
        /// </summary>
        internal static string cPortalPanelContact_mciNew {
            get {
                return ResourceManager.GetString("cPortalPanelContact_mciNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adresse auf den neuesten Stand bringen.
        /// </summary>
        internal static string cPortalPanelContact_mciUpdate {
            get {
                return ResourceManager.GetString("cPortalPanelContact_mciUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allgemein.
        /// </summary>
        internal static string cPortalPanelContactDs_fillPersonCommunication1 {
            get {
                return ResourceManager.GetString("cPortalPanelContactDs_fillPersonCommunication1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Laufende Zuschläge setzen.
        /// </summary>
        internal static string cPortalPanelNews_mciShowCurrentInstance1 {
            get {
                return ResourceManager.GetString("cPortalPanelNews_mciShowCurrentInstance1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Projekt erfassen.
        /// </summary>
        internal static string cPortalPanelProject_mciAdd {
            get {
                return ResourceManager.GetString("cPortalPanelProject_mciAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alle löschen.
        /// </summary>
        internal static string cPortalPanelProject_mciDeleteAll {
            get {
                return ResourceManager.GetString("cPortalPanelProject_mciDeleteAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Darstellung.
        /// </summary>
        internal static string cPortalPanelProject_mciLayout {
            get {
                return ResourceManager.GetString("cPortalPanelProject_mciLayout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normale Darstellung.
        /// </summary>
        internal static string cPortalPanelProject_mciLayout1 {
            get {
                return ResourceManager.GetString("cPortalPanelProject_mciLayout1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verkleinerte Darstellung.
        /// </summary>
        internal static string cPortalPanelProject_mciLayout2 {
            get {
                return ResourceManager.GetString("cPortalPanelProject_mciLayout2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sehr kleine Darstellung.
        /// </summary>
        internal static string cPortalPanelProject_mciLayout3 {
            get {
                return ResourceManager.GetString("cPortalPanelProject_mciLayout3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Darstellung 1.
        /// </summary>
        internal static string cPortalPanelProject_mciLayout4 {
            get {
                return ResourceManager.GetString("cPortalPanelProject_mciLayout4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Darstellung 2.
        /// </summary>
        internal static string cPortalPanelProject_mciLayout5 {
            get {
                return ResourceManager.GetString("cPortalPanelProject_mciLayout5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Darstellung bearbeiten.
        /// </summary>
        internal static string cPortalPanelProject_mciLayoutEdit {
            get {
                return ResourceManager.GetString("cPortalPanelProject_mciLayoutEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Anzeigen.
        /// </summary>
        internal static string cPortalPanelProject_mciShow {
            get {
                return ResourceManager.GetString("cPortalPanelProject_mciShow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Laufende Zuschläge setzen.
        /// </summary>
        internal static string cPortalPanelProject_mciShowCurrentInstance {
            get {
                return ResourceManager.GetString("cPortalPanelProject_mciShowCurrentInstance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Projektdetails auf den neuesten Stand bringen.
        /// </summary>
        internal static string cPortalPanelProject_mciUpdate {
            get {
                return ResourceManager.GetString("cPortalPanelProject_mciUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vorlage von Ordner &apos;Text&apos; an alle Zielordner durch Ableitung kopieren.
        /// </summary>
        internal static string fProgramSetup_cmdCreateFromFileRuleClick1 {
            get {
                return ResourceManager.GetString("fProgramSetup_cmdCreateFromFileRuleClick1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vorlage von Ordner &apos;Text&apos; an alle Zielordner kopieren.
        /// </summary>
        internal static string fProgramSetup_cmdCreateFromFileRuleClick2 {
            get {
                return ResourceManager.GetString("fProgramSetup_cmdCreateFromFileRuleClick2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vorgang wurde beendet.
        ///{0} Files von {1} Verzeichnissen kopiert, {2} Dateien sind bereits vorhanden.
        ///
        ///Fortsetzung mit JA, Beenden mit NEIN.
        /// </summary>
        internal static string fProgramSetup_cmdCreateFromFileRuleClick3 {
            get {
                return ResourceManager.GetString("fProgramSetup_cmdCreateFromFileRuleClick3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pfad und Dateityp durch Wählen ändern.
        ///der Navigator gilt für den Vorgabepfad und andere Einträge.
        ///{1}{2}
        ///Suchdatei speichern mit Doppelclick..
        ///Verzeichnis wählen mit Strg+Doppelclick..
        /// </summary>
        internal static string fProgramSetup_Constructor1 {
            get {
                return ResourceManager.GetString("fProgramSetup_Constructor1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vorlagen kopieren laut Tabelle. Ohne Quellpfad die Vorlagen im Projektordner suchen .
        ///Doppelklick: Dateien in Vorlagenpfad suchen mit dieser Datenzeile - ein neuer Wert wird abgefragt
        /// </summary>
        internal static string fProgramSetup_Constructor2 {
            get {
                return ResourceManager.GetString("fProgramSetup_Constructor2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erstellung aller Ordner der Projektstruktur mit Ableitung von relativen Sonderordnern&apos;.
        /// </summary>
        internal static string fProgramSetup_Constructor3 {
            get {
                return ResourceManager.GetString("fProgramSetup_Constructor3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erstellung aller Ordner der Projektstruktur.
        /// </summary>
        internal static string fProgramSetup_Constructor4 {
            get {
                return ResourceManager.GetString("fProgramSetup_Constructor4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wählen Sie das Untervereichnis im Projektverzeichnis.
        /// </summary>
        internal static string fProgramSetup_copyTemplate1 {
            get {
                return ResourceManager.GetString("fProgramSetup_copyTemplate1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Projektnummer nach dem Muster !##### einfügen.
        /// </summary>
        internal static string fProgramSetup_pathCellBtnClicked1 {
            get {
                return ResourceManager.GetString("fProgramSetup_pathCellBtnClicked1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wichtig: Der Quellstamm ist der Server-Pfad für den Vorgabepfad, nicht für die Dateisuche! Suchen Sie aber ausreichend spezifische Pfade und Dateimuster.
        /// </summary>
        internal static string fProgramSetup_pathCellBtnClicked2 {
            get {
                return ResourceManager.GetString("fProgramSetup_pathCellBtnClicked2", resourceCulture);
            }
        }
        
        internal static string fProgramSetup_pathCellBtnClicked3 {
            get {
                return ResourceManager.GetString("fProgramSetup_pathCellBtnClicked3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Im Seed-Pfad befinden die Master-Dateien. Der Navigator wird auch vom Server genützt. Ziel ist ein Unterverzeichnis im Projektordner.
        /// </summary>
        internal static string fProgramSetup_selectSeed1 {
            get {
                return ResourceManager.GetString("fProgramSetup_selectSeed1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liegt der Seed im Server-Verzeichnis, wird auch der Navigator für den Server angeboten.
        /// </summary>
        internal static string fProgramSetup_selectSeed2 {
            get {
                return ResourceManager.GetString("fProgramSetup_selectSeed2", resourceCulture);
            }
        }
    }
}
