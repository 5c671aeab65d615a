/*
 * Shows the portal programs of one type as clickable icons in a MozPane and starts them. init
 * creates a cPortalProgramDs for the type and calls refreshMozBar, which rebuilds the items from
 * the active rows and records in _itemRows which row each item stands for.
 * fProgramSetup.refreshDisplay triggers the same rebuild, and Dispose unhooks it. A left click
 * looks up the item's row and passes it to programAction, which opens a built-in application,
 * creates a document from a template through createFromTemplate, or starts an external path
 * through start. The static methods take the owner control as a parameter, so they work without a
 * panel instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Belmeza.Utility.ControlLib.MozBar;

namespace Belmeza.Main.Portal
{
    /// <summary>
    /// Program strip of the portal: one icon per active entry of tPortalProgram of one program type
    /// (applications, templates or internal functions). A click starts the entry.
    /// </summary>
    public class cPanelProgram : cDwPanel
    {
        #region fields

        private MozPane mozProgram;
        /// <summary>
        /// Created by init and reused by every refresh; it is null until init has run with a
        /// database, and refreshMozBar expects it to be set.
        /// </summary>
        private cPortalProgramDs _portalProgramDs;
        /// <summary>
        /// Maps each shown item to its row; refreshMozBar clears it together with the items, so a
        /// click on a shown item finds the row that item was built from.
        /// </summary>
        private readonly Dictionary<MozItem, SchemaPortalProgram.tPortalProgramRow> _itemRows = new Dictionary<MozItem, SchemaPortalProgram.tPortalProgramRow>();

        #endregion

        #region constructor

        public cPanelProgram()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.mozProgram = new MozPane();
            ((System.ComponentModel.ISupportInitialize)(this.mozProgram)).BeginInit();
            this.SuspendLayout();
            // 
            // mozProgram
            // 
            this.mozProgram.Dock = DockStyle.Fill;
            this.mozProgram.ImageList = null;
            this.mozProgram.Name = "mozProgram";
            this.mozProgram.reserveSpaceForScrollBar = true;
            this.mozProgram.Style = MozPaneStyle.AutoSize;
            this.mozProgram.ItemClick += new MozItemClickEventHandler(this.mozProgram_ItemClick);
            // 
            // cPanelProgram
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.mozProgram);
            this.Name = "cPanelProgram";
            this.Size = new Size(300, 88);
            ((System.ComponentModel.ISupportInitialize)(this.mozProgram)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region methods

        /// <summary>
        /// Loads the active programs of the type for the current user and shows them as icons.
        /// </summary>
        internal void init(cPortalProgramDs.programT programType)
        {
            // Without a database the panel stays empty and the refresh handler is never attached.
            if (dw.whDb == null) return;
            _portalProgramDs = new cPortalProgramDs(dw.whDb, true, programType, false, false, true);
            refreshMozBar();
            // A user's setup shows at once; the event is static, so Dispose removes the handler.
            fProgramSetup.refreshDisplay += fProgramSetup_refreshDisplay;
        }

        private void fProgramSetup_refreshDisplay(object sender, EventArgs e)
        {
            refreshMozBar();
        }

        protected override void Dispose(bool disposing)
        {
            // Only when disposing: the static event would otherwise keep a reference to this panel
            // after it is disposed.
            if (disposing) fProgramSetup.refreshDisplay -= fProgramSetup_refreshDisplay;
            base.Dispose(disposing);
        }

        private void refreshMozBar()
        {
            mozProgram.BeginInit();
            mozProgram.Items.Clear();
            _itemRows.Clear();
            // The data set is filled again on every refresh, so a change saved in the program
            // setup shows without creating a new panel.
            _portalProgramDs.fillByParent(-1);
            _portalProgramDs.expandTemplateWildcards();
            // Rows are ordered by sequence, with a missing sequence counted as 0, and then by
            // name: sequences null, 2 and 1 give the order null, 1, 2, and rows with equal
            // sequences sort by name. Inactive rows are left out.
            foreach (SchemaPortalProgram.tPortalProgramRow row in _portalProgramDs.tPortalProgram.Where(ppr => ppr.active)
                .OrderBy(ppr => !ppr.IssequenceNull() ? ppr.sequence : 0).ThenBy(ppr => ppr.name))
            {
                // The program's name is shown below its icon (or alone when it has none).
                var item = new MozItem() {
                    ItemStyle = MozItemStyle.Picture,
                    Text = row.name
                };
                if (!row.IsiconNull())
                {
                    // The stored icon bytes are decoded as an image, and a stored image takes
                    // precedence over the application icon.
                    item.Images.NormalImage = new Bitmap(new MemoryStream(row.icon));
                }
                else if (!row.IsapplicationIdNull())
                {
                    // Without a stored icon, a built-in application's icon at 32 pixels is used;
                    // if there is none either, the item gets no image and shows only its text.
                    item.Images.NormalImage = getIconByApplicationId(row.applicationId, 32)?.ToBitmap();
                }
                item.Visible = true;
                // The tooltip falls back to the name when the row has none.
                mozProgram.setToolTip(item, row.IstoolTipNull() ? row.name : row.toolTip);
                mozProgram.Items.Add(item);
                _itemRows.Add(item, row);
            }
            mozProgram.EndInit();
        }

        private void mozProgram_ItemClick(object sender, MozItemClickEventArgs e)
        {
            // A strip item only starts its program; it never stays selected.
            e.Cancel = true;
            // Right or middle clicks, and items not built by the last refresh, do nothing.
            if (e.Button != MouseButtons.Left || !_itemRows.TryGetValue(e.MozItem, out var row)) return;
            try
            {
                // The row as loaded (an expanded template keeps its own seed file).
                programAction(this, row);
            }
            catch (Exception ex)
            {
                // Any exception from starting the program is shown as an error message instead of
                // leaving the click handler.
                cDwMsg.error(rscCaptions.cPanelProgram_mozProgramItemClick1, ex);
            }
        }

        /// <summary>
        /// The icon of a built-in application (application id of cPortalProgramDs.applicationT): the
        /// icon of its module, or null when the application has none.
        /// </summary>
        internal static Icon getIconByApplicationId(int applicationId, int size)
        {
            string iconName;
            // Several applications share one icon, such as Warehouse, WarehouseProject,
            // MaterialReturn and ScrapMaterial; ids outside the listed cases return null at once.
            switch ((cPortalProgramDs.applicationT)applicationId)
            {
                case cPortalProgramDs.applicationT.Project:
                    iconName = "projekt";
                    break;
                case cPortalProgramDs.applicationT.Warehouse:
                case cPortalProgramDs.applicationT.WarehouseProject:
                case cPortalProgramDs.applicationT.MaterialReturn:
                case cPortalProgramDs.applicationT.ScrapMaterial:
                    iconName = "artikel";
                    break;
                case cPortalProgramDs.applicationT.Speedcalc:
                case cPortalProgramDs.applicationT.SpeedcalcProject:
                    iconName = "kalkulation";
                    break;
                case cPortalProgramDs.applicationT.Address:
                    iconName = "adressen";
                    break;
                case cPortalProgramDs.applicationT.Event:
                case cPortalProgramDs.applicationT.FairInfo:
                    iconName = "ereignis";
                    break;
                case cPortalProgramDs.applicationT.Activity:
                    iconName = "dispo";
                    break;
                case cPortalProgramDs.applicationT.Building:
                    iconName = "immobilien";
                    break;
                case cPortalProgramDs.applicationT.Contract:
                    iconName = "vertrag";
                    break;
                case cPortalProgramDs.applicationT.OrderProcessing:
                    iconName = "auftragsbearbeitung";
                    break;
                case cPortalProgramDs.applicationT.PurchaseProcessing:
                    iconName = "bestellwesen";
                    break;
                case cPortalProgramDs.applicationT.PurchaseInvoice:
                case cPortalProgramDs.applicationT.PurchaseInvoiceWizard:
                    iconName = "incomingInvoice";
                    break;
                case cPortalProgramDs.applicationT.Service:
                    iconName = "service";
                    break;
                case cPortalProgramDs.applicationT.PM:
                    iconName = "PM";
                    break;
                case cPortalProgramDs.applicationT.ManPower:
                    iconName = "manpower";
                    break;
                default:
                    return null;
            }
            // The icon name becomes a resource name, so "projekt" gives "ico.projekt.ico", which
            // is passed to dw.loadIcon with the requested size.
            return dw.loadIcon("ico." + iconName + ".ico", size, true);
        }

        /// <summary>
        /// Starts a portal program: the internal function, the document from the template or the
        /// application (program, document or link) with its command line.
        /// </summary>
        internal static void programAction(Control owner, SchemaPortalProgram.tPortalProgramRow row)
        {
            // commandLine stays null when the row has none; otherwise it goes through
            // replaceAttribs before use, and so do path here and seedFile, filePattern and
            // targetDir in createFromTemplate.
            string commandLine = row.IscommandLineNull() ? null : row.commandLine.replaceAttribs();
            switch ((cPortalProgramDs.programT)row.programType)
            {
                case cPortalProgramDs.programT.Internal:
                    // Internal programs are passed by applicationId to the overload below.
                    programAction(owner, row.applicationId, commandLine);
                    return;
                case cPortalProgramDs.programT.Template:
                    string document = createFromTemplate(owner, row);
                    // null means createFromTemplate has already shown a message or the user
                    // cancelled a dialog, so nothing is started.
                    if (document == null) return;
                    // Without a path the new document itself is started; with one, the path is
                    // started with the document appended in quotes to the command line. With a
                    // null command line and the document C:\D\a.docx, null plus the string gives a
                    // leading space, which Trim removes, leaving just the quoted file name.
                    if (row.IspathNull())
                        start(document, null);
                    else
                        start(row.path.replaceAttribs(), (commandLine + " \"" + document + "\"").Trim());
                    return;
                default:
                    // Applications and other program types need a path; a row without one only
                    // gets a warning naming the program.
                    if (row.IspathNull())
                        cDwMsg.warning(rscMessages.cPanelProgram_noApplicationPath, row.name);
                    else
                        start(row.path.replaceAttribs(), commandLine);
                    return;
            }
        }

        /// <summary>
        /// Starts a built-in application by its id in the main window.
        /// </summary>
        internal static void programAction(Control owner, int applicationId, string commandLine)
        {
            objectT ot;
            // Only these applications map to an object type; others, such as MaterialReturn or
            // FairInfo, reach the default and get an information message naming the enum value.
            switch ((cPortalProgramDs.applicationT)applicationId)
            {
                case cPortalProgramDs.applicationT.Project: ot = objectT.project; break;
                case cPortalProgramDs.applicationT.Warehouse: ot = objectT.dw_warehouse; break;
                case cPortalProgramDs.applicationT.WarehouseProject: ot = objectT.wh_project; break;
                case cPortalProgramDs.applicationT.Speedcalc: ot = objectT.calculation; break;
                case cPortalProgramDs.applicationT.SpeedcalcProject: ot = objectT.calcProject; break;
                case cPortalProgramDs.applicationT.Address: ot = objectT.address; break;
                case cPortalProgramDs.applicationT.Event: ot = objectT.eventLog; break;
                case cPortalProgramDs.applicationT.Activity: ot = objectT.activity; break;
                case cPortalProgramDs.applicationT.Building: ot = objectT.building; break;
                case cPortalProgramDs.applicationT.Contract: ot = objectT.contract; break;
                case cPortalProgramDs.applicationT.OrderProcessing: ot = objectT.order; break;
                case cPortalProgramDs.applicationT.PurchaseProcessing: ot = objectT.purchase; break;
                case cPortalProgramDs.applicationT.PurchaseInvoice: ot = objectT.purchaseInvoice; break;
                case cPortalProgramDs.applicationT.Service: ot = objectT.report; break;
                case cPortalProgramDs.applicationT.PM: ot = objectT.reference_processManual; break;
                case cPortalProgramDs.applicationT.ManPower: ot = objectT.manPower; break;
                default:
                    cDwMsg.info(rscMessages.cPanelProgram_noApplication, (cPortalProgramDs.applicationT)applicationId);
                    return;
            }
            // Every mapped application opens through cSwitchPanel.ShowFWarehouse with the owner
            // and its object type.
            cSwitchPanel.ShowFWarehouse(owner, ot, null);
        }

        /// <summary>Starts the program, document or link; a missing file or a missing program to open it is reported.</summary>
        private static void start(string path, string arguments)
        {
            try
            {
                // Only Win32Exception is caught here; other exceptions go up to the caller, which
                // for a strip click ends in the error message of mozProgram_ItemClick.
                cExternalProgram.start(path, arguments);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // An existing file, or a link containing "://", means the target was there but
                // could not be opened, which gets message 3; otherwise the path was not found,
                // which gets message 1.
                cDwMsg.warning(File.Exists(path) || path.Contains("://") ? rscMessages.cPanelProgram_mozProgramItemClick3
                    : rscMessages.cPanelProgram_mozProgramItemClick1, path);
            }
        }

        /// <summary>
        /// Copies the template's seed file into its target folder under the name of its file pattern
        /// ('*' = the seed's name) and returns the new document, or null when nothing was created.
        /// </summary>
        private static string createFromTemplate(Control owner, SchemaPortalProgram.tPortalProgramRow row)
        {
            // -1 when no GetSelectedProjectId delegate is set, which then counts as no active
            // project.
            int projectId = cSwitchPanel.GetSelectedProjectId?.Invoke() ?? -1;
            if (row.projectActivationRequired && projectId <= 0)
            {
                cDwMsg.info(rscMainMessages.fWarehouse_showWarehouse2);
                return null;
            }
            string seedFile = row.seedFile.replaceAttribs();
            // cut is the position of the last slash or backslash, or -1 if there is none;
            // wildcards are looked for only after it, in the file name part.
            int cut = seedFile.LastIndexOfAny(new[] { '\\', '/' });
            // For C:\T\*.docx, cut is 4: the dialog opens in C:\T with the filter *.docx under the
            // program's name. With no separator, cut is -1 and the initial folder is empty.
            if (seedFile.IndexOfAny(new[] { '*', '?' }, cut + 1) >= 0)
            {
                // a template not yet expanded: the user picks one of its files
                using (var dialog = new OpenFileDialog { InitialDirectory = seedFile.Substring(0, Math.Max(cut, 0)), Filter = row.name + "|" + seedFile.Substring(cut + 1) })
                {
                    // Cancelling the dialog creates nothing.
                    if (dialog.ShowDialog(owner) != DialogResult.OK) return null;
                    seedFile = dialog.FileName;
                }
            }
            // Checked after the dialog as well, so a seed file chosen there or given directly must
            // still exist.
            if (!File.Exists(seedFile))
            {
                cDwMsg.warning(rscMessages.cPanelProgram_mozProgramItemClick1, seedFile);
                return null;
            }
            // With no pattern the copy keeps the seed's name; otherwise every '*' becomes the
            // seed's name without its extension, so the seed Offer.docx and the pattern *_2.docx
            // give Offer_2.docx.
            string name = row.IsfilePatternNull() ? Path.GetFileName(seedFile)
                : row.filePattern.replaceAttribs().Replace("*", Path.GetFileNameWithoutExtension(seedFile));
            // No target folder means the user's Documents folder.
            string folder = row.IstargetDirNull() ? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) : row.targetDir.replaceAttribs();
            string document = Path.Combine(folder, name);
            if (row.confirmFileName)
            {
                // With confirmFileName the user may change the folder and the name; the dialog
                // asks about overwriting only when allowOverwrite is set.
                using (var dialog = new SaveFileDialog { InitialDirectory = folder, FileName = name, OverwritePrompt = row.allowOverwrite })
                {
                    if (dialog.ShowDialog(owner) != DialogResult.OK) return null;
                    document = dialog.FileName;
                }
            }
            // Without allowOverwrite, an existing file stops the copy, even one picked in the save
            // dialog.
            if (File.Exists(document) && !row.allowOverwrite)
            {
                cDwMsg.warning(rscMessages.cPanelProgram_mozProgramItemClick12, document);
                return null;
            }
            // The target folder is created first, because File.Copy fails on a missing folder; the
            // copy may overwrite, since an existing file only gets this far when overwriting is
            // allowed.
            Directory.CreateDirectory(Path.GetDirectoryName(document));
            File.Copy(seedFile, document, true);
            return document;
        }

        #endregion
    }
}
