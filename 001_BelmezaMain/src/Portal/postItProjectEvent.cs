/*
 * Fills a portal tile from one project row of an event. The constructor gives the five labels
 * inherited from the base class their texts and tooltips, chooses the title, and either shows the
 * logo or widens the title. Most null columns leave their label as the base class set it; hall and
 * booth and the dates are always written. The go-to menu gets its customer, event and building
 * entries on its first popup, and every popup re-enables them from whether the row holds the
 * matching id.
 */
using System;
using System.Windows.Forms;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Main.Portal
{
    /// <summary>
    /// Portal tile for a project at an event: exhibitor, event, hall and booth, floor size and dates
    /// (construction start, start - end); showLogo decides whether the logo or a widened title is shown.
    /// </summary>
    public class postItProjectEvent : postItProject
    {
        readonly Label _txtCustomer;
        readonly Label _txtEvent;
        readonly Label _txtHallBooth;
        readonly Label _txtFloorSize;
        readonly Label _txtDate;

        private cDwToolStripMenuItem _mciShowCustomer;
        private cDwToolStripMenuItem _mciShowEvent;
        private cDwToolStripMenuItem _mciShowBuilding;

        #region Constructor

        public postItProjectEvent(SchemaPortalProject.tProjectRow projectRow, bool showLogo)
            : base(projectRow)
        {
            // The readonly fields only give names to the base labels txt1 to txt5; they are the
            // same controls, so a change through either name shows on the tile.
            _txtCustomer = txt1;
            toolTip1.SetToolTip(_txtCustomer, rscPortalPICaptions.postItProjectEvent_Constructor1);
            _txtEvent = txt2;
            toolTip1.SetToolTip(_txtEvent, rscPortalPICaptions.postItProjectEvent_Constructor2);
            _txtHallBooth = txt3;
            toolTip1.SetToolTip(_txtHallBooth, rscPortalPICaptions.postItProjectEvent_Constructor3);
            _txtFloorSize = txt4;
            toolTip1.SetToolTip(_txtFloorSize, rscPortalPICaptions.postItProjectEvent_Constructor4);
            _txtDate = txt5;
            toolTip1.SetToolTip(_txtDate, rscPortalPICaptions.postItProjectEvent_Constructor5);

            // portalName is preferred over name; when both are null the title keeps the text the
            // base class gave it.
            if (!_projectRow.IsportalNameNull())
                txtTitle.Text = _projectRow.portalName;
            else if (!_projectRow.IsnameNull())
                txtTitle.Text = _projectRow.name;
            // The tooltip always shows code and name, even when portalName is the title; with code
            // null and name "Stand" it reads "Stand" after Trim, and with both null it is empty.
            toolTip1.SetToolTip(txtTitle, ((_projectRow.IscodeNull() ? "" : _projectRow.code) + " " + (_projectRow.IsnameNull() ? "" : _projectRow.name)).Trim());

            if (!_projectRow.IscustNameNull())
                _txtCustomer.Text = _projectRow.custName;
            if (!_projectRow.IseventNameNull())
                _txtEvent.Text = _projectRow.eventName;
            // "Hall 3 / B12"; a missing part leaves only the other.
            _txtHallBooth.Text = string.Join(" / ", new[] { _projectRow.IshallNull() ? "" : _projectRow.hall, _projectRow.IsboothNull() ? "" : _projectRow.booth })
                .Trim(' ', '/');
            if (!_projectRow.IsfloorSizeNull())
                _txtFloorSize.Text = _projectRow.floorSize;
            // With construction start C, start S and end E this reads "C / S - E"; without a
            // construction start the leading blank is trimmed to "S - E", and with no dates only
            // "-" remains. Dates use the current culture's short date format ("d").
            _txtDate.Text = string.Format("{0} {1} - {2}",
                _projectRow.IsdtStartConstructionNull() ? "" : _projectRow.dtStartConstruction.ToString("d") + " /",
                _projectRow.IsdtStartNull() ? "" : _projectRow.dtStart.ToString("d"),
                _projectRow.IsdtEndNull() ? "" : _projectRow.dtEnd.ToString("d")).Trim();

            // The logo shows only when the caller asks for it and the row has one; otherwise the
            // picture box is hidden and the title is widened to the tile's width to use the freed
            // space.
            if (showLogo && !_projectRow.IslogoNull())
                setLogo();
            else
            {
                picLogo.Visible = false;
                txtTitle.Width = Width;
            }
        }

        #endregion Constructor

        #region Menu navigate

        protected override void mciGoTo_Popup(object sender, EventArgs e)
        {
            // The base handling runs first, and these entries are then appended to _mciGoTo.
            base.mciGoTo_Popup(sender, e);
            // Built on the first popup; event and building only with their licence.
            if (_mciShowCustomer == null)
            {
                // All three items are created even when a licence is missing, so the Enabled lines
                // below never meet null; an item without a licence is simply never added to the
                // menu.
                _mciShowCustomer = new cDwToolStripMenuItem(rscPortalPICaptions.postItProjectEvent_mciShowCustomer, new EventHandler(mciShowCustomer_Click)) { DefaultItem = false };
                _mciShowEvent = new cDwToolStripMenuItem(rscPortalPICaptions.postItProjectEvent_mciShowEvent, new EventHandler(mciShowEvent_Click)) { DefaultItem = false };
                _mciShowBuilding = new cDwToolStripMenuItem(rscPortalPICaptions.postItProjectEvent_mciShowBuilding, new EventHandler(mciShowBuilding_Click)) { DefaultItem = false };
                _mciGoTo.addItem(_mciShowCustomer);
                // Licences are checked only on the first popup, so a later licence change does not
                // add or remove these entries.
                if (dw.checkLic(licenseT.Event))
                    _mciGoTo.addItem(_mciShowEvent);
                if (dw.checkLic(licenseT.Building))
                    _mciGoTo.addItem(_mciShowBuilding);
            }
            // Enabled is worked out again on every popup, so an entry shows disabled whenever its
            // id column in the row is null.
            _mciShowCustomer.Enabled = !_projectRow.IscustIdNull();
            _mciShowEvent.Enabled = !_projectRow.IseventIdNull();
            _mciShowBuilding.Enabled = !_projectRow.IsbuildIdNull();
        }

        #endregion Menu navigate
    }
}
