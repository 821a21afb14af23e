using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;
using SyncHelper;
using WizardSync_v2.Properties;
using CloudCopyModel;

namespace WizardSync_v2.WizardControls
{
	public partial class WizardSelectFolders : UserControl
	{
		//	==========================================================================================
		//	Variables
		//	==========================================================================================

		#region Variables

		//	public variables
		public List<SyncLocation> arr_Items = new List<SyncLocation>();
		public Forms.WizardForm frm_Parent = default(Forms.WizardForm);

		#endregion

		//	==========================================================================================
		//	Constructor
		//	==========================================================================================

		#region Constructor

		public WizardSelectFolders()
		{
			InitializeComponent();
			// SupportsTransparentBackColor must be set, because the designer gives this control a
			// Transparent BackColor and WinForms rejects that colour without this style.
			// ResizeRedraw repaints the whole control on resize.
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		#endregion

		//	==========================================================================================
		//	Private functions for updating Locations
		//	==========================================================================================

		#region Private functions for updating Locations

		public string ValidateItems()
		{
			//	validate locations
			string str = "";
			int to = 0;
			int from = 0;
			// "Sync" counts as both a source and a destination. For example, To plus From gives
			// to=1 and from=1, which is valid, while two From locations give to=0. An empty list
			// also fails with the first message.
			foreach (SyncLocation obj_Location in arr_Items) {
				if (obj_Location.Direction == "To" || obj_Location.Direction == "Sync") {
					to += 1;
				}
				if (obj_Location.Direction == "From" || obj_Location.Direction == "Sync") {
					from += 1;
				}
			}

			if (to == 0) {
				str = "Cannot create a plan with all locations having a direction of \"From\".";
			} else if (from == 0) {
				str = "Cannot create a plan with all locations having a direction of \"To\".";
            }

			// An empty string means the plan is valid. Otherwise the text is a message for the
			// user.
			return str;
		}

		private bool SaveItems()
		{
			int rowidx = 0;
			//	Update location objects from grid
			foreach (DataGridViewRow row in dg_Locations.Rows) {
				// Rows and locations are paired by position, and grid rows beyond the end of the
				// list are ignored.
				if (arr_Items.Count > rowidx) {
					arr_Items[rowidx].RootFolder = row.Cells[1].Value.ToString();
					arr_Items[rowidx].Direction = row.Cells[2].Value.ToString();
				}
				rowidx += 1;
			}

			return true;
		}

		private void FillItems()
		{
			// One array is reused for every row, because Rows.Add copies the values into new
			// cells.
			string[] obj_Row = new string[3];
			int reachableCount = 0;

			//	add all the locations
			dg_Locations.Rows.Clear();
			foreach (SyncLocation obj_Loc in arr_Items) {
				obj_Row[0] = obj_Loc.Name;
				obj_Row[1] = obj_Loc.RootFolder;
				obj_Row[2] = obj_Loc.Direction;
				dg_Locations.Rows.Add(obj_Row);

				//	also, make sure they're reachable
				if (obj_Loc.FTPAccount != null) {
					if (!string.IsNullOrWhiteSpace(obj_Loc.RootFolder) && obj_Loc.FTPAccount.DirectoryExists(obj_Loc.RootFolder)) {
						reachableCount += 1;
					}
				} else if (!string.IsNullOrEmpty(obj_Loc.CloudAccount)) {
					// A cloud path is no local directory: a location with its account counts.
					reachableCount += 1;
				} else {
					if (!string.IsNullOrWhiteSpace(obj_Loc.RootFolder) && Directory.Exists(obj_Loc.RootFolder)) {
						reachableCount += 1;
					}
				}
			}
			// A cell being edited (EditOnEnter) stays so on the new rows: its box takes the new
			// value, or ending the edit writes the old box's text over the row's folder.
			dg_Locations.RefreshEdit();

			//	set basic view
			if (arr_Items.Count > 0) {
				// The text boxes are only overwritten when a location exists for them. With fewer
				// items, they keep their previous text.
				txt_Location1.Text = arr_Items[0].Name;
			}
			if (arr_Items.Count > 1) {
				txt_Location2.Text = arr_Items[1].Name;
			}

			// Rebuilding the rows drops the selection, so Delete stays off until a cell is clicked
			// again.
			btn_Delete.Enabled = false;

			if (frm_Parent != null) {
				// Next needs at least two reachable locations. Without a parent form, the button
				// is left as it is.
				if (reachableCount > 1) {
					frm_Parent.btn_Next.Enabled = true;
				} else {
					frm_Parent.btn_Next.Enabled = false;
				}
			}

			//	draw an on-screen diagram of the plan
			SyncPlan obj_Plan = new SyncPlan();
			obj_Plan.Locations = arr_Items;
			obj_Diagram.LoadPlan(obj_Plan);
		}

		#endregion

		//	==========================================================================================
		//	Events
		//	==========================================================================================

		#region Events

		#region Load Events

		private void WizardSelectFolders_Load(object sender, EventArgs e)
		{
			FillItems();
		}

		#endregion

		#region Add/Delete Events

		private void btn_Add_Click(object sender, EventArgs e)
		{
			// The picker fills the location it adds (FTP site, network credentials); the selected
			// row is left as it is.
			SyncLocation obj_Location = new SyncLocation();
			Forms.SelectFolderForm frm = new Forms.SelectFolderForm();
			frm.obj_Location = obj_Location;

			// A count above 2 means three locations already exist.
			if (arr_Items.Count > 2) {
				MessageBox.Show("Program is limited to 3 locations.", "Location Limit Reached", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			frm.StartPosition = FormStartPosition.CenterScreen;
			if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				//	Add the location
				obj_Location.RootFolder = frm.SelectedFolder;
				// New locations start as two-way.
				obj_Location.Direction = "Sync";
                obj_Location.Type = frm.SelectedFolderType;
				if (frm.SelectedFolderType == "eWindowsAzure" || frm.SelectedFolderType == "eAmazonS3") {
					obj_Location.CloudAccount = frm.GetCloudAccount();
				}
				if (frm.SelectedFolderType != "FTP") {
					obj_Location.FTPAccount = null;
				}
                arr_Items.Add(obj_Location);
				FillItems();
            }
		}

		private void btn_Delete_Click(object sender, EventArgs e)
		{
			if (dg_Locations.SelectedRows.Count > 0) {
				//	remove the desired item from the list
				foreach (SyncLocation obj_Location in arr_Items) {
					if (obj_Location.RootFolder == dg_Locations.SelectedRows[0].Cells[1].Value.ToString()) {
						arr_Items.Remove(obj_Location);
						break;
					}
				}
				FillItems();
			}
        }

		#endregion
		
		#region Button Click Events

		private void pnl_Direction_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

			if (arr_Items.Count > 1) {
				LinearGradientBrush obj_Brush = new LinearGradientBrush(new Rectangle(0, 0, pnl_Direction.Width, pnl_Direction.Height), Color.LightSteelBlue, Color.SlateGray, 90f);
				Pen pen = new Pen(obj_Brush, 12);

				// Location 1 is drawn at the left end, so a To or Sync direction puts an arrowhead
				// at its end. Sync on both sides gives a double-headed line.
				if (arr_Items[0].Direction == "To" || arr_Items[0].Direction == "Sync") {
					pen.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
				}
				if (arr_Items[1].Direction == "To" || arr_Items[1].Direction == "Sync") {
					pen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
				}

				// The line ends at Width - 1 so the end cap stays inside the panel.
				e.Graphics.DrawLine(pen, new Point(0, pnl_Direction.Height / 2), new Point(pnl_Direction.Width - 1, pnl_Direction.Height / 2));
			}
		}

		private void btn_Select1_Click(object sender, EventArgs e)
		{
			Forms.SelectFolderForm frm = new Forms.SelectFolderForm();
			// btn_Select2 is wired to this handler as well, and the button name decides which slot
			// is edited. Slot 1 gets arr_Items[0], and slot 2 gets arr_Items[1]; a slot with no
			// location (after Delete on the Advanced tab) gets a new one, as Add does.
			Button obj_Button = (Button)sender;
			if (obj_Button.Name == "btn_Select1") {
				frm.SelectedFolder = txt_Location1.Text;
				frm.obj_Location = arr_Items.Count > 0 ? arr_Items[0] : new SyncLocation();
			} else {
				frm.SelectedFolder = txt_Location2.Text;
				frm.obj_Location = arr_Items.Count > 1 ? arr_Items[1] : new SyncLocation();
			}

			frm.StartPosition = FormStartPosition.CenterScreen;
			if ((frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) && frm.SelectedFolder != "") {
				DirectoryInfo di = new DirectoryInfo(frm.SelectedFolder);

				if (obj_Button.Name == "btn_Select1") {
					// Compared case-insensitively, so the same folder cannot fill both slots.
					if (frm.SelectedFolder.ToLower() == txt_Location2.Text.ToLower()) {
						MessageBox.Show("Location already selected.");
					} else {
						txt_Location1.Text = frm.SelectedFolder;
						toolTip1.SetToolTip(txt_Location1, txt_Location1.Text);

						// With fewer than two locations, only the text box changes.
						if (arr_Items.Count > 1) {
							// FTP and cloud paths are kept exactly as entered. Only local paths
							// are expanded through DirectoryInfo.FullName.
							if (frm.SelectedFolderType == "FTP"
								|| frm.SelectedFolderType == "eWindowsAzure"
								|| frm.SelectedFolderType == "eAmazonS3")
							{
								arr_Items[0].RootFolder = frm.SelectedFolder;
								arr_Items[0].CloudAccount = frm.SelectedFolderType != "FTP" ? frm.GetCloudAccount() : "";
							} else {
								arr_Items[0].RootFolder = di.FullName;
								arr_Items[0].CloudAccount = "";
							}

							arr_Items[0].Type = frm.SelectedFolderType;

							if (frm.obj_Location != null) {
								arr_Items[0].FTPAccount = frm.SelectedFolderType == "FTP" ? frm.obj_Location.FTPAccount : null;
							}
							FillItems();
						}
					}
				} else {
					if (frm.SelectedFolder.ToLower() == txt_Location1.Text.ToLower()) {
						MessageBox.Show("Location already selected.");
					} else {
						txt_Location2.Text = frm.SelectedFolder;
						toolTip1.SetToolTip(txt_Location2, txt_Location2.Text);

						if (arr_Items.Count > 1) {
							if (frm.SelectedFolderType == "FTP"
								|| frm.SelectedFolderType == "eWindowsAzure"
								|| frm.SelectedFolderType == "eAmazonS3")
							{
								arr_Items[1].RootFolder = frm.SelectedFolder;
								arr_Items[1].CloudAccount = frm.SelectedFolderType != "FTP" ? frm.GetCloudAccount() : "";
							} else {
								arr_Items[1].RootFolder = di.FullName;
								arr_Items[1].CloudAccount = "";
							}

							arr_Items[1].Type = frm.SelectedFolderType;

							if (frm.obj_Location != null ) {
								arr_Items[1].FTPAccount = frm.SelectedFolderType == "FTP" ? frm.obj_Location.FTPAccount : null;
							}
							FillItems();
						}
					}
				}
			}

			// This runs even when the dialog was cancelled. It reuses the diagram's current plan
			// object.
			SyncPlan obj_Plan = obj_Diagram.obj_Plan;
			obj_Plan.Locations = arr_Items;
			obj_Diagram.LoadPlan(obj_Plan);
		}

		#endregion

		#region DataGrid View

		private void dg_Locations_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			btn_Delete.Enabled = true;
		}

		private void dg_Locations_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
		}

		private void dg_Locations_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
		}

		private void dg_Locations_CurrentCellChanged(object sender, System.EventArgs e)
		{
		}

		private void dg_Locations_EditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
		{
			ComboBox combo = new DataGridViewComboBoxEditingControl();
			if ((e.Control.GetType() == combo.GetType())) {
				combo = e.Control as ComboBox;

				if ((combo != null)) {
					//  First, remove any existing handler, just to ensure we don't end up attaching more than once, 
					//  and thereby calling our handler more than once for a single selection change.
					combo.SelectedIndexChanged -= new EventHandler(ComboBox_SelectedIndexChanged);
					//  Now, associate your handler:
					combo.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
				}
			}
		}

		private void ComboBox_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			//  This is the combo box control that sent the notification. 
			ComboBox cbo = (DataGridViewComboBoxEditingControl)sender;

			//  This is the selected item (as a string) in that combo box.
			arr_Items[dg_Locations.SelectedRows[0].Index].Direction = cbo.SelectedItem.ToString();
			SyncPlan obj_Plan = new SyncPlan();
			obj_Plan.Locations = arr_Items;
			obj_Diagram.LoadPlan(obj_Plan);
		}

		#endregion

		#region Edit Credentials
		private void EditCredentials(SyncLocation obj_Location)
		{
            Forms.CredentialsForm frm = new Forms.CredentialsForm();
			frm.StartPosition = FormStartPosition.CenterScreen;

			frm.chk_UseCredentials.Checked = obj_Location.UseNetworkCredentials;
			frm.txt_Username.Text = obj_Location.NetworkUsername;
			frm.txt_Password.Text = obj_Location.NetworkPassword;
			frm.txt_Domain.Text = obj_Location.NetworkDomain;

			// Edits are copied back only on OK. Cancel leaves the location unchanged.
			if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				obj_Location.UseNetworkCredentials = frm.chk_UseCredentials.Checked;
				obj_Location.NetworkUsername = frm.txt_Username.Text;
				obj_Location.NetworkPassword = frm.txt_Password.Text;
				obj_Location.NetworkDomain = frm.txt_Domain.Text;
			}
		}

		private void btn_EditCreds_Click(object sender, EventArgs e)
		{
			if (dg_Locations.SelectedRows.Count > 0) {
				foreach (SyncLocation obj_Location in arr_Items) {
					if (obj_Location.RootFolder == dg_Locations.SelectedRows[0].Cells[1].Value.ToString()) {
						EditCredentials(obj_Location);
						break;
					}
				}
			}
		}
		#endregion

		private void txt_Location1_Leave(object sender, EventArgs e)
		{
			// Only existing directories are accepted. Other text clears RootFolder without calling
			// FillItems, so the Next button keeps its previous state. With no location for the
			// slot (after Delete on the Advanced tab), only the text box changes, as with Select.
			if (arr_Items.Count < 1) {
				return;
			}
			if (Directory.Exists(txt_Location1.Text)) {
				arr_Items[0].RootFolder = txt_Location1.Text;

				// The drive type of the path decides the location Type.
				System.IO.DriveType obj_DriveType = GetDriveType(txt_Location1.Text);

				switch (obj_DriveType) {
					case System.IO.DriveType.Fixed:
						arr_Items[0].Type = "Local Drive";
						break;
					case System.IO.DriveType.CDRom:
						arr_Items[0].Type = "CD Rom";
						break;
					case System.IO.DriveType.Network:
						arr_Items[0].Type = "Network";
						break;
					case System.IO.DriveType.Removable:
						arr_Items[0].Type = "USB";
						break;
					default:
						arr_Items[0].Type = "Unknown";
						break;
				}

				FillItems();
			} else {
				arr_Items[0].RootFolder = string.Empty;
			}
		}

		private void txt_Location2_Leave(object sender, EventArgs e)
		{
			if (arr_Items.Count < 2) {
				return;
			}
			if (Directory.Exists(txt_Location2.Text)) {
				arr_Items[1].RootFolder = txt_Location2.Text;
				System.IO.DriveType obj_DriveType = GetDriveType(txt_Location2.Text);

				switch (obj_DriveType) {
					case System.IO.DriveType.Fixed:
						arr_Items[1].Type = "Local Drive";
						break;
					case System.IO.DriveType.CDRom:
						arr_Items[1].Type = "CD Rom";
						break;
					case System.IO.DriveType.Network:
						arr_Items[1].Type = "Network";
						break;
					case System.IO.DriveType.Removable:
						arr_Items[1].Type = "USB";
						break;
					default:
						arr_Items[1].Type = "Unknown";
						break;
				}

				FillItems();
			} else {
				arr_Items[1].RootFolder = string.Empty;
			}
		}

		/// <summary>
		/// DriveInfo uses the drive of the path. A network share (\\server\share) has no drive: it
		/// is a network location.
		/// </summary>
		private static System.IO.DriveType GetDriveType(string str_Path)
		{
			return str_Path.StartsWith(@"\\") ? System.IO.DriveType.Network : new System.IO.DriveInfo(str_Path).DriveType;
		}

		#endregion

		//	==========================================================================================
		//	Public functions
		//	==========================================================================================

		#region Public functions

		public SyncLocation GetCurrentLocation()
		{
			// Returns null when no row is selected or no location matches.
			if (dg_Locations.SelectedRows.Count > 0) {
				foreach (SyncLocation obj_Location in arr_Items) {
					if (obj_Location.RootFolder == dg_Locations.SelectedRows[0].Cells[1].Value.ToString()) {
						return obj_Location;
					}
				}
			}

			return null;
		}

        #endregion

	}
}
