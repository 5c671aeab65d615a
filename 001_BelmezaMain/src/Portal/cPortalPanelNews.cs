using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Belmeza.Project.News;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Belmeza.Utility.ControlLib.MozBar;

namespace Belmeza.Main.Portal
{
    /// <summary>
    /// Right-hand panel "news": one tile (postItNews) per current news item of the user. The
    /// program bar item shows how many of them were not yet displayed.
    /// </summary>
    class cPortalPanelNews : cDwPanel
    {
        #region fields

        private System.ComponentModel.IContainer components;
        private cDwContextMenuStrip mcNews;
        private cDwToolStripMenuItem mciShowHiddenNews;
        private cDwToolStripMenuItem mciShowNews;
        private cNewsDisplayDs _newsDs;
        private MozItem _newsItem;
        private string _newsItemText;
        private postItNews _selectedNews;
        private bool _showHidden;
        private bool _cardsPending;

        #endregion

        #region constructor

        public cPortalPanelNews()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mcNews = new cDwContextMenuStrip(this.components);
            this.mciShowHiddenNews = new cDwToolStripMenuItem();
            this.mciShowNews = new cDwToolStripMenuItem();
            this.mcNews.SuspendLayout();
            this.SuspendLayout();
            // 
            // mcNews
            // 
            this.mcNews.Items.AddRange(new ToolStripItem[] {
            this.mciShowHiddenNews,
            this.mciShowNews});
            this.mcNews.Name = "mcNews";
            this.mcNews.Opening += new System.ComponentModel.CancelEventHandler(this.mcNews_Opening);
            // 
            // mciShowHiddenNews
            // 
            this.mciShowHiddenNews.Name = "mciShowHiddenNews";
            this.mciShowHiddenNews.Text = rscMessages.cPortalPanelNews_mciShowHiddenNewsClick1;
            this.mciShowHiddenNews.Click += new EventHandler(this.mciShowHiddenNews_Click);
            // 
            // mciShowNews
            // 
            this.mciShowNews.Name = "mciShowNews";
            this.mciShowNews.Text = rscCaptions.cPortalPanelNews_mciShowCurrentInstance1;
            this.mciShowNews.Click += new EventHandler(this.mciShowNews_Click);
            // 
            // cPortalPanelNews
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ContextMenuStrip = this.mcNews;
            this.Name = "cPortalPanelNews";
            this.mcNews.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region methods

        /// <summary>
        /// Loads the news; newsItem is the program bar item that shows the count of new ones.
        /// </summary>
        internal void init(MozItem newsItem)
        {
            _newsItem = newsItem;
            _newsItemText = newsItem.Text;
            _newsDs = new cNewsDisplayDs(dw.whDb);
            refresh(-1, true);
        }

        /// <summary>
        /// Rebuilds the tiles, reloading the news first when updateData is set (the hidden ones too
        /// while the menu says so); the tile of id is selected.
        /// </summary>
        private void refresh(int id, bool updateData = true)
        {
            if (updateData)
            {
                _newsDs.fill(_showHidden);
            }
            int countNew = _newsDs.tNews.Count(n => !n.displayed);
            _newsItem.Text = countNew > 0 ? _newsItemText + " (" + countNew.ToString() + ")" : _newsItemText;
            // A tile sizes itself by its description's Visible, which is false while this panel or
            // a parent is hidden: the tiles are built when the panel is shown.
            _cardsPending = !Visible;
            if (_cardsPending)
            {
                return;
            }
            postItNews selectedPostIt = null;
            try
            {
                suspendRedraw();
                SuspendLayout();
                _selectedNews = null;
                clearAndDisposeControls();
                int top = 0;
                int i = 0;
                foreach (SchemaNewsDisplay.tNewsRow row in _newsDs.tNews)
                {
                    var postIt = new postItNews
                    {
                        Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                        Location = new Point(0, top),
                        Name = "postItNews" + i.ToString(),
                        TabIndex = i
                    };
                    postIt.RefreshList = refresh;
                    postIt.mcContainer = mcNews;
                    postIt.Selected += postItNews_Selected;
                    Controls.Add(postIt);
                    postIt.fillAndFormat(row, ClientSize.Width);
                    // Under Mono the children of a tile added to the shown panel are stacked on
                    // screen in another order than the tile's Controls (the title band above the
                    // link button and the priority light): bringing each to the front, the last
                    // first, stacks them in that order again.
                    foreach (Control c in postIt.Controls.Cast<Control>().Reverse().ToArray()) c.BringToFront();
                    postIt.Top = top;
                    top += postIt.Height + 6;
                    if (row.id == id)
                    {
                        selectedPostIt = postIt;
                    }
                    i++;
                }
            }
            finally
            {
                ResumeLayout();
                resumeRedraw(true, true);
            }
            if (selectedPostIt != null)
            {
                ScrollControlIntoView(selectedPostIt);
                selectedPostIt.selected = true;
                postItNews_Selected(selectedPostIt, null);
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && _cardsPending)
            {
                refresh(-1, false);
            }
        }

        private void postItNews_Selected(object sender, System.EventArgs e)
        {
            var postIt = (postItNews)sender;
            if (!postIt.Equals(_selectedNews))
            {
                if (_selectedNews != null) _selectedNews.selected = false;
                _selectedNews = postIt;
            }
        }

        private void mcNews_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            mcNews.mergeMenu(null);
        }

        private void mciShowHiddenNews_Click(object sender, EventArgs e)
        {
            try
            {
                _showHidden = true;
                refresh(-1);
            }
            catch (Exception ex)
            {
                cDwMsg.error(rscMessages.cPortalPanelNews_mciShowHiddenNewsClick1, ex);
            }
        }

        private void mciShowNews_Click(object sender, EventArgs e)
        {
            try
            {
                _showHidden = false;
                refresh(-1);
            }
            catch (Exception ex)
            {
                cDwMsg.error(rscMessages.cPortalPanelNews_mciShowNewsClick1, ex);
            }
        }

        #endregion
    }
}
