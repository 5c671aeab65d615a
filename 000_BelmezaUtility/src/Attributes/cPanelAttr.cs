using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Belmeza.Database;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Belmeza.Utility.Excel;

namespace Belmeza.Utility.Attributes
{
    /// <summary>
    /// Read-only list of the attributes of one level, grouped by category, with the description of
    /// the selected attribute beside it (splitter) and a context menu: Excel list, refresh and,
    /// after initAdminCall, the attribute administration.
    /// </summary>
    public partial class cPanelAttr : UserControl, ISupportInitialize
    {
        #region controls

        private ListView lvAttr;
        private ColumnHeader colCategory;
        private ColumnHeader colName;
        private ColumnHeader colValue;
        protected cDwSplitter splitterDescription;
        private TextBox txtDescription;
        private ContextMenu mcAttr;
        private MenuItem mciExcel;
        private MenuItem mciRefresh;
        private MenuItem mciAdmin;
        private IContainer components = null;

        #endregion

        #region variables

        /// <summary>init has run</summary>
        protected bool _initialized = false;

        /// <summary>the attributes shown</summary>
        protected cAttrBaseDs _attrDs = null;

        /// <summary>the level whose attributes are shown</summary>
        protected attrLevelT _attrLevel;

        /// <summary>gives the parent id whose attributes are shown (init with a database)</summary>
        private dlgGetParentId _getParentId = null;

        /// <summary>the attribute administration is opened in usage mode</summary>
        private bool _usage = false;

        /// <summary>builds the usage query for the attribute administration</summary>
        private EventHandler<attributeUsageEventArgs> _prepareUsageQuery = null;

        private Orientation _textOrientation = Orientation.Vertical;

        #endregion

        #region delegates

        /// <summary>gives the id of the parent whose attributes are shown</summary>
        public delegate int dlgGetParentId();

        #endregion

        #region constructor

        public cPanelAttr()
        {
            InitializeComponent();
        }

        #endregion

        #region properties

        /// <summary>the level whose attributes are shown</summary>
        public attrLevelT attrLevel
        {
            get { return _attrLevel; }
            set { _attrLevel = value; }
        }

        /// <summary>the values cannot be changed (the list never edits them)</summary>
        public bool readOnly { get; set; }

        /// <summary>export id of the Excel list</summary>
        public exportT excelId { get; set; }

        /// <summary>Vertical: description right of the list; Horizontal: below it</summary>
        public Orientation textOrientation
        {
            get { return _textOrientation; }
            set
            {
                _textOrientation = value;
                DockStyle dock = value == Orientation.Vertical ? DockStyle.Right : DockStyle.Bottom;
                txtDescription.Dock = dock;
                splitterDescription.Dock = dock;
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Shows the attributes of level attrLevel for the parent getParentId gives; selectAttributeClause
        /// limits the attribute types (null: all).
        /// </summary>
        public void init(cWhDb db, dlgGetParentId getParentId, string selectAttributeClause, object initParam, objectT objectType)
        {
            SuspendLayout();

            _initialized = true;
            _getParentId = getParentId;
            _attrDs = new cAttrDs(db, _attrLevel, selectAttributeClause);
            formatGrdAttr();
            splitterDescription.restoreSettings(this, _attrLevel.ToString());
            preparePanelCategory();

            ResumeLayout();
        }

        /// <summary>
        /// Reads the attributes of the parent again.
        /// </summary>
        public void requery(int parentId)
        {
            _attrDs.Clear();
            ((cAttrDs)_attrDs).fillTable(parentId.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Offers the attribute administration in the context menu; prepareUsageQuery builds its
        /// usage query.
        /// </summary>
        public void initAdminCall(bool usage, EventHandler<attributeUsageEventArgs> prepareUsageQuery)
        {
            _usage = usage;
            _prepareUsageQuery = prepareUsageQuery;
            mciAdmin.Visible = true;
        }

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout(false);
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Sets up the list; autoExpHier lists the rows under a heading of their category.
        /// </summary>
        protected void formatGrdAttr(bool autoExpHier = false)
        {
            lvAttr.ShowGroups = autoExpHier;
        }

        /// <summary>
        /// Lists the values of the attribute table by category (categories in their order, types by
        /// sequence and name within a category), and again after each later fill of the values.
        /// </summary>
        protected void preparePanelCategory()
        {
            lvAttr.BeginUpdate();
            lvAttr.Items.Clear();
            lvAttr.Groups.Clear();
            txtDescription.Text = "";

            if (_attrDs != null)
            {
                _attrDs.filled -= attrDs_filled;
                _attrDs.filled += attrDs_filled;
                foreach (DataRow cat in _attrDs.tAttributeCategory.Rows)
                {
                    addCategory(cat[_attrDs.tAttributeCategory.nameColumn] as string,
                                "categoryId = " + ((int)cat[_attrDs.tAttributeCategory.idColumn]).ToString(CultureInfo.InvariantCulture));
                }
                // types without category come last
                addCategory("", "categoryId IS NULL");
            }

            lvAttr.EndUpdate();
        }

        /// <summary>
        /// Refresh of the context menu: reads the attributes of the parent again.
        /// </summary>
        protected virtual void requery2()
        {
            if (_getParentId != null)
                requery(_getParentId());
        }

        /// <summary>
        /// Reads the attributes again each time the panel is shown after init (e.g. its tab is
        /// brought to the front), so that it shows those of the parent at that moment.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (_initialized && Visible)
                requery2();
        }

        /// <summary>
        /// Excel item of the context menu: writes the attribute values to an Excel file.
        /// </summary>
        protected virtual void createExcelList()
        {
            cExcel excel = new cExcel(excelId);
            excel.addBaseTable(_attrLevel.ToString(), _attrDs.tAttribute, true);
            excel.setDialogShow = true;
            excel.xlFileName = _attrLevel + ".xls";
            excel.export(this, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_initialized)
                    splitterDescription.saveSettings();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region private methods

        private void addCategory(string categoryName, string typeFilter)
        {
            DataRow[] types = _attrDs.tAttributeType.Select(typeFilter, _attrDs.tAttributeType.sequenceColumn.ColumnName + ", " + _attrDs.tAttributeType.nameColumn.ColumnName);
            ListViewGroup group = null;
            foreach (DataRow type in types)
            {
                DataRow[] values = _attrDs.tAttribute.Select("attrId = " + ((int)type[_attrDs.tAttributeType.idColumn]).ToString(CultureInfo.InvariantCulture));
                foreach (DataRow value in values)
                {
                    if (group == null)
                    {
                        group = new ListViewGroup(categoryName);
                        lvAttr.Groups.Add(group);
                    }
                    ListViewItem item = new ListViewItem(categoryName, group);
                    item.SubItems.Add(type[_attrDs.tAttributeType.nameColumn] as string);
                    item.SubItems.Add(valueText(type, value));
                    item.Tag = type;
                    lvAttr.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// The value of the row in the column of the type's data type (vString, vInt, vReal,
        /// vDateTime); "" when the query brought no such column or the value is NULL.
        /// </summary>
        private string valueText(DataRow type, DataRow value)
        {
            string colName;
            switch ((objType)(int)type[_attrDs.tAttributeType.dataTypeColumn])
            {
                case objType.AttrString: colName = "vString"; break;
                case objType.AttrInt: colName = "vInt"; break;
                case objType.AttrDateTime: colName = "vDateTime"; break;
                default: colName = "vReal"; break;
            }
            if (!value.Table.Columns.Contains(colName) || value.IsNull(colName))
                return "";
            return Convert.ToString(value[colName], CultureInfo.CurrentCulture);
        }

        private void attrDs_filled(object sender, EventArgs e)
        {
            preparePanelCategory();
        }

        private void lvAttr_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvAttr.SelectedItems.Count == 0)
            {
                txtDescription.Text = "";
                return;
            }
            // the type's description where its table has one, else its name and code
            DataRow type = (DataRow)lvAttr.SelectedItems[0].Tag;
            if (type.Table.Columns.Contains("description") && !type.IsNull("description"))
                txtDescription.Text = (string)type["description"];
            else
                txtDescription.Text = string.Format("{0} ({1})", type[_attrDs.tAttributeType.nameColumn], type[_attrDs.tAttributeType.codeColumn]);
        }

        private void mcAttr_Popup(object sender, EventArgs e)
        {
            mciExcel.Enabled = _attrDs != null;
            mciRefresh.Enabled = _attrDs != null;
            mciAdmin.Enabled = fAttrAdmin.allowAdmin();
        }

        private void mciExcel_Click(object sender, EventArgs e)
        {
            createExcelList();
        }

        private void mciRefresh_Click(object sender, EventArgs e)
        {
            requery2();
        }

        private void mciAdmin_Click(object sender, EventArgs e)
        {
            fAttrAdmin.start(FindForm(), _attrLevel, _prepareUsageQuery, usage: _usage);
        }

        #endregion

        #region designer

        private void InitializeComponent()
        {
            this.components = new Container();
            this.lvAttr = new ListView();
            this.colCategory = new ColumnHeader();
            this.colName = new ColumnHeader();
            this.colValue = new ColumnHeader();
            this.splitterDescription = new cDwSplitter();
            this.txtDescription = new TextBox();
            this.mcAttr = new ContextMenu();
            this.mciExcel = new MenuItem();
            this.mciRefresh = new MenuItem();
            this.mciAdmin = new MenuItem();
            this.SuspendLayout();
            // 
            // lvAttr
            // 
            this.lvAttr.Columns.AddRange(new ColumnHeader[] { this.colCategory, this.colName, this.colValue });
            this.lvAttr.ContextMenu = this.mcAttr;
            this.lvAttr.Dock = DockStyle.Fill;
            this.lvAttr.FullRowSelect = true;
            this.lvAttr.HideSelection = false;
            this.lvAttr.MultiSelect = false;
            this.lvAttr.Name = "lvAttr";
            this.lvAttr.TabIndex = 0;
            this.lvAttr.View = View.Details;
            this.lvAttr.SelectedIndexChanged += new EventHandler(this.lvAttr_SelectedIndexChanged);
            // 
            // colCategory
            // 
            this.colCategory.Text = "Kategorie";
            this.colCategory.Width = 120;
            // 
            // colName
            // 
            this.colName.Text = "Attribut";
            this.colName.Width = 180;
            // 
            // colValue
            // 
            this.colValue.Text = "Wert";
            this.colValue.Width = 120;
            // 
            // splitterDescription
            // 
            this.splitterDescription.Dock = DockStyle.Right;
            this.splitterDescription.Name = "splitterDescription";
            this.splitterDescription.TabStop = false;
            // 
            // txtDescription
            // 
            this.txtDescription.Dock = DockStyle.Right;
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.ScrollBars = ScrollBars.Vertical;
            this.txtDescription.Size = new System.Drawing.Size(150, 150);
            this.txtDescription.TabIndex = 1;
            // 
            // mcAttr
            // 
            this.mcAttr.MenuItems.AddRange(new MenuItem[] { this.mciExcel, this.mciRefresh, this.mciAdmin });
            this.mcAttr.Popup += new EventHandler(this.mcAttr_Popup);
            // 
            // mciExcel
            // 
            this.mciExcel.Index = 0;
            this.mciExcel.Text = "Liste in Excel";
            this.mciExcel.Click += new EventHandler(this.mciExcel_Click);
            // 
            // mciRefresh
            // 
            this.mciRefresh.Index = 1;
            this.mciRefresh.Text = "Aktualisieren";
            this.mciRefresh.Click += new EventHandler(this.mciRefresh_Click);
            // 
            // mciAdmin
            // 
            this.mciAdmin.Index = 2;
            this.mciAdmin.Text = "Attributverwaltung...";
            this.mciAdmin.Visible = false;
            this.mciAdmin.Click += new EventHandler(this.mciAdmin_Click);
            // 
            // cPanelAttr
            // 
            this.Controls.Add(this.lvAttr);
            this.Controls.Add(this.splitterDescription);
            this.Controls.Add(this.txtDescription);
            this.Name = "cPanelAttr";
            this.Size = new System.Drawing.Size(450, 300);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
