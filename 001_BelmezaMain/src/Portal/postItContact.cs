/*
 * A panel that shows one portal contact row and lets the user select it, open its address, locate
 * it on a map, list its usages, create a Word document for it or delete it. A press on the panel
 * or on any child hooked by commonConstructor sets a pressed flag. A left release then selects the
 * panel, raises ContactSelected and moves focus to the parent. The context menu gets its extra
 * items on first opening and is merged into the container menu when one is set. Ids come from the
 * contact row, with -1 standing for a missing person or row id.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Belmeza.Address.Searching;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Belmeza.Utility.Excel;

namespace Belmeza.Main.Portal
{
	public class postItContact : cDwPanel
	{
		protected ToolTip toolTip1;
		protected cDwContextMenuStrip mcPostIt;
		private IContainer components;
		private cDwToolStripMenuItem mciShowContact;

		/// <summary>
		/// Invoked with -1 after the row is deleted, with no null check, so it has to be set before
		/// the delete item is used.
		/// </summary>
		public postItContact.dlgRefreshList RefreshList;

		/// <summary>
		/// When set, the post-it menu is merged into it each time the menu opens.
		/// </summary>
		internal cDwContextMenuStrip mcContainer;

		protected bool _selected;

		protected SchemaPortalContact.tContactRow _contactRow;

		protected Color _backColor = SystemColors.Window;

		protected Color _headerBackColor = SystemColors.Window;

		/// <summary>
		/// Set by a press on the panel or a hooked child and cleared on release or leave, so a
		/// release without a matching press does not select.
		/// </summary>
		protected bool _mousePressed;

		/// <summary>
		/// While true, the delete item is disabled each time the menu opens.
		/// </summary>
		protected bool _freezeCommon;

		private cDwToolStripMenuItem _mciDelete;

		protected cDwToolStripMenuItem _mciMaps;

		private cDwToolStripMenuItem _mciUsage;

		protected cDwToolStripMenuItem _mciDocument;

		public delegate void dlgRefreshList(int id);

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(postItContact));
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			mcPostIt = new cDwContextMenuStrip(components);
			mciShowContact = new cDwToolStripMenuItem();
			mcPostIt.SuspendLayout();
			SuspendLayout();
			// 
			// mcPostIt
			// 
			mcPostIt.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { mciShowContact });
			mcPostIt.Name = "mcPostIt";
			resources.ApplyResources(mcPostIt, "mcPostIt");
			mcPostIt.Opening += new CancelEventHandler(mcPostIt_Popup);
			// 
			// mciShowContact
			// 
			mciShowContact.DefaultItem = true;
			resources.ApplyResources(mciShowContact, "mciShowContact");
			mciShowContact.Name = "mciShowContact";
			mciShowContact.Click += new System.EventHandler(mciShowPerson_Click);
			// 
			// postItContact
			// 
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			BackColor = System.Drawing.SystemColors.Window;
			ContextMenuStrip = mcPostIt;
			Name = "postItContact";
			resources.ApplyResources(this, "$this");
			mcPostIt.ResumeLayout(false);
			ResumeLayout(false);
		}
		#region event delegates
		public event EventHandler ContactSelected;
		#endregion
		public postItContact()
		{
			InitializeComponent();
		}
		public postItContact(SchemaPortalContact.tContactRow contactRow) : this()
		{
			_contactRow = contactRow;
		}
		/// <summary>
		/// Hooks double-click on the given text controls to open the contact, and mouse down/up on
		/// every child present now, so clicks on children select the panel like clicks on the panel
		/// itself; children added after this call are not hooked.
		/// </summary>
		protected void commonConstructor(params Control[] txtControls)
		{
			for (int iControl = 0; iControl < txtControls.Length; iControl++)
			{
				txtControls[iControl].DoubleClick += new EventHandler(postItContact_DoubleClick);
			}
			foreach (Control control in Controls)
			{
				control.MouseUp += new MouseEventHandler(mouseUpAnyControl);
				control.MouseDown += new MouseEventHandler(mouseDownAnyControl);
			}
		}

		/// <summary>
		/// Reports the contact as the main object only when the contact panel found by
		/// findDerivedControl is of the User type; without such a panel the nullable type is null
		/// and the comparison fails.
		/// </summary>
		public override bool objectHandledByControl(cDwForm.cObjectHandled objectHandled)
		{
			cPortalPanelContact portalPanelContact = findDerivedControl(typeof(cPortalPanelContact)) as cPortalPanelContact;
			cPortalContactDs.portalContactT? portalContactT = portalPanelContact?.panelContactType;
			if (portalContactT == cPortalContactDs.portalContactT.User)
			{
				objectHandled.main = contact;
				return true;
			}
			return false;
		}
		public Color backColor
		{
			get { return _backColor; }
			set
			{
				_backColor = value;
				BackColor = _backColor;
			}
		}
		public int personId
		{
			get { return _contactRow.IspersonIdNull() ? -1 : _contactRow.personId; }
		}
		public int companyId
		{
			// With no company id on the row, the company is looked up from the person's address
			// record, with -1 as the default; e.g. a row with person 42 and no company queries
			// compId where id = 42.
			get { return _contactRow.IscompanyIdNull() ? (int)dw.whDb.dLookupSQL("compId", "tAddrPerson", "id = " + personId.ToString(), -1) : _contactRow.companyId; }
		}
		public int portalContactId
		{
			// -1 whenever cDb.isCurrent rejects the row.
			get { return !cDb.isCurrent(_contactRow) ? -1 : _contactRow.id; }
		}
		public virtual Color headerBackColor
		{
			get { return _headerBackColor; }
			set
			{
				_headerBackColor = value;
				BackColor = _headerBackColor;
			}
		}
		internal bool freezeCommon
		{
			set { _freezeCommon = value; }
		}
		/// <summary>
		/// The person id takes precedence over the company id; a missing row, or one with neither
		/// id, gives sIdOt.Empty.
		/// </summary>
		internal sIdOt contact
		{
			get
			{
				if (_contactRow != null)
				{
					if (!_contactRow.IspersonIdNull())
					{
						return new sIdOt(_contactRow.personId, objectT.Person);
					}
					if (!_contactRow.IscompanyIdNull())
					{
						return new sIdOt(_contactRow.companyId, objectT.Company);
					}
				}
				return sIdOt.Empty;
			}
		}
		public bool selected
		{
			get { return _selected; }
			set
			{
				_selected = value;
				// Deselecting restores the header color, not backColor.
				BackColor = _selected ? Color.AntiqueWhite : _headerBackColor;
			}
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			mouseDownAnyControl(this, e);
		}
		private void mouseDownAnyControl(object sender, MouseEventArgs e)
		{
			_mousePressed = true;
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			mouseUpAnyControl(this, e);
			// Cleared only after the handler runs, so the handler still sees the press.
			_mousePressed = false;
		}
		/// <summary>
		/// Shared by the panel and every hooked child; ContactSelected fires only on the change
		/// from unselected to selected, so repeated clicks raise nothing, while the parent gets
		/// focus on each left click.
		/// </summary>
		private void mouseUpAnyControl(object sender, MouseEventArgs e)
		{
			// nur das Parentverhalten beim LeftClick übertragen - weil ein Rechtsklick sonst das Control selektiert
			if (e.Button != MouseButtons.Left || !_mousePressed)
				return;
			if (!_selected)
			{
				selected = true;
				ContactSelected?.Invoke(this, new EventArgs());
			}
			Parent.Focus();
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			// Leaving the panel drops a pending press.
			_mousePressed = false;
		}
		protected virtual void postItContact_DoubleClick(object sender, EventArgs e)
		{
			mciShowPerson_Click(sender, e);
		}
		protected virtual void mcPostIt_Popup(object sender, EventArgs e)
		{
			// The designer adds only the show item, so a count of 1 means the extra items are
			// still missing; they are built once, on first opening, and _mciDelete is first
			// assigned here, before the line below uses it.
			if (mcPostIt.Items.Count == 1)
			{
				_mciMaps = new cDwToolStripMenuItem(rscPortalPICaptions.postItContact_mciMaps, new EventHandler(mciMaps_Click));
				_mciUsage = new cDwToolStripMenuItem(rscPortalPICaptions.postItContact_mciUsage, new EventHandler(mciUsage_Click));
				_mciDocument = new cDwToolStripMenuItem(rscPortalPICaptions.postItContact_mciDocument, new EventHandler(mciDocument_Click));
				// mci in den Context Strip einbauen
				_mciDelete = new cDwToolStripMenuItem(rscPortalPICaptions.postItContact_mciDelete, new EventHandler(mciDelete_Click)) { ToolTipText = rscPortalPICaptions.postItContact_mciDeleteToolTip };
				mcPostIt.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { _mciMaps, _mciDocument, _mciUsage, new cDwToolStripSeparator(), _mciDelete });
			}
			if (mcContainer != null)
			{
				mcContainer.mergeMenu(mcPostIt);
			}
			// permanente default-Eigenschaften setzen
			_mciDelete.Enabled = !_freezeCommon;
		}
		private void mciDelete_Click(object sender, EventArgs e)
		{
			// Deletes by row id from the source table named by the row's data set, then asks the
			// owner to refresh with -1.
			string sql = $"DELETE FROM {((cPortalContactDs)_contactRow.Table.DataSet).sourceTableName} WHERE (id = {_contactRow.id})";
			dw.whDb.execute(sql);
			RefreshList(-1);
		}
		private void mciShowPerson_Click(object sender, EventArgs e)
		{
			try
			{
				// Errors while opening the address view are shown in a message instead of being
				// thrown.
				cSwitchPanel.ShowFWarehouse(this, objectT.Address, () => cSwitchPanel.ShowAddress?.Invoke(companyId, personId, null));
			}
			catch (Exception ex)
			{
				cDwMsg.error(rscMessages.postItContact_mciShowPerson_error, ex);
			}
		}
		private void mciMaps_Click(object sender, EventArgs e)
		{
			cDwMapsButton.locateByPerson(companyId, personId);
		}
		private void mciUsage_Click(object sender, EventArgs e)
		{
			// A personId of -1 means the row has no person, so the company's usage is listed
			// instead.
			if (personId == -1)
				fUsedCompany.startUsedCompany(this, new[] { companyId });
			else
				fUsedCompany.startUsedPerson(this, new[] { personId });
		}
		private void mciDocument_Click(object sender, EventArgs e)
		{
			// These flags record which context values were pushed, so finally pops only those and
			// the context stays balanced even if the export throws.
			bool targetProjectSet = false;
			bool targetAddressSet = false;
			try
			{
				var excel = new cExcel(2017, Belmeza.Utility.Excel.cExcel.targetT.WordTemplate)
				{
					setDialogShow = true,
					setProjectDep = true,
					xlFileName = "dokument.doc",
				};
				// The address id is pushed before the project id, and finally pops them in reverse
				// order.
				dw.context.pushAddressId(companyId, personId); targetAddressSet = true;
				var panelContact = (cPortalPanelContact)findControl(typeof(cPortalPanelContact));
				if (panelContact != null)
				{
					dw.context.pushProjectId(panelContact.projectId); targetProjectSet = true;
				}
				excel.export(FindForm(), null);
			}
			catch (Exception ex)
			{
				cDwMsg.error(rscPortalPIMessages.postItContact_mciDocumentClick1, ex);
			}
			finally
			{
				if (targetProjectSet)
				{
					dw.context.popProjectId();
				}
				if (targetAddressSet)
				{
					dw.context.popAddressId();
				}
			}
		}
		/// <summary>
		/// Shifts a colour component by 10: values below 10 go up, all others go down; e.g. 5 gives
		/// 15 and 200 gives 190.
		/// </summary>
		protected int dimmed(int colComp)
		{
			return colComp < 10 ? colComp + 10 : colComp - 10;
		}
	}
}
