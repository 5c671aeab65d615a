using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Belmeza.Utility;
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
        private cPortalProgramDs _portalProgramDs;
        private readonly Dictionary<MozItem, int> _itemIds = new Dictionary<MozItem, int>();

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
            if (dw.whDb == null) return;
            _portalProgramDs = new cPortalProgramDs(dw.whDb, true, programType, false, false, true);
            refreshMozBar();
        }

        private void refreshMozBar()
        {
            mozProgram.BeginInit();
            mozProgram.Items.Clear();
            _itemIds.Clear();
            _portalProgramDs.fillByParent(-1);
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
                    item.Images.NormalImage = new Bitmap(new MemoryStream(row.icon));
                }
                else if (!row.IsapplicationIdNull())
                {
                    item.Images.NormalImage = getIconByApplicationId(row.applicationId, 32)?.ToBitmap();
                }
                item.Visible = true;
                mozProgram.setToolTip(item, row.IstoolTipNull() ? row.name : row.toolTip);
                mozProgram.Items.Add(item);
                _itemIds.Add(item, row.id);
            }
            _portalProgramDs.Clear();
            mozProgram.EndInit();
        }

        private void mozProgram_ItemClick(object sender, MozItemClickEventArgs e)
        {
            // A strip item only starts its program; it never stays selected.
            e.Cancel = true;
            if (e.Button != MouseButtons.Left || !_itemIds.TryGetValue(e.MozItem, out int id)) return;
            try
            {
                _portalProgramDs.fill(id, true);
                if (_portalProgramDs.tPortalProgram.Count > 0)
                {
                    programAction(this, _portalProgramDs.tPortalProgram[0]);
                }
            }
            catch (Exception ex)
            {
                Utility.Basics.cDwMsg.error(rscCaptions.cPanelProgram_mozProgramItemClick1, ex);
            }
            finally
            {
                _portalProgramDs.Clear();
            }
        }

        /// <summary>
        /// The icon of a built-in application (application id of cPortalProgramDs.applicationT): the
        /// icon of its module, or null when the application has none.
        /// </summary>
        internal static Icon getIconByApplicationId(int applicationId, int size)
        {
            string iconName;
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
            return dw.loadIcon("ico." + iconName + ".ico", size, true);
        }

        /// <summary>
        /// Starts a portal program: the application, the template copy or the internal function.
        /// </summary>
        internal static void programAction(Control owner, SchemaPortalProgram.tPortalProgramRow row)
        {
            throw new NotImplementedException("issue 6");
        }

        /// <summary>
        /// Starts a built-in application by its id with a command line.
        /// </summary>
        internal static void programAction(Control owner, int applicationId, string commandLine)
        {
            throw new NotImplementedException("issue 6");
        }

        #endregion
    }
}
