using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SyncHelper;
using WizardSync_v2.UserControls;
using WizardSync_v2.Utilities;
using FileSystem = SyncHelper.Utilities.FileSystem;

namespace WizardSync_v2.Forms
{
	/// <summary>
	/// The main window: the plan cards on the left, the current plan (WizardSummary) in the middle,
	/// the plan list and log (WizardNavigator) below, and the menus. Built with true it starts
	/// hidden in the notification area unless ShowAtStartup is set.
	/// </summary>
	public class MainForm : Form, CloudCopyModel.IOnActionReceiver
	{
		public delegate void RunJobDelegate();

		private const string WindowTitle = "WizardSync";

		public bool ShowAtStartup = false;
		public bool isControlEnabled = false;
		private bool bln_StartHidden;

		public WizardSummary obj_WizardSummary;
		public WizardNavigator obj_Navigator;
		public SyncPlanBrowser obj_Browser;
		public ToolStripMenuItem syncDiagramToolStripMenuItem;
		public ToolStripMenuItem locationListToolStripMenuItem;
		private ToolStripMenuItem mnu_Run;
		private ToolStripMenuItem mnu_Preview;
		private ToolStripMenuItem mnu_Pause;
		private ToolStripMenuItem mnu_Plan;
		private NotifyIcon obj_Tray = new NotifyIcon();
		private Timer tmr_Schedule = new Timer();
		// The time each scheduled plan was next due at the last check, by plan ID.
		private Dictionary<string, DateTime> arr_NextRuns = new Dictionary<string, DateTime>();
		// The run the plan view ended last, by its processor: the view's completion step calls
		// ChangeIcon(false), then writes the plan's history line.
		private SyncProcessor obj_ViewEnded;

		public MainForm(bool bln_Hidden)
		{
			bln_StartHidden = bln_Hidden;
			Globals.frm_Main = this;
			SyncHelper.Utilities.Globals.frm_Main = this;

			SyncHelper.Objects.ProjectSerializer obj_Serializer = new SyncHelper.Objects.ProjectSerializer(
				SyncHelper.Utilities.Globals.ProjectLocation, SyncHelper.Utilities.Globals.obj_Project);
			obj_Serializer.Deserialize();
			SyncHelper.Utilities.Globals.obj_Project = obj_Serializer.Project;

			Text = WindowTitle;
			Size = new Size(1100, 760);
			StartPosition = FormStartPosition.CenterScreen;
			BackColor = Properties.Settings.Default.BackgroundColor;

			obj_WizardSummary = new WizardSummary();
			obj_WizardSummary.Dock = DockStyle.Fill;
			obj_Navigator = new WizardNavigator();
			obj_Navigator.Dock = DockStyle.Bottom;
			obj_Navigator.Height = 200;
			obj_Browser = new SyncPlanBrowser();
			obj_Browser.Dock = DockStyle.Left;
			obj_Browser.Width = 260;
			Splitter split_Navigator = new CustomSplitter();
			split_Navigator.Dock = DockStyle.Bottom;
			split_Navigator.Height = 6;

			Controls.Add(obj_WizardSummary);
			Controls.Add(split_Navigator);
			Controls.Add(obj_Navigator);
			Controls.Add(obj_Browser);
			Controls.Add(BuildMenu());

			obj_Tray.Icon = Icon;
			obj_Tray.Text = WindowTitle;
			obj_Tray.DoubleClick += delegate { ShowWindow(); };
			tmr_Schedule.Interval = 15000;
			tmr_Schedule.Tick += tmr_Schedule_Tick;
			tmr_Schedule.Enabled = true;

			// The plan view calls Invoke while it loads, so the handles must exist first, even
			// for a window that starts hidden.
			CreateHandle();
			IntPtr h = obj_WizardSummary.Handle;
			obj_WizardSummary.InitializePlanView();
		}

		private MenuStrip BuildMenu()
		{
			MenuStrip mnu_Main = new MenuStrip();
			ToolStripMenuItem mnu_File = new ToolStripMenuItem("&File");
			mnu_File.DropDownItems.Add("&New Plan...", null, delegate { NewPlan(); });
			mnu_File.DropDownItems.Add(new ToolStripSeparator());
			mnu_File.DropDownItems.Add("E&xit", null, delegate { Close(); });

			mnu_Plan = new ToolStripMenuItem("&Plan");
			mnu_Run = new ToolStripMenuItem("&Run Sync", null, delegate { RunPlan(); });
			mnu_Preview = new ToolStripMenuItem("&Preview", null, delegate { obj_WizardSummary.RunPreview(); });
			mnu_Plan.DropDownItems.Add(mnu_Run);
			mnu_Plan.DropDownItems.Add(mnu_Preview);
			mnu_Pause = new ToolStripMenuItem("P&ause", null, delegate { PauseRun(); });
			mnu_Plan.DropDownItems.Add(mnu_Pause);
			mnu_Plan.DropDownItems.Add("S&top", null, delegate { StopRun(); });
			mnu_Plan.DropDownItems.Add("&Edit Plan...", null, delegate { obj_WizardSummary.EditPlan(); });
			mnu_Plan.DropDownItems.Add("&Delete Plan", null, delegate { if (PlanPasswordVerified()) DeleteSelectedPlan(); });
			mnu_Plan.DropDownItems.Add("View &Status...", null, delegate { obj_WizardSummary.ViewStatus(); });

			ToolStripMenuItem mnu_View = new ToolStripMenuItem("&View");
			syncDiagramToolStripMenuItem = new ToolStripMenuItem("Sync &Diagram", null,
				delegate { obj_WizardSummary.ToggleDiagram(!syncDiagramToolStripMenuItem.Checked); });
			locationListToolStripMenuItem = new ToolStripMenuItem("&Location List", null,
				delegate { obj_WizardSummary.ToggleLocationList(!locationListToolStripMenuItem.Checked); });
			syncDiagramToolStripMenuItem.Checked = true;
			locationListToolStripMenuItem.Checked = true;
			mnu_View.DropDownItems.Add(syncDiagramToolStripMenuItem);
			mnu_View.DropDownItems.Add(locationListToolStripMenuItem);

			ToolStripMenuItem mnu_Help = new ToolStripMenuItem("&Help");
			mnu_Help.DropDownItems.Add("&Support...", null, delegate { ShowModal(new CreateTicketWithAttachmentForm()); });
			mnu_Help.DropDownItems.Add("&Register...", null, delegate { ShowModal(new RegistrationForm()); });
			mnu_Help.DropDownItems.Add("&About...", null, delegate { ShowModal(new SystemFingerPrintForm()); });

			mnu_Main.Items.AddRange(new ToolStripItem[] { mnu_File, mnu_Plan, mnu_View, mnu_Help });
			MainMenuStrip = mnu_Main;
			return mnu_Main;
		}

		private void ShowModal(Form frm)
		{
			frm.StartPosition = FormStartPosition.CenterScreen;
			frm.ShowDialog(this);
		}

		/// <summary>
		/// A hidden start shows only the notification icon until it is double-clicked.
		/// </summary>
		protected override void SetVisibleCore(bool value)
		{
			if (value && bln_StartHidden && !ShowAtStartup)
			{
				bln_StartHidden = false;
				obj_Tray.Visible = true;
				value = false;
				// Loaded unseen: Mono ticks the schedule's timer only once the main window has loaded.
				OnCreateControl();
			}
			base.SetVisibleCore(value);
		}

		private void ShowWindow()
		{
			Show();
			if (WindowState == FormWindowState.Minimized)
				WindowState = FormWindowState.Normal;
			Activate();
		}

		protected override void WndProc(ref Message m)
		{
			// Another copy was started: it exits and this one comes to the front.
			if (m.Msg == Program.WM_SHOWFIRSTINSTANCE)
			{
				ShowWindow();
			}
			base.WndProc(ref m);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			obj_Tray.Visible = false;
			base.OnFormClosed(e);
		}

		// A run's cloud folder calls show their boxes on this window's thread; the plan view shows
		// the run's progress, so their start and end need nothing here.
		public void OnActionStarted() { }
		public void OnActionCompleted() { }

		#region Plans

		private bool IsPlanSelected()
		{
			return obj_WizardSummary.obj_CurrentPlan != null &&
				SyncHelper.Utilities.Globals.obj_Project.Plans.Contains(obj_WizardSummary.obj_CurrentPlan);
		}

		private void NewPlan()
		{
			SyncPlan obj_Plan = new SyncPlan();
			WizardForm frm_Wizard = new WizardForm();
			frm_Wizard.obj_Job = obj_Plan;
			frm_Wizard.StartPosition = FormStartPosition.CenterScreen;
			if (frm_Wizard.ShowDialog(this) == DialogResult.OK)
			{
				SyncHelper.Utilities.Globals.obj_Project.Plans.Add(frm_Wizard.obj_Job);
				FileSystem.SaveProject();
				obj_WizardSummary.obj_CurrentPlan = frm_Wizard.obj_Job;
				obj_WizardSummary.LoadPlan(true);
			}
		}

		private void RunPlan()
		{
			SyncPlan obj_Plan = obj_WizardSummary.obj_CurrentPlan;
			obj_WizardSummary.RunSync();
			if (obj_Plan.InProgress)
			{
				if (!Globals.RunningCopyList.Contains(obj_Plan.ID))
					Globals.RunningCopyList.Add(obj_Plan.ID);
				ChangeIcon(true);
			}
		}

		/// <summary>
		/// Pause holds the current plan's copying (also one started later) until it is unchecked.
		/// </summary>
		private void PauseRun()
		{
			SyncPlan obj_Plan = obj_WizardSummary.obj_CurrentPlan;
			obj_Plan.InPauseState = !obj_Plan.InPauseState;
			mnu_Pause.Checked = obj_Plan.InPauseState;
		}

		/// <summary>
		/// Stops the current plan's run before its next file; the files copied stay.
		/// </summary>
		private void StopRun()
		{
			SyncPlan obj_Plan = obj_WizardSummary.obj_CurrentPlan;
			if (!obj_Plan.InProgress)
				return;
			obj_Plan.StopSync = true;
			obj_Plan.InPauseState = false;
			mnu_Pause.Checked = false;
		}

		/// <summary>
		/// Runs each plan whose scheduled time has come since the last check. The plan is loaded
		/// into the plan view first; one still scanning waits for a later tick.
		/// </summary>
		private void tmr_Schedule_Tick(object sender, EventArgs e)
		{
			foreach (SyncPlan obj_Plan in SyncHelper.Utilities.Globals.obj_Project.Plans.ToArray())
			{
				DateTime dt_Next;
				// A plan changed outside the wizard (its password) is marked IsNew: save it, and
				// as its snapshot, which a start loads in place of the saved plan.
				if (obj_Plan.IsNew && !obj_Plan.InProgress)
				{
					obj_Plan.IsNew = false;
					FileSystem.SaveProject();
					FileSystem.SaveSnapshot(obj_Plan);
				}
				if (obj_Plan.ID == null)
					continue;
				if (arr_NextRuns.TryGetValue(obj_Plan.ID, out dt_Next) && dt_Next <= DateTime.Now)
				{
					if (obj_WizardSummary.obj_CurrentPlan.InProgress)
						continue;
					if (obj_WizardSummary.obj_CurrentPlan != obj_Plan)
					{
						obj_WizardSummary.obj_CurrentPlan = obj_Plan;
						obj_WizardSummary.LoadPlan(false);
					}
					if (obj_Plan.InProgress)
						continue;
					SyncHelper.SyncLogging.Log("Scheduled run of plan '" + obj_Plan.Name + "'...", "INFO");
					RunPlan();
				}
				if (DateTime.TryParse(obj_Plan.GetNextRun(), out dt_Next))
					arr_NextRuns[obj_Plan.ID] = dt_Next;
				else
					arr_NextRuns.Remove(obj_Plan.ID);
			}
		}

		/// <summary>
		/// Ends a run started by WizardSummary.RunSync (on a pool thread). On the window's thread,
		/// where the plan view's timer cannot come in between, it has the run's history line
		/// written, saves the project, which leaves its plans without their scans, and reloads the
		/// plan view, which scans the plan again, so its folders show their state after the run.
		/// </summary>
		public static void SyncJobCallback(IAsyncResult ar)
		{
			RunJobDelegate del_Sync = (RunJobDelegate)ar.AsyncState;
			SyncPlan obj_Plan = (SyncPlan)del_Sync.Target;
			try
			{
				del_Sync.EndInvoke(ar);
			}
			catch (Exception ex)
			{
				obj_Plan.InProgress = false;
				SyncHelper.Utilities.Globals.ThrowError(ex, System.Reflection.MethodBase.GetCurrentMethod().Name, false);
			}

			MainForm frm = Globals.frm_Main;
			if (frm == null || frm.IsDisposed)
			{
				FileSystem.SaveProject();
				Globals.RunningCopyList.Remove(obj_Plan.ID);
				return;
			}
			frm.BeginInvoke(new MethodInvoker(delegate
			{
				// The run's line in the plan's history (pdf.dat), the files it copied and their size:
				// the plan view wrote it if it ended the run already, else it is written here.
				if (frm.obj_ViewEnded != obj_Plan.Processor)
					FileSystem.SaveSnapshot(obj_Plan);
				FileSystem.SaveProject();
				Globals.RunningCopyList.Remove(obj_Plan.ID);
				frm.obj_WizardSummary.UpdateLastRunLabel();
				frm.RefreshProject(true, true);
				if (obj_Plan.ShowUpgradeMessage)
				{
					obj_Plan.ShowUpgradeMessage = false;
					MessageBox.Show(frm, "The free edition copies a limited number of files per run. Upgrade to WizardSync Professional to copy them all.",
						"WizardSync Free Edition", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}));
		}

		/// <summary>
		/// Puts the current plan (which may be a new object after an edit) into the project in
		/// place of the plan with its ID, then refreshes the plan lists and, if asked, the plan
		/// view.
		/// </summary>
		public void RefreshProject(bool bln_RefreshLists, bool bln_ReloadPlan)
		{
			SyncPlan obj_Plan = obj_WizardSummary.obj_CurrentPlan;
			var arr_Plans = SyncHelper.Utilities.Globals.obj_Project.Plans;
			for (int i = 0; obj_Plan != null && i < arr_Plans.Count; i++)
			{
				if (arr_Plans[i].ID == obj_Plan.ID)
					arr_Plans[i] = obj_Plan;
			}
			if (bln_RefreshLists)
			{
				obj_Navigator.RefreshProject();
				obj_Browser.RefreshProject();
			}
			if (bln_ReloadPlan)
				obj_WizardSummary.LoadPlan(false);
		}

		public bool PlanPasswordVerified()
		{
			SyncPlan obj_Plan = obj_WizardSummary.obj_CurrentPlan;
			if (obj_Plan == null || String.IsNullOrEmpty(obj_Plan.PlanPassword))
				return true;

			PlanPassword frm = new PlanPassword();
			frm.StartPosition = FormStartPosition.CenterScreen;
			if (frm.ShowDialog(this) != DialogResult.OK)
				return false;
			if (frm.planPassword == obj_Plan.PlanPassword)
				return true;
			MessageBox.Show(this, "The password is not correct.", "Plan Password", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return false;
		}

		public void DeleteSelectedPlan()
		{
			SyncPlan obj_Plan = obj_WizardSummary.obj_CurrentPlan;
			if (!IsPlanSelected())
				return;
			if (obj_Plan.InProgress || Globals.RunningCopyList.Contains(obj_Plan.ID))
			{
				MessageBox.Show(this, "Current plan is currently running. Cannot delete until it is complete.", "Plan Running", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			if (MessageBox.Show(this, "Delete the plan '" + obj_Plan.Name + "'?", "Delete Plan", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;

			SyncHelper.Utilities.Globals.obj_Project.Plans.Remove(obj_Plan);
			FileSystem.SaveProject();
			obj_WizardSummary.InitializePlanView();
		}

		#endregion

		#region Controls

		/// <summary>
		/// The plan commands apply only when a plan of the project is loaded.
		/// </summary>
		public void UpdateControls(bool bln_Enabled)
		{
			bool bln_Plan = bln_Enabled && IsPlanSelected();
			foreach (ToolStripItem item in mnu_Plan.DropDownItems)
			{
				item.Enabled = bln_Plan;
			}
			mnu_Run.Enabled = bln_Plan && isControlEnabled;
			mnu_Preview.Enabled = bln_Plan && isControlEnabled;
			mnu_Pause.Checked = obj_WizardSummary.obj_CurrentPlan.InPauseState;
		}

		/// <summary>
		/// WizardSummary passes true when the plan can run (all locations connected, at least two).
		/// The cards take the flag for their Preview and Run Sync when they load, so they load
		/// again when it changes.
		/// </summary>
		public void EnableRunButtons(bool bln_Enable)
		{
			if (isControlEnabled != bln_Enable)
			{
				isControlEnabled = bln_Enable;
				obj_Browser.RefreshProject(true);
			}
			mnu_Run.Enabled = bln_Enable && IsPlanSelected();
			mnu_Preview.Enabled = bln_Enable && IsPlanSelected();
		}

		/// <summary>
		/// The notification icon's caption tells whether a plan is running.
		/// </summary>
		public void ChangeIcon(bool bln_Running)
		{
			obj_Tray.Text = bln_Running ? WindowTitle + " - running" : WindowTitle;
			if (!bln_Running)
				obj_ViewEnded = obj_WizardSummary.obj_CurrentPlan.Processor;
		}

		#endregion
	}
}
