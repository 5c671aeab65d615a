// Helper of the plain stand-ins in stubs/ for the other business modules and admin tools of the
// larger product (not part of this product's sources): builds the label on which a stand-in shows
// its module's name and the records it was last asked to show, and a module's main menu.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Belmeza.Utility.Basics;

namespace Belmeza.StandIn
{
    /// <summary>
    /// Shared pieces of the module stand-ins.
    /// </summary>
    public static partial class cStandIn
    {
        #region properties

        /// <summary>The tools and dialogs shown by showToolForm since the start, latest last.</summary>
        public static List<string> shownTools { get; } = new List<string>();

        #endregion

        #region methods

        /// <summary>
        /// Adds a label filling owner that shows the module's name.
        /// </summary>
        public static Label addLabel(Control owner, string moduleName)
        {
            Label lbl = new Label();
            lbl.Dock = DockStyle.Fill;
            lbl.Name = "lblStandIn";
            lbl.TextAlign = ContentAlignment.MiddleCenter;
            lbl.Text = moduleName + " (stand-in)";
            owner.Controls.Add(lbl);
            return lbl;
        }

        /// <summary>
        /// Shows on lbl the module's name and the record it was last asked to show.
        /// </summary>
        public static void showRecord(Label lbl, string moduleName, string record)
        {
            lbl.Text = moduleName + " (stand-in)" + Environment.NewLine + record;
        }

        /// <summary>
        /// Puts the module's main menu (named menuName, showing the module's name) into the main
        /// menu of panel's form at the index mainMenuIndex gives; it is shown while panel is
        /// visible and popup runs when it opens.
        /// </summary>
        public static ToolStripMenuItem addMainMenu(Control panel, string menuName, string moduleName, Func<string, int> mainMenuIndex, EventHandler popup)
        {
            MenuStrip mainMenu = panel.FindForm()?.MainMenuStrip;
            if (mainMenu == null) return null;
            ToolStripMenuItem mmi = new ToolStripMenuItem(moduleName) { Name = menuName };
            mmi.DropDownItems.Add(new ToolStripMenuItem(moduleName + " (stand-in)") { Enabled = false });
            if (popup != null) mmi.DropDownOpening += popup;
            mainMenu.Items.Insert(mainMenuIndex(menuName), mmi);
            mmi.Visible = panel.Visible;
            panel.VisibleChanged += (s, e) => mmi.Visible = panel.Visible;
            return mmi;
        }

        /// <summary>
        /// Shows a small window naming the admin tool or dialog that the stand-in replaces.
        /// </summary>
        public static void showToolForm(IWin32Window owner, string toolName)
        {
            shownTools.Add(toolName);
            // while a test answers the messages (cDwMsg.autoAnswer), no window is shown
            if (cDwMsg.autoAnswer.HasValue) return;
            using (Form fm = new Form())
            {
                fm.Text = toolName;
                fm.StartPosition = FormStartPosition.CenterParent;
                fm.Size = new Size(360, 140);
                addLabel(fm, toolName);
                // a longer text (a mail's body) gets the room it needs
                Size text = TextRenderer.MeasureText(toolName, fm.Font) + new Size(40, 60);
                fm.ClientSize = new Size(Math.Max(fm.ClientSize.Width, text.Width), Math.Max(fm.ClientSize.Height, text.Height));
                fm.ShowDialog(owner);
            }
        }

        #endregion
    }
}
