/*
 * Builds the right-hand panel of the main form: a program bar of big icon items at the top, and
 * below it one content panel at a time (contacts, personal contacts or news). The constructor
 * fills the bar and creates the news panel only when dw.whDb is set. init restores the last chosen
 * panel from the portalPanelRight setting. Bar clicks go through showData, which hides the other
 * panels, creates missing panels on demand and stores the choice unless the stored value is
 * negative. The help item and _itemTeamviewer open a menu or call dw.runTeamviewer instead of
 * switching panels.
 */
using System;
using System.ComponentModel;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib.MozBar;
using Belmeza.Utility.Collections;
using Belmeza.Utility.Data;
using Belmeza.Utility.Forms;

namespace Belmeza.Main.Portal
{
    // Rechte Panel des Hauptformulares
    public class cPanelRight : Utility.ControlLib.cDwPanel
    {
        private Container components;

        /// <summary>
        /// Created by the designer and so always present; unlike the other two content panels it is
        /// never created on demand, only hidden or shown.
        /// </summary>
        internal cPortalPanelContact          panelContact;
        private Utility.ControlLib.cDwPanel1 panelCommand;
        private MozPane                    mozProgram;
        /// <summary>
        /// Stays null when the contact item is not added to the bar, so showData checks it for null
        /// before comparing.
        /// </summary>
        private MozItem                    _itemContact;
        private MozItem                    _itemNews;
        private MozItem                    _itemPersonalContact;
        private MozItem                    _itemHelp;
        /// <summary>
        /// Stays null unless dw.runTeamviewer(true) returned true while the bar was built.
        /// </summary>
        private MozItem                    _itemTeamviewer;

        /// <summary>
        /// Panel für "News" aus dem Portal.
        /// </summary>
        private cPortalPanelNews            _panelNews;
        /// <summary>
        /// Panel für "Persönliche Kontakte" aus dem Portal.
        /// </summary>
        internal cPortalPanelPersonalContact     _panelPersonalContact;

        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if( components != null ) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Vom Designer generierter Code
        private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(cPanelRight));
            this.panelContact = new cPortalPanelContact();
            this.panelCommand = new Utility.ControlLib.cDwPanel1();
            this.mozProgram = new MozPane();
            this.panelCommand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mozProgram)).BeginInit();
            this.SuspendLayout();
            // 
            // panelContact
            // 
            resources.ApplyResources(this.panelContact, "panelContact");
            this.panelContact.Name = "panelContact";
            this.panelContact.readOnly = false;
            // 
            // panelCommand
            // 
            this.panelCommand.Controls.Add(this.mozProgram);
            resources.ApplyResources(this.panelCommand, "panelCommand");
            this.panelCommand.Name = "panelCommand";
            // 
            // mozProgram
            // 
            resources.ApplyResources(this.mozProgram, "mozProgram");
            this.mozProgram.ImageList = null;
            this.mozProgram.Name = "mozProgram";
            this.mozProgram.reserveSpaceForScrollBar = true;
            this.mozProgram.Style = MozPaneStyle.AutoSize;
            this.mozProgram.ItemClick += new MozItemClickEventHandler(this.mozProgram_ItemClick);
            // 
            // cPanelRight
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panelContact);
            this.Controls.Add(this.panelCommand);
            this.Name = "cPanelRight";
            resources.ApplyResources(this, "$this");
            this.panelCommand.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mozProgram)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public cPanelRight() {
            // Initialisierung
            InitializeComponent();
            // Without dw.whDb the constructor stops here, so every bar item and both on-demand
            // panels stay null.
            if( dw.whDb == null ) {
                return;
            }

            // Must run before the news panel is created, because createPanelNews passes _itemNews
            // to the news panel's init.
            initializeProgramBar();

            // News aufbauen
            createPanelNews();
        }

        /// <summary>
        /// Anpassung von <see cref="panelCommand"/> Höhe.
        /// </summary>
        internal Int32 setTopHeight() {
            // The height is measured in steps of 88 pixels, and 32 pixels are taken off for each
            // step above the first. For example, 88 stays 88, 132 gives 1.5 and becomes 116, and
            // 176 becomes 144. A height below 88, such as 44, gives 0.5 and grows to 60.
            var nSize = panelCommand.Height / 88.0;
            var nHeight = panelCommand.Height - (int)Math.Ceiling(32 * (nSize - 1));
            panelCommand.Height = nHeight;
            return nHeight;
        }
        
        #region Programmleiste
        
        /// <summary>
        /// Initialisiert die Programmleiste/Punkte/Kästchen.
        /// </summary>
        private void initializeProgramBar() {
            // Clearing the items first keeps repeated calls from adding duplicates, and
            // BeginInit/EndInit bracket the whole rebuild; the order of the Add calls is the order
            // shown in the bar.
            mozProgram.BeginInit();
            mozProgram.Items.Clear();

            // ICON "Kontakte"
            if( dw.startModule == dw.startModuleT.mainProduct && dw.userRights().checkLic( licenseT.kontakte )) {
                // Only added when the start module is the main product and the user's rights
                // include the kontakte licence.
                _itemContact = new MozItem() {
                    ItemStyle = MozItemStyle.BigImageOnly,
                    Text = rscCaptions.cPanelRight_initializeProgramBar1
                };
                _itemContact.Images.NormalImage = dw.loadIcon( "ico.kontakte.ico", 32, true ).ToBitmap();
                _itemContact.Visible = true;
                mozProgram.setToolTip( _itemContact, rscCaptions.cPanelRight_initializeProgramBar2 );
                mozProgram.Items.Add( _itemContact );
            }

            // ICON "Persönliche Kontakte"
            _itemPersonalContact = new MozItem() {
                ItemStyle = MozItemStyle.BigImageOnly,
                Text = rscCaptions.cPanelRight_initializeProgramBar3
            };
            _itemPersonalContact.Images.NormalImage = dw.loadIcon( "ico.favoriten.ico", 32, true ).ToBitmap();
            _itemPersonalContact.Visible = true;
            mozProgram.setToolTip( _itemPersonalContact, rscCaptions.cPanelRight_initializeProgramBar4 );
            mozProgram.Items.Add( _itemPersonalContact );

            // ICON "News"
            _itemNews = new MozItem() {
                ItemStyle = MozItemStyle.BigImageOnly,
                Text = rscCaptions.cPanelRight_initializeProgramBar5
            };
            _itemNews.Images.NormalImage = dw.loadIcon( "ico.news.ico", 32, true ).ToBitmap();
            _itemNews.Visible = true;
            mozProgram.setToolTip( _itemNews, rscCaptions.cPanelRight_initializeProgramBar6 );
            mozProgram.Items.Add( _itemNews );

            // ICON "Hilfe"
            _itemHelp = new MozItem() {
                ItemStyle = MozItemStyle.BigImageOnly,
                Text = rscCaptions.cPanelRight_initializeProgramBar7
            };
            _itemHelp.Images.NormalImage = dw.loadIcon( "ico.hilfe.ico", 32, true ).ToBitmap();
            _itemHelp.Visible = true;
            // The same caption resource serves as both item text and tooltip.
            mozProgram.setToolTip( _itemHelp, rscCaptions.cPanelRight_initializeProgramBar7 );
            mozProgram.Items.Add( _itemHelp );

            // ICON "Teamviewer"
            if( dw.runTeamviewer( true )) {
                // The same call is made with true here, to decide whether the item exists, and
                // with false in showData when the item is clicked.
                _itemTeamviewer = new MozItem() {
                    ItemStyle = MozItemStyle.BigImageOnly,
                    Text = rscCaptions.cPanelRight_initializeProgramBar8
                };
                _itemTeamviewer.Images.NormalImage = dw.loadIcon( "ico.teamviewer.ico", 32, true ).ToBitmap();
                _itemTeamviewer.Visible = true;
                mozProgram.setToolTip( _itemTeamviewer, rscCaptions.cPanelRight_initializeProgramBar9 );
                mozProgram.Items.Add( _itemTeamviewer );
            }
            mozProgram.EndInit();
        }

        #endregion Programmleiste

        /// <summary>
        /// Zeigt das zuletzt gewählte Panel der Programmleiste an.
        /// </summary>
        internal void init() {
            MozItem item = null;
            // The absolute value is used, so a negative setting still selects its panel; for
            // example -3 gives 3 and shows news. Values 0 and 1 pick contacts, 2 personal contacts
            // and 3 news; any other value leaves item null.
            switch( Math.Abs( dw.dwSetting.Int( settingT.portalPanelRight ))) {
                case 0:
                case 1: item = _itemContact;
                    break;
                case 2: item = _itemPersonalContact;
                    break;
                case 3: item = _itemNews;
                    break;
            }
            if( item == null ) {
                // Also covers case 0 or 1 when _itemContact was never created.
                item = _itemPersonalContact;
            }
            // The contact item is skipped because panelContact is the designer panel and is not
            // hidden until another item is chosen.
            if( !item.Equals( _itemContact )) {
                showData( item );
            }
        }

        /// <summary>
        /// Oberer Bereich des rechten Panels mit der Programmleiste.
        /// </summary>
        /// <returns>oberer Bereich des Panels</returns>
        internal System.Windows.Forms.Control panelTop { get { return panelCommand; } }

        /// <summary>
        /// Die Punkte der Programmleiste wurden geklickt.<br/>
        /// - Kontakte<br/>
        /// - Persönliche Kontakte<br/>
        /// - News<br/>
        /// - Hilfe
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mozProgram_ItemClick( object sender, Utility.ControlLib.MozBar.MozItemClickEventArgs e ) {
            // Only left clicks switch panels; other buttons leave the event unchanged.
            if( e.Button != System.Windows.Forms.MouseButtons.Left ) {
                return;
            }
            // showData returns false for the help and _itemTeamviewer items, so only those clicks
            // are reported back as cancelled.
            e.Cancel = !showData( e.MozItem );
        }

        /// <summary>
        /// Anzeigen der Panels im rechten unteren Bereich.<br/>
        /// - Panel mit Kontakten<br/>
        /// - Panel mit den persönlichen Kontakten<br/>
        /// - Panel mit den News<br/>
        /// oder weitere Panels je nach angeklickten Punkt der Programmleiste.
        /// </summary>
        /// <param name="item">Programmleiste</param>
        private bool showData( MozItem item ) {
            // Stays null when the item matches no branch, so nothing is made visible at the end.
            Utility.ControlLib.cDwPanel panel = null;
            try {
                SuspendLayout();
                if( _itemContact != null
                 && item.Equals( _itemContact )) {
                    if( _panelPersonalContact != null ) {
                        _panelPersonalContact.Visible = false;
                    }
                    if( _panelNews != null ) {
                        _panelNews.Visible = false;
                    }
                    panel = panelContact;
                    // A negative setting is never overwritten, so init keeps restoring the same
                    // panel from its absolute value.
                    if( dw.dwSetting.Int( settingT.portalPanelRight ) >= 0 ) {
                        dw.dwSetting[settingT.portalPanelRight] = 1;
                    }
                }
                else if( item.Equals( _itemPersonalContact )) {
                    panelContact.Visible = false;
                    if( _panelNews != null ) {
                        _panelNews.Visible = false;
                    }
                    // The personal contacts panel is created on its first selection only.
                    createPanelPersonalContact();
                    panel = _panelPersonalContact;
                    if( dw.dwSetting.Int( settingT.portalPanelRight ) >= 0 ) {
                        dw.dwSetting[settingT.portalPanelRight] = 2;
                    }
                }
                else if( item.Equals( _itemNews )) {
                    panelContact.Visible = false;
                    if( _panelPersonalContact != null ) {
                        _panelPersonalContact.Visible = false;
                    }
                    // Normally a no-op, because the constructor already created the news panel.
                    createPanelNews();
                    panel = _panelNews;
                    if( dw.dwSetting.Int( settingT.portalPanelRight ) >= 0 ) {
                        dw.dwSetting[settingT.portalPanelRight] = 3;
                    }
                }
                else if( item.Equals( _itemHelp )) {
                    var menu = new cHelpContextMenu( null );
                    menu.show( this, false );
                    // Returning inside try still runs finally, so the layout is resumed, but no
                    // panel is switched.
                    return false;
                }
                else if( item.Equals( _itemTeamviewer )) {
                    dw.runTeamviewer( false );
                    return false;
                }
            }
            catch( Exception ex ) {
                // After an error the method still returns true and shows any panel assigned before
                // the failure.
                cDwMsg.error( "", ex );
            }
            finally {
                ResumeLayout();
            }
            if( panel != null) {
                panel.Visible = true;
            }
            return true;
        }

        /// <summary>
        /// Erzeugen von <see cref="_panelPersonalContact"/>.
        /// </summary>
        private void createPanelPersonalContact() {
            // Repeated calls keep the first instance, so init on the panel runs only once.
            if( _panelPersonalContact != null ) {
                return;
            }
            _panelPersonalContact = new cPortalPanelPersonalContact() {
                AutoScroll = true,
                Dock = System.Windows.Forms.DockStyle.Fill,
                Location = new System.Drawing.Point( 0, 0 ),
                Name = "_panelPersonalContact",
                Size = new System.Drawing.Size( 248, 585 )
            };
            Controls.Add( _panelPersonalContact );
            // Index 0 brings the panel to the front of the z-order. WinForms docks controls from
            // the last index to the first, so this Fill panel takes the space left by the other
            // docked controls.
            Controls.SetChildIndex( _panelPersonalContact, 0 );

            // Called after the panel is added to Controls, so it initialises as a child of this
            // panel.
            _panelPersonalContact.init();
        }

        /// <summary>
        /// Erzeugen von <see cref="_panelNews"/>.
        /// </summary>
        private void createPanelNews() {
            if( _panelNews != null ) {
                return;
            }
            // Created hidden; it only becomes visible when showData selects the news item.
            _panelNews = new cPortalPanelNews() {
                AutoScroll = true,
                Dock = System.Windows.Forms.DockStyle.Fill,
                Location = new System.Drawing.Point( 0, 0 ),
                Name = "_panelNews",
                Size = new System.Drawing.Size( 248, 585 ),
                TabIndex = 0,
                Visible = false
            };
            Controls.Add( _panelNews );
            Controls.SetChildIndex( _panelNews, 0 );
            // Receives _itemNews, which is still null if the program bar has not been built.
            _panelNews.init( _itemNews );
        }
    }
}
