using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Belmeza.Project.News;
using Belmeza.Utility;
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
        private cNewsDisplayDs _newsDs;
        private MozItem _newsItem;
        private string _newsItemText;
        private postItNews _selectedNews;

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
            this.SuspendLayout();
            // 
            // mcNews
            // 
            this.mcNews.Name = "mcNews";
            // 
            // cPortalPanelNews
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Name = "cPortalPanelNews";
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
        /// Rebuilds the tiles, reloading the news first when updateData is set; the tile of id is
        /// selected.
        /// </summary>
        private void refresh(int id, bool updateData = true)
        {
            if (updateData)
            {
                _newsDs.fill();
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
            int countNew = _newsDs.tNews.Count(n => !n.displayed);
            _newsItem.Text = countNew > 0 ? _newsItemText + " (" + countNew.ToString() + ")" : _newsItemText;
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

        #endregion
    }
}
