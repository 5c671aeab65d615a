using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Belmeza.Database;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Belmeza.Utility.Notes;

namespace Belmeza.Utility.Info
{
    /// <summary>
    /// The file and web links of an object (table tDwLinkList, by parentObjectType and parentId), or
    /// of all objects matching a filter: a grid to open and edit them and a slide show of the image
    /// links.
    /// </summary>
    public partial class cPanelLink : cDwPanel, ISupportInitialize
    {
        #region fields

        private DataGridView grdLink;
        private PictureBox picShow;
        private cWhDb _db;
        private objectT _objectType;
        private string _sqlFilter;
        private int _parentId = -1;
        private DataTable _links;
        private OleDbDataAdapter _adp;

        #endregion

        #region constructor

        public cPanelLink()
        {
            InitializeComponent();
            diaShow = new cDiaShow(this);
        }

        private void InitializeComponent()
        {
            this.grdLink = new DataGridView();
            this.picShow = new PictureBox();
            ((ISupportInitialize)(this.grdLink)).BeginInit();
            ((ISupportInitialize)(this.picShow)).BeginInit();
            this.SuspendLayout();
            // 
            // grdLink
            // 
            this.grdLink.AllowUserToAddRows = false;
            this.grdLink.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.grdLink.Dock = DockStyle.Fill;
            this.grdLink.Name = "grdLink";
            this.grdLink.RowHeadersVisible = false;
            this.grdLink.TabIndex = 0;
            this.grdLink.CellDoubleClick += new DataGridViewCellEventHandler(this.grdLink_CellDoubleClick);
            // 
            // picShow
            // 
            this.picShow.Dock = DockStyle.Bottom;
            this.picShow.Height = 160;
            this.picShow.Name = "picShow";
            this.picShow.SizeMode = PictureBoxSizeMode.Zoom;
            this.picShow.Visible = false;
            // 
            // cPanelLink
            // 
            this.Controls.Add(this.grdLink);
            this.Controls.Add(this.picShow);
            this.Name = "cPanelLink";
            ((ISupportInitialize)(this.grdLink)).EndInit();
            ((ISupportInitialize)(this.picShow)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region properties

        /// <summary>Layout of the captions; the grid shows them as column headers either way.</summary>
        public Orientation textOrientation { get; set; }

        /// <summary>The read-only state may no longer be changed by the object's rights.</summary>
        public bool fixedReadOnly { get; set; }

        public override bool readOnly
        {
            get { return base.readOnly; }
            set
            {
                base.readOnly = value;
                grdLink.ReadOnly = value;
            }
        }

        /// <summary>The slide show of the image links.</summary>
        public cDiaShow diaShow { get; }

        #endregion

        #region methods

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout(false);
        }

        /// <summary>
        /// Sets the database and which links are shown: those of objects of type objectType, or,
        /// with a filter, all links matching it.
        /// </summary>
        public void init(cWhDb db, objectT objectType, bool showLinks, bool showNotes, string sqlFilter, noteTargetTypeT noteTarget, object seed, bool allowDrop, bool showToolbar)
        {
            _db = db;
            _objectType = objectType;
            _sqlFilter = sqlFilter;
            _initialized = true;
        }

        /// <summary>Loads the links of the object id.</summary>
        public void fill(int id, bool expand, bool select)
        {
            _parentId = id;
            requery();
        }

        /// <summary>Loads the links matching the filter.</summary>
        public void fill(bool expand, bool select)
        {
            requery();
        }

        public void requery(int id)
        {
            _parentId = id;
            requery();
        }

        public void requery()
        {
            string sql = "SELECT id, parentId, parentObjectType, name, fileName, description FROM tDwLinkList WHERE ";
            OleDbParameter[] pars;
            if (_sqlFilter != null)
            {
                sql += "(" + _sqlFilter + ")";
                pars = new OleDbParameter[0];
            }
            else
            {
                sql += "(parentObjectType = ?) AND (parentId = ?)";
                pars = new[] { cDb.newParam("parentObjectType", (int)_objectType), cDb.newParam("parentId", _parentId) };
            }
            _adp = new OleDbDataAdapter(_db.newCommand(sql + " ORDER BY name", pars));
            new OleDbCommandBuilder(_adp);
            _links = new DataTable("tDwLinkList");
            _adp.Fill(_links);
            _links.Columns["parentId"].DefaultValue = _parentId;
            _links.Columns["parentObjectType"].DefaultValue = (int)_objectType;
            grdLink.DataSource = _links;
            grdLink.Columns["id"].Visible = false;
            grdLink.Columns["parentId"].Visible = false;
            grdLink.Columns["parentObjectType"].Visible = false;
            grdLink.AllowUserToAddRows = !readOnly && _sqlFilter == null;
        }

        /// <summary>Writes the edited links to the database.</summary>
        public void save()
        {
            grdLink.EndEdit();
            if (_links != null && _links.GetChanges() != null)
            {
                _adp.Update(_links);
            }
        }

        public override void formClosing()
        {
            diaShow.stopShow();
            base.formClosing();
        }

        private void grdLink_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || !(grdLink.Rows[e.RowIndex].DataBoundItem is DataRowView row) || row["fileName"] == DBNull.Value) return;
            cExternalProgram.openFileOrUrl((string)row["fileName"]);
        }

        #endregion

        #region slide show

        /// <summary>
        /// Slide show of the image files among the shown links, one image every few seconds below the
        /// list.
        /// </summary>
        public class cDiaShow
        {
            private static readonly string[] _imageExtensions = { ".bmp", ".gif", ".jpg", ".jpeg", ".png" };
            private readonly cPanelLink _panel;
            private readonly Timer _timer = new Timer { Interval = 5000 };
            private string[] _files = new string[0];
            private int _index;

            internal cDiaShow(cPanelLink panel)
            {
                _panel = panel;
                _timer.Tick += (s, e) => showNext();
            }

            /// <summary>Starts the show with the image links of the object id.</summary>
            public void startShow(int id)
            {
                if (_panel._parentId != id) _panel.requery(id);
                startShow();
            }

            /// <summary>Starts the show with the image links shown.</summary>
            public void startShow()
            {
                _files = _panel._links == null ? new string[0] : _panel._links.Rows.Cast<DataRow>()
                    .Where(r => r["fileName"] is string f && _imageExtensions.Contains(Path.GetExtension(f).ToLowerInvariant()) && File.Exists(f))
                    .Select(r => (string)r["fileName"]).ToArray();
                _index = 0;
                _panel.picShow.Visible = _files.Length > 0;
                if (_files.Length > 0)
                {
                    showNext();
                    _timer.Start();
                }
            }

            internal void stopShow()
            {
                _timer.Stop();
            }

            private void showNext()
            {
                Image old = _panel.picShow.Image;
                using (var fs = File.OpenRead(_files[_index]))
                {
                    _panel.picShow.Image = Image.FromStream(fs);
                }
                old?.Dispose();
                _index = (_index + 1) % _files.Length;
            }
        }

        #endregion
    }
}
