/*
 * Shows one portal project as a card with a title, a logo and five text lines, and builds its
 * context menu the first time the menu opens. When a ProjectSelected handler is added, the card's
 * mouse and drag handlers are also attached to each child control, so a left click anywhere
 * selects the card and a press moved 3 pixels starts a drag. Dropping one card on another asks the
 * enclosing cPortalPanelProject to resequence it; other drops go to cMailDrop under this project's
 * id. Menu actions write tPortalProject through dw.whDb and then call RefreshList(-1) so the owner
 * reloads. While the card has a parent it listens to cActiveProject.ap.ProjectActivated and
 * colours its title red for the active project.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Belmeza.Utility.Basics;
using Belmeza.Project;
using Belmeza.Cost;
using Belmeza.Cost.Times;
using Belmeza.Project.Searching;
using Belmeza.Utility.ControlLib;
using Belmeza.Utility;
using Belmeza.Database;
using Belmeza.Mail;


namespace Belmeza.Main.Portal
{
	public partial class postItProject : cDwPanel, IEquatable<postItProject>, IComparable<postItProject>
	{
		/// <summary>
		/// Backing delegate for ProjectSelected; mouseUpAnyControl raises it only when an
		/// unselected card becomes selected.
		/// </summary>
		private event EventHandler _projectSelected;
		/// <summary>
		/// Colour the card returns to when it is deselected; the selected property paints
		/// AntiqueWhite over it.
		/// </summary>
		private Color _backColor = SystemColors.Window;
		private bool _selected;
		/// <summary>
		/// Source of id, logo, isCommon, sequence and the customer, event and building ids; it
		/// stays null after the parameterless constructor.
		/// </summary>
		protected SchemaPortalProject.tProjectRow _projectRow;
		/// <summary>
		/// Set on mouse down and cleared on up, enter and leave; a left mouse-up selects the card
		/// only while this is still set.
		/// </summary>
		private bool _mousePressed;

		/// <summary>
		/// Records the button and point of a mouse down, then reports a drag once the same button
		/// has moved at least 3 pixels on either axis; e.g. down at (10,10) and move to (12,13)
		/// counts, because Y changed by 3.
		/// </summary>
		private class cDragStart : IDisposable
		{
			private Point p;
			readonly MouseButtons button;
			private Control _ctrlParent;

			public cDragStart(MouseEventArgs e)
			{
				this.p = e.Location;
				this.button = e.Button;
			}


			/// <summary>
			/// Child point goes to screen and then to parent client coordinates, so presses and
			/// moves on different labels are compared in one space.
			/// </summary>
			public cDragStart(Control ctrlChild, Control ctrlParent, MouseEventArgs e)
			{
				this.p = ctrlParent.PointToClient(ctrlChild.PointToScreen(e.Location));
				this.button = e.Button;
				_ctrlParent = ctrlParent;
			}

			public void Dispose()
			{
				_ctrlParent = null;
			}

			public bool dragged(MouseEventArgs e)
			{
				if (this.button == e.Button)
				{
					if (Math.Abs(p.X - e.X) >= 3 || Math.Abs(p.Y - e.Y) >= 3)
						return true;
				}
				return false;
			}

			/// <summary>
			/// Gives false once Dispose has cleared _ctrlParent and for instances made with the
			/// one-argument constructor.
			/// </summary>
			public bool dragged(Control ctrlChild, MouseEventArgs e)
			{
				if (_ctrlParent != null && this.button == e.Button)
				{
					Point pnt = _ctrlParent.PointToClient(ctrlChild.PointToScreen(e.Location));
					if (Math.Abs(p.X - pnt.X) >= 3 || Math.Abs(p.Y - pnt.Y) >= 3)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Owner callback to reload the list; every call in this class passes -1.
		/// </summary>
		public delegate void dlgRefreshList(int id);

		private bool _active;
		protected bool _minimized;
		/// <summary>
		/// The menu items below are created by mcPostIt_Popup; they are null until the menu first
		/// opens, and licence-dependent ones can stay null.
		/// </summary>
		protected IDwMenuItem _mciGoTo;
		private IDwMenuItem _mciShowProject;
		private IDwMenuItem _mciShowProjectCost;
		private IDwMenuItem _mciShowFolder;
		private IDwMenuItem _mciUsage;
		private IDwMenuItem _mciProjectTimeInput;
		private IDwMenuItem _mciExcel;
		private IDwMenuItem _mciPostIt;
		private cDragStart _dragStart;
		private IDwMenuItem _mciPublish;
		private IDwMenuItem _mciDelete;
		private IDwMenuItem _mciHideProject;
		/// <summary>
		/// Set by the owner; when it is null, mcPostIt_Popup disables Delete and Hide.
		/// </summary>
		public dlgRefreshList RefreshList;
		/// <summary>
		/// When set, each opening of mcPostIt merges it into this container menu.
		/// </summary>
		internal cDwContextMenuStrip mcContainer;

		public postItProject()
		{
			InitializeComponent();
			setHeadlineFont(txtTitle);
			// The activate item shows unless a setting ties it to a licence the user lacks.
			mciActivateProject.Visible = !dw.dwSetting.Bool(settingT.ACTIVE_PROJECT_NEEDS_LICENSE) ||
				dw.userRights().checkLic(licenseT.ACTIVE_PROJECT);
			initDrop();
		}

		public postItProject(SchemaPortalProject.tProjectRow projectRow) : this()
		{
			_projectRow = projectRow;
			// The title turns red here only when the activate item is visible.
			if (cActiveProject.ap.activeProjectId == projectId)
			{
				_active = true;
				if (mciActivateProject.isStateVisible)
					txtTitle.ForeColor = Color.Red;
			}
		}

		/// <summary>
		/// The ProjectActivated unsubscription runs whether or not disposing is true, so
		/// cActiveProject.ap stops referencing this card.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			cActiveProject.ap.ProjectActivated -= activeProject_ProjectActivated;
			if (_dragStart != null)
			{
				_dragStart.Dispose();
				_dragStart = null;
			}
			if (this.picLogo.Image != null)
			{
				this.picLogo.Image.Dispose();
				this.picLogo.Image = null;
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Keeps the control's font family and sets it to 9.5 pt bold; also used outside this
		/// class.
		/// </summary>
		internal static void setHeadlineFont(Control ctrl) => ctrl.Font =
			new Font(ctrl.Font.FontFamily, 9.5f, FontStyle.Bold);

		private string title { get { return this.txtTitle.Text; } }


		/// <summary>
		/// Children get the card's mouse and drag handlers only through this accessor, and only
		/// children present at that moment are wired; without a subscriber, clicks on the labels
		/// neither select nor drag.
		/// </summary>
		public event EventHandler ProjectSelected
		{
			add
			{
				_projectSelected += value;
				foreach (Control ctrl in Controls)
				{
					ctrl.MouseUp += mouseUpAnyControl;
					ctrl.MouseDown += mouseDownAnyControl;
					ctrl.MouseMove += mouseMoveAnyControl;
					ctrl.DragEnter += dragEnterAnyControl;
					ctrl.DragDrop += dragDropAnyControl;
                    // Lets drops on a label reach dragDropAnyControl instead of stopping at the
                    // child.
                    ctrl.AllowDrop = true;
                }
			}
			remove
			{
				_projectSelected -= value;
				foreach (Control ctrl in Controls)
				{
					ctrl.MouseUp -= mouseUpAnyControl;
					ctrl.MouseDown -= mouseDownAnyControl;
					ctrl.MouseMove -= mouseMoveAnyControl;
					ctrl.DragEnter -= dragEnterAnyControl;
					ctrl.DragDrop -= dragDropAnyControl;
                }
			}
		}


        /// <summary>
        /// Sets the unselected colour and applies it at once, even if the card is selected.
        /// </summary>
        public Color backColor
		{
			get { return _backColor; }
			set
			{
				_backColor = value;
				this.BackColor = _backColor;
			}
		}

		/// <summary>
		/// A failed row access, such as a null _projectRow, yields -1.
		/// </summary>
		public int projectId
		{
			get
			{
				try { return _projectRow.id; }
				catch { return -1; }
			}
		}

		public SchemaPortalProject.tProjectRow projectRow
        {
			get
            {
				try { return _projectRow; }
				catch { return null; }
            }
        }

		/// <summary>
		/// The card subscribes while it sits in a parent and unsubscribes when removed, so detached
		/// cards stop reacting to activations.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			if (designTime) return;

			if (Parent == null)
				cActiveProject.ap.ProjectActivated -= activeProject_ProjectActivated;
			else
				cActiveProject.ap.ProjectActivated += activeProject_ProjectActivated;
		}

		/// <summary>
		/// Hides or shows the five text lines and sets the height to end at the title or at txt5.
		/// </summary>
		public bool minimized
		{
			get { return _minimized; }
			set
			{
				_minimized = value;
				txt1.Visible = !this._minimized;
				txt2.Visible = !this._minimized;
				txt3.Visible = !this._minimized;
				txt4.Visible = !this._minimized;
				txt5.Visible = !this._minimized;
				this.Height = _minimized ? txtTitle.Bottom : txt5.Bottom;
			}
		}

		/// <summary>
		/// Needs a non-null _projectRow. With a logo, the width returned by optimizeWidth moves the
		/// logo left and narrows the title by that amount; e.g. 20 moves it 20 px and narrows it 20
		/// px. Without one, the logo hides and the title spans the card.
		/// </summary>
		protected void setLogo()
		{
			if (!_projectRow.IslogoNull())
			{
				this.picLogo.ExtendedImage = _projectRow.logo;

				// Optimize size
				int reduceTitleBy = this.picLogo.optimizeWidth(false);
				if (reduceTitleBy != 0)
				{
					this.picLogo.Left -= reduceTitleBy;
					txtTitle.Width -= reduceTitleBy;
				}
			}
			else
			{
				picLogo.Visible = false;
				txtTitle.Width = Width;
			}
		}

		private void initDrop()
		{
		}

		/// <summary>
		/// The selected state is painted with AntiqueWhite, the deselected state with _backColor.
		/// </summary>
		public bool selected
		{
			get { return _selected; }
			set
			{
				_selected = value;
				this.BackColor = _selected ? Color.AntiqueWhite : _backColor;
			}
		}

		/// <summary>
		/// The matching card turns red; a card that was active goes back to ControlText, and other
		/// cards stay untouched. Exceptions are swallowed.
		/// </summary>
		private void activeProject_ProjectActivated(object sender, projectEventArgs e)
		{
			try
			{
				if (e.projectId == this.projectId)
				{
					_active = true;
					this.txtTitle.ForeColor = Color.Red;
				}
				else if (_active)
				{
					_active = false;
					this.txtTitle.ForeColor = SystemColors.ControlText;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The card surface forwards its own mouse events to the handlers used for the children, so
		/// it behaves like a label.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			mouseDownAnyControl(this, e);
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			mouseUpAnyControl(this, e);
			_mousePressed = false;
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			mouseMoveAnyControl(this, e);
		}
		/// <summary>
		/// Leaving or entering the card drops a pending drag and press, so a press that leaves the
		/// card and comes back neither drags nor selects.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			_dragStart = null;
			_mousePressed = false;
			base.OnMouseLeave(e);
		}
		protected override void OnMouseEnter(EventArgs e)
		{
			_dragStart = null;
			_mousePressed = false;
			base.OnMouseEnter(e);
		}


		private void mouseDownAnyControl(object sender, MouseEventArgs e)
        {
			// The start point is stored in card coordinates from whichever child received the
			// press.
			_dragStart = new cDragStart(sender as Control, this, e);
			_mousePressed = true;
        }

		/// <summary>
		/// Only a left release after a press on this card selects it; an already selected card
		/// raises no second event. Parent.Focus runs on every accepted release and needs a parent.
		/// </summary>
		private void mouseUpAnyControl(object sender, MouseEventArgs e)
		{
			_dragStart = null;
			if (e.Button != MouseButtons.Left || !_mousePressed)
			{
				_mousePressed = false;
				return;
			}
			_mousePressed = false;

			if (!_selected)
			{
				selected = true;
				_projectSelected?.Invoke(this, new EventArgs());
			}
			Parent.Focus();
		}

		private void mouseMoveAnyControl(object sender, MouseEventArgs e)
		{
			if (_dragStart != null && _dragStart.dragged(sender as Control, e))
			{
				// Clearing the start first means one press starts at most one drag.
				_dragStart = null;
				OnItemDrag(new ItemDragEventArgs(e.Button, this));
			}
		}

		private void postItProject_DoubleClick(object sender, EventArgs e)
		{
			// Double-clicking any label opens the project only for holders of the
			// AUSWERTUNG_PROJEKTE licence.
			if (dw.userRights().checkLic(licenseT.AUSWERTUNG_PROJEKTE))
				mciShowProject_Click(sender, e);
		}


		/// <summary>
		/// The designer menu holds only mciActivateProject, so a count of 1 means the items were
		/// never built or were cleared; they are added once and reused, and later openings only
		/// refresh their state below.
		/// </summary>
		protected virtual void mcPostIt_Popup(object sender, EventArgs e)
		{
			if (mcPostIt.Items.Count == 1)
			{
				// Only Redim if Items were cleared !!
				IUserRights rights = dw.userRights();

				_mciGoTo = mcPostIt.addItem(rscPortalPICaptions.postItProject_mciGoTo,
					new EventHandler(this.mciShowProject_Click), null);
				_mciGoTo.DropDownOpening += mciGoTo_Popup;
				_mciGoTo.DefaultItem = true;
				if (rights.checkLic(licenseT.AUSWERTUNG_PROJEKTE))
				{
					_mciShowProject = _mciGoTo.addItem(rscPortalPICaptions.postItProject_mciShowProject,
						new EventHandler(this.mciShowProject_Click), null);
					_mciShowProject.DefaultItem = true;
				}
				_mciShowFolder = _mciGoTo.addItem(rscPortalPICaptions.postItProject_mciShowFolder,
					new EventHandler(this.mciShowFolder_Click), null);
				_mciShowFolder.DefaultItem = false;

				if (rights.checkLic(licenseT.AUSWERTUNG_PROJEKTE))
				{
					if (rights.checkLic(licenseT.PROJEKT_KALKULATION))
					{
						_mciShowProjectCost = _mciGoTo.addItem(rscPortalPICaptions.postItProject_mciShowProjectCost,
							new EventHandler(this.mciShowProjectCost_Click), null);
						_mciShowProjectCost.DefaultItem = false;
					}
				
					_mciExcel = mcPostIt.addItem(rscPortalPICaptions.postItProject_mciExcel,
						new EventHandler(this.mciExcel_Click), null);
					_mciUsage = mcPostIt.addItem(rscPortalPICaptions.postItProject_mciUsage,
						new EventHandler(this.mciUsage_Click), null);
					if (rights.checkLic(licenseT.PROJEKT_ZEITEINGABE))
					{
						_mciProjectTimeInput = mcPostIt.addItem(rscPortalPICaptions.postItProject_mciProjectTimeInput,
							new EventHandler(this.mciProjectTimeInput_Click), null);
					}
				}

				mcPostIt.addSeparator(null, false);
				// Caption item whose text becomes the card title each time the menu opens; it is
				// hidden while the card is minimized.
				_mciPostIt = mcPostIt.addItem("--", null, null);
				_mciHideProject = mcPostIt.addItem(rscPortalPICaptions.postItProject_mciHide,
					new EventHandler(this.mciHideProject_Click), null);
				_mciDelete = mcPostIt.addItem(rscPortalPICaptions.postItProject_mciDelete,
					new EventHandler(this.mciDelete_Click), null);

				if (rights.hasUserRight(5001, rightsT.insert))
					_mciPublish = mcPostIt.addItem(rscPortalPICaptions.postItProject_mciPublish,
						new EventHandler(this.mciPublish_Click), null);
			}
			if (mcContainer != null)
			{
				mcContainer.mergeMenu(mcPostIt);
			}

			// With the publish item present, Delete and Hide depend only on RefreshList; without
			// it they need a personal row too. E.g. no publish right plus a common project
			// disables both.
			bool mayPublish;
			if (_mciPublish != null)
			{
				_mciPublish.Checked = _projectRow.isCommon;
				mayPublish = true;
			}
			else
				mayPublish = !_projectRow.isCommon;
			if (mayPublish)
				mayPublish = RefreshList != null;

			// Activation is offered only when this project is not already active.
			mciActivateProject.Enabled = cActiveProject.ap.activeProjectId != projectId;

			_mciDelete.Enabled = mayPublish;
			if (_mciHideProject != null)
				_mciHideProject.Enabled = mayPublish;
			_mciPostIt.Text = title;

			if (this._minimized)
				_mciPostIt.Visible = false;
		}

		protected virtual void mciGoTo_Popup(object sender, EventArgs e)
		{
			if (_mciShowProjectCost != null)
			{
				bool mayEdit = projectId != -1 &&
					dw.userRights().allowEditNode(9003, projectId);
			}
		}


		private void mciHideProject_Click(object sender, EventArgs e)
		{
			try
			{
				// A common entry is addressed by a null userName, a personal one by the current
				// user; active false hides the entry through the stored procedure.
				OleDbParameter[] parms = new OleDbParameter[] {
					cDb.newParam("userName",
						OleDbType.VarWChar, 50, _projectRow.isCommon ? (object)DBNull.Value : dw.userName()),
					cDb.newParam("projectId", projectId.ToString()),
					cDb.newParam("active", OleDbType.Boolean, false) // negative!
					};
				dw.whDb.execute("sp_portalProjectActivate", parms, CommandType.StoredProcedure);
				RefreshList.Invoke(-1);
			}
			catch (Exception ex)
			{
				cDwMsg.error(rscPortalPIMessages.postItProject_mciHideProjectClick1, ex);
			}
		}

		/// <summary>
		/// Asks for confirmation, then deletes only this card's row: the shared one for common
		/// entries, else the current user's. The list refreshes even after an error.
		/// </summary>
		private void mciDelete_Click(object sender, EventArgs e)
		{
			try
			{
				if (cDwMsg.warning(rscPortalPIMessages.postItProject_mciDeleteClick2,
					MessageBoxButtons.OKCancel) == DialogResult.Cancel)
					return;

				StringBuilder sql = new StringBuilder(150);
				List<OleDbParameter> parms = new List<OleDbParameter>();
				// The clause is left open after userName and completed by one branch; the
				// parameters are added in the order of the ? marks.
				sql.Append("DELETE FROM tPortalProject WHERE (projectId = ?) AND (userName ");
				parms.Add(cDb.newParam("projectId", OleDbType.Integer, projectId));
				if (_projectRow.isCommon)
					sql.Append("is null)");
				else
				{
					sql.Append("= ?)");
					parms.Add(cDb.newParam("userName", OleDbType.VarWChar, 50, dw.userName()));
				}

				dw.whDb.execute(sql.ToString(), parms.ToArray(), CommandType.Text);
			}
			catch (Exception ex)
			{
				cDwMsg.error(rscPortalPIMessages.postItProject_mciDeleteClick1, ex);
			}
			RefreshList.Invoke(-1);
		}

		private void mciPublish_Click(object sender, EventArgs e)
		{
			try
			{
				// Checked is set from isCommon when the menu opens. When checked, the shared row
				// gets the current user as owner; otherwise the user's row gets NULL and becomes
				// shared.
				StringBuilder sql = new StringBuilder("UPDATE tPortalProject SET userName = ", 150);
				List<OleDbParameter> parms = new List<OleDbParameter>();
				if (_mciPublish.Checked)
				{
					sql.Append("? ");
					parms.Add(cDb.newParam("newUserName", OleDbType.VarWChar, 50, dw.userName()));
				}
				else
					sql.Append("NULL ");
				sql.Append("WHERE (projectId = ?) AND (userName ");
				parms.Add(cDb.newParam("projectId", OleDbType.Integer, projectId));
				if (_mciPublish.Checked)
					sql.Append("is NULL)");
				else
				{
					sql.Append("= ?)");
					parms.Add(cDb.newParam("userName", OleDbType.VarWChar, 50, dw.userName()));
				}

				dw.whDb.execute(sql.ToString(), parms.ToArray(), CommandType.Text);
			}
			catch (Exception ex)
			{
				cDwMsg.error(rscPortalPIMessages.postItProject_mciPublishClick1, ex);
			}
			RefreshList?.Invoke(-1);
		}

		/// <summary>
		/// The project is shown after switching to the STEUERZENTRALE panel, only if a ShowProject
		/// handler exists.
		/// </summary>
		private void mciShowProject_Click(object sender, EventArgs e)
		{
			cSwitchPanel.ShowFWarehouse(this, objectT.STEUERZENTRALE, () =>
				cSwitchPanel.ShowProject?.Invoke(projectId, null, null)
				);
		}

		private void mciShowProjectCost_Click(object sender, EventArgs e)
		{
			cCostConnect.iCost.startFProjectCost(this, projectId, Tristate.True);
		}

		private void mciShowFolder_Click(object sender, EventArgs e)
		{
			// The path is kept outside the try so the error message can show it.
			string path = "";
			try
			{
				path = dw.whDb.getProjectPath(projectId);
				// An empty path warns "not assigned", a missing or unreachable directory warns
				// with the path, and only an existing folder is opened.
				if (path.Length == 0)
					cDwMsg.warning(rscPortalPIMessages.portItProject_folderNotAssigned);
				else
				{
					if (!System.IO.Directory.Exists(path))
						cDwMsg.warning(rscPortalPIMessages.portItProject_folderNoAccess, path);
					else
						cExternalProgram.openFileOrUrl(path);
				}
			}
			catch (Exception ex)
			{
				cDwMsg.error(rscPortalPIMessages.portItProject_mciShowFolderClick1, ex, path);
			}
		}

		private void mciUsage_Click(object sender, EventArgs e)
		{
			fUsedProject.start(this, projectId.ToString());
		}

		private void mciProjectTimeInput_Click(object sender, EventArgs e)
		{
			fProjectTimeInput.start(this, projectId);
		}

		private void mciExcel_Click(object sender, EventArgs e)
		{
			cExcelProjectListPlugin.start(this, projectId.ToString());
		}

		private void mciActivateProject_Click(object sender, EventArgs e)
		{
			cActiveProject.ap.activate(projectId);
		}


		/// <summary>
		/// Each of these three handlers switches to STEUERZENTRALE and opens the linked record only
		/// when the matching cSwitchPanel handler is set and the row's id column is not null.
		/// </summary>
		protected void mciShowCustomer_Click(object sender, EventArgs e)
		{
			cSwitchPanel.ShowFWarehouse(this, objectT.STEUERZENTRALE, () =>
				{
					if ((cSwitchPanel.ShowAddress != null) &&
						!_projectRow.IscustIdNull())
						cSwitchPanel.ShowAddress(_projectRow.custId);
				});
		}

		protected void mciShowEvent_Click(object sender, EventArgs e)
		{
			cSwitchPanel.ShowFWarehouse(this, objectT.STEUERZENTRALE, () =>
			{
				if ((cSwitchPanel.ShowEvent != null) &&
					!_projectRow.IseventIdNull())
					cSwitchPanel.ShowEvent(_projectRow.eventId);
			});
		}

		protected void mciShowBuilding_Click(object sender, EventArgs e)
		{
			cSwitchPanel.ShowFWarehouse(this, objectT.STEUERZENTRALE, () =>
			{
				if ((cSwitchPanel.ShowBuilding != null) &&
					!_projectRow.IsbuildIdNull())
					cSwitchPanel.ShowBuilding(_projectRow.buildId);
			});
		}


		protected override void OnPaint(PaintEventArgs e)
		{
			// The labels are transparent, so this fill is the title band's background; a selected,
			// minimized card paints it AntiqueWhite instead.
			using (Brush brhBg = new SolidBrush(SystemColors.Control))
				e.Graphics.FillRectangle(brhBg, new Rectangle(txtTitle.Location, txtTitle.Size));

			if (_selected && !txt1.Visible)
			{
				using (Brush brhBg = new SolidBrush(Color.AntiqueWhite))
					e.Graphics.FillRectangle(brhBg, new Rectangle(txtTitle.Location, txtTitle.Size));
			}

			base.OnPaint(e);
			// Separators above txt2 to txt5 use the background shifted by 10 per component, with
			// blue lowered 10 more; e.g. white 255,255,255 gives 245,245,235.
			using (Brush brh = new SolidBrush(Color.FromArgb(dimmed(this.BackColor.R), dimmed(this.BackColor.G), dimmed(this.BackColor.B - 10))))
			using (Pen pen = new Pen(brh))
			{
				e.Graphics.DrawLine(pen, txt2.Left, txt2.Top, txt2.Right, txt2.Top);
				e.Graphics.DrawLine(pen, txt3.Left, txt3.Top, txt3.Right, txt3.Top);
				e.Graphics.DrawLine(pen, txt4.Left, txt4.Top, txt4.Right, txt4.Top);
				e.Graphics.DrawLine(pen, txt5.Left, txt5.Top, txt5.Right, txt5.Top);
			}
		}

		/// <summary>
		/// Components under 10 go up by 10, the others down by 10; e.g. 4 gives 14 and 200 gives
		/// 190.
		/// </summary>
		private int dimmed(int colComp)
		{
			if (colComp < 10)
				return colComp + 10;
			else
				return colComp - 10;
		}

		#region drag items
		/// <summary>
		/// With a subscriber, drags are handed to it; otherwise OnItemDrag starts its own drag.
		/// </summary>
		public event ItemDragEventHandler ItemDrag;

		protected virtual void OnItemDrag(ItemDragEventArgs e)
		{
			if (ItemDrag != null)
				ItemDrag(this, e);
			else
			{
				// The six label texts go out as plain text; the card itself is added only for
				// personal rows, so a common card can never be dropped to reorder.
				StringBuilder text = new StringBuilder();
				text.AppendLine(this.txtTitle.Text);
				text.AppendLine(this.txt1.Text);
				text.AppendLine(this.txt2.Text);
				text.AppendLine(this.txt3.Text);
				text.AppendLine(this.txt4.Text);
				text.AppendLine(this.txt5.Text);
				DataObject postData = new DataObject();
				postData.SetData(DataFormats.Text, text.ToString());
				if (!projectRow.isCommon)
					postData.SetData(typeof(postItProject), this);
				DoDragDrop(postData, DragDropEffects.Copy | DragDropEffects.Move);
			}
		}

		/// <summary>
		/// The card's own drag events use the same handlers as its children.
		/// </summary>
		protected override void OnDragEnter(DragEventArgs drgevent)
		{
			dragEnterAnyControl(this, drgevent);
		}
		protected override void OnDragDrop(DragEventArgs drgevent) 
		{
			dragDropAnyControl(this, drgevent);
		}


		private void dragOverAnyControl(object sender, DragEventArgs drgevent)
		{
			postItProject itemSource = this.getDraggedPostIt(drgevent);
			if (itemSource != null)
				drgevent.Effect = DragDropEffects.Move;
			else
				base.OnDragEnter(drgevent);
		}

		private void dragEnterAnyControl(object sender, DragEventArgs drgevent)
		{
			// Another card offering Move is accepted as a move; anything else goes to cMailDrop,
			// and the base handler runs only when that gives None.
			postItProject itemSource = this.getDraggedPostIt(drgevent);
			if (itemSource != null)
				drgevent.Effect = DragDropEffects.Move;
			else
			{
				drgevent.Effect = cMailDrop.examineDataObject(drgevent.AllowedEffect, drgevent.Data);
				if (drgevent.Effect == DragDropEffects.None)
					base.OnDragEnter(drgevent);
			}				
		}

		private void dragDropAnyControl(object sender, DragEventArgs drgevent)
		{
			postItProject itemSource = this.getDraggedPostIt(drgevent);
			if (itemSource != null)
			{
				// Takes this target's sequence, or 0 for a common row or a null sequence, and asks
				// the portal to move the dragged project there; nothing happens without a
				// cPortalPanelProject.
				cPortalPanelProject portal = findControl(typeof(cPortalPanelProject)) as cPortalPanelProject;
				if (portal != null)
				{
					int seq = _projectRow.isCommon ? 0 : (_projectRow.IssequenceNull() ? 0 : _projectRow.sequence);
					portal.resequence(itemSource.projectId, seq);
					drgevent.Effect = DragDropEffects.Move;
				}
			}
			else
			{
				// Non-card drops are handed to cMailDrop and attached to this project's id.
				drgevent.Effect = cMailDrop.addFromDataObject(this, drgevent.Effect, drgevent.Data,
					new sIdOt(projectId), null, out _);
				if (drgevent.Effect == DragDropEffects.None)
					base.OnDragDrop(drgevent);
			}
		}

		/// <summary>
		/// Gives the dragged card only when one is present, Move is allowed and it is not this
		/// card.
		/// </summary>
		private postItProject getDraggedPostIt(DragEventArgs drgevent)
		{
			if (drgevent.Data.GetDataPresent(typeof(postItProject)) &&
				drgevent.AllowedEffect.HasFlag(DragDropEffects.Move))
			{
				postItProject itemSource = drgevent.Data.GetData(typeof(postItProject)) as postItProject;
				if (itemSource != null && !itemSource.Equals(this))
					return itemSource;
			}
			return null;
        }
        #endregion

        #region IComparable, IEquatable
        /// <summary>
        /// Since the shown code overloads no == operator, this compares references, so two cards
        /// for the same project differ.
        /// </summary>
        public bool Equals(postItProject other)
		{
            return this == other;
        }
		/// <summary>
		/// Common cards sort before personal ones, e.g. common versus personal gives -1; cards of
		/// the same kind sort by title through String.Compare.
		/// </summary>
		public int CompareTo(postItProject other)
		{
			bool thisCommon = projectRow.isCommon, otherCommon = other.projectRow.isCommon;
			if (thisCommon == otherCommon)
				return String.Compare(this.title, other.title);
			else
			{
				if (!thisCommon)
					return 1;
				return -1;
			}
		}
		#endregion
	}
}
