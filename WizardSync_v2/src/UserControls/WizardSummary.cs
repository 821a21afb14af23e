/*
 * Shows the selected sync plan inside the main window: a header with title and last run and scan
 * labels, a folder tree, a summary strip with the plan diagram and location rows, and a status
 * bar. LoadPlan pushes obj_CurrentPlan into each of these views and starts a background FullScan
 * when the first location has no files yet. RunSync and RunPreview start their work off the UI
 * thread, and tmr_Refresh polls the plan's InProgress flag to switch between the folder tree and
 * the status view. bln_UpdateStatus is the shared flag that makes the completion work run only
 * once: reload the tree, save the snapshot and optionally offer to run. Background work must set
 * InProgress to true before it starts, or a tick can take the job as already finished.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using WizardSync_v2.Forms;
using WizardSync_v2.Utilities;
using FileSystem = SyncHelper.Utilities.FileSystem;


#endregion

namespace WizardSync_v2.UserControls
{
    /// <summary>
    /// Summarizes the current view that is loaded onto the Wizard.
    /// </summary>
    public partial class WizardSummary : UserControl
    {
        #region Class Variables

        /// <summary>
        /// The current plan that the user is viewing.
        /// </summary>
        public SyncHelper.SyncPlan obj_CurrentPlan;
        /// <summary>
        /// Added in the constructor as a second child of pnl_FolderBorder, next to folderView1. It
        /// stays hidden until a tick finds the plan in progress, and then it takes the tree's
        /// place.
        /// </summary>
        private SyncStatus obj_SyncStatus = new SyncStatus();
        /// <summary>
        /// If TRUE, the plan will ask to run on the next timer tick.
        /// </summary>
        public bool AskToRun;

        
        /// <summary>
        /// Set by LoadPlan, EditPlan, RunSync, RunPreview, Load and every in-progress tick. The
        /// first tick that finds the plan idle clears it and runs the completion work once.
        /// </summary>
        private bool bln_UpdateStatus = false;
        /// <summary>
        /// Filter name passed to FolderView.LoadFolderView; LoadPlan sets it to "All", "New" or
        /// "Updates" from the radio buttons.
        /// </summary>
        private string str_View = "All";

        #endregion

        #region Plan Methods

        /// <summary>
        /// Replaces the current plan with an empty placeholder whose name matches the title label's
        /// default text. It then loads it with NewPlan false, so AskToRun is not set.
        /// </summary>
        public void InitializePlanView()
        {
            obj_CurrentPlan = new SyncHelper.SyncPlan();
            obj_CurrentPlan.Name = "(No Sync Plan Selected)";
            lbl_Status.Text = "";
            LoadPlan(false);
        }

        public WizardSummary()
        {
            // The designer layout must exist first, because the lines below add to
            // pnl_FolderBorder and read obj_TotalProgress and labelTimeleft.
            InitializeComponent();

            obj_SyncStatus.Visible = false;
            pnl_FolderBorder.Controls.Add(obj_SyncStatus);
            obj_SyncStatus.Dock = DockStyle.Fill;
            // The status view drives the header's total progress bar and time-left label, which
            // sit in panelTotalProgres, shown only while the plan runs.
            obj_SyncStatus.totalprogbar = obj_TotalProgress;
            obj_SyncStatus.totaltimeleft = labelTimeleft;

            // With UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer, painting goes
            // through one off-screen buffer. ResizeRedraw repaints the whole control on every size
            // change.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.ResizeRedraw | ControlStyles.UserPaint |
                ControlStyles.SupportsTransparentBackColor, true);

        }

        /// <summary>
        /// Lays out the summary strip from the current visibility of its two panels. The splitter
        /// shows only when both panels are visible. A lone diagram is set to Fill, and a lone
        /// location list already fills. IsVisible true always shows the strip; false hides it only
        /// once both panels are hidden. Example: closing the diagram while the list is shown hides
        /// the splitter and keeps the strip.
        /// </summary>
        private void RefreshPanels(bool IsVisible)
        {

            if (this.pnl_Diagram.Visible && this.pnl_LocationSummary.Visible)
            {
                this.pnl_Diagram.Dock = System.Windows.Forms.DockStyle.Left;
                this.split_Summary.Visible = true;
            }
            else
            {
                this.split_Summary.Visible = false;
                if (this.pnl_Diagram.Visible && this.pnl_LocationSummary.Visible == false)
                    this.pnl_Diagram.Dock = System.Windows.Forms.DockStyle.Fill;
            }

            if (IsVisible)
            {
                this.pnl_Summary.Visible = true;
                customSplitter1.Visible = true;
            }
            else
            {
                if (this.pnl_Diagram.Visible == false && this.pnl_LocationSummary.Visible == false)
                {
                    this.pnl_Summary.Visible = false;
                    customSplitter1.Visible = false;
                }
            }
        }

        /// <summary>
        /// Keeps the main form's menu check mark in step with the panel, so Globals.frm_Main must
        /// already be set.
        /// </summary>
        public void ToggleDiagram(bool IsVisible)
        {
            Globals.frm_Main.syncDiagramToolStripMenuItem.Checked = IsVisible;
            this.pnl_Diagram.Visible = IsVisible;

            RefreshPanels(IsVisible);
        }

        public void ToggleLocationList(bool IsVisible)
        {
            Globals.frm_Main.locationListToolStripMenuItem.Checked = IsVisible;
            this.pnl_LocationSummary.Visible = IsVisible;
            RefreshPanels(IsVisible);
        }

        /// <summary>
        /// Modal chart of the current plan; the form is disposed once the dialog closes.
        /// </summary>
        public void ViewStatus()
        {
            ChartForm obj_Charting = new ChartForm(obj_CurrentPlan);
            obj_Charting.ShowDialog();
            obj_Charting.Dispose();
        }

        /// <summary>
        /// Refuses to edit while the plan's ID is in Globals.RunningCopyList. Any exception goes to
        /// Globals.ThrowError with this method's name.
        /// </summary>
        public void EditPlan()
        {
            try
            {
                if (Globals.RunningCopyList.Contains(obj_CurrentPlan.ID))
                {
                    MessageBox.Show("Current plan is currently running. Cannot edit until it is complete.", "Plan Running", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    WizardForm frm_Wizard = new WizardForm();
                    frm_Wizard.obj_Job = obj_CurrentPlan;
                    frm_Wizard.StartPosition = FormStartPosition.CenterScreen;

                    if (frm_Wizard.ShowDialog() == DialogResult.OK)
                    {
                        // The plan that comes back from the wizard takes LastRun and LastStatus
                        // from the plan shown before the swap below.
                        frm_Wizard.obj_Job.LastRun = obj_CurrentPlan.LastRun;
                        frm_Wizard.obj_Job.LastStatus = obj_CurrentPlan.LastStatus;
                        obj_CurrentPlan = frm_Wizard.obj_Job;
                    }
                    // Runs whether or not the dialog returned OK: the view reloads, the project
                    // views refresh and the project is saved.
                    LoadPlan(false);
                    Globals.frm_Main.RefreshProject(true,false);
                    FileSystem.SaveProject();

                    // Makes the next idle tick reload the tree and save the snapshot.
                    bln_UpdateStatus = true;
                }

            }
            catch (Exception ex)
            {
                Globals.ThrowError(ex, System.Reflection.MethodInfo.GetCurrentMethod().Name, true);
            }
        }

        /// <summary>
        /// Three steps in a fixed order: take the file snapshot, analyze, then compare sizes. The
        /// first one that returns false ends the check with false.
        /// </summary>
        public bool CheckSpace()
        {
            // check if there is enough space to perform the select sync action
            if (obj_CurrentPlan.GetFileSnapshot() == false)
                return false;

            if (obj_CurrentPlan.Analyze() == false)
                return false;

            if (obj_CurrentPlan.CheckSizeAvailable())
            {
                return true;
            }
            else
            {
                return false;
            }

        }


        /// <summary>
        /// Runs CheckSpace synchronously on the calling thread first. The job starts only when the
        /// plan is idle or its last run set bln_Error. ProcessAll runs asynchronously through the
        /// delegate's BeginInvoke, and MainForm.SyncJobCallback is the callback, with the delegate
        /// passed as state.
        /// </summary>
        public void RunSync()
        {
            if (!CheckSpace())
                return;

            if (obj_CurrentPlan != null)
            {
                if (obj_CurrentPlan.InProgress == false || obj_CurrentPlan.bln_Error == true)
                {
                    // These flags are set before BeginInvoke so the next tick already sees the
                    // plan in progress.
                    obj_CurrentPlan.InProgress = true;
                    obj_CurrentPlan.IsRunFunctionAnzyle = true;
                    obj_CurrentPlan.IsRunFunctionGetFileSnapshot = true;
                    MainForm.RunJobDelegate delSync = new MainForm.RunJobDelegate(obj_CurrentPlan.ProcessAll);
                    SyncHelper.SyncLogging.Log("Copy process started for plan '" + obj_CurrentPlan.Name + "' (" + obj_CurrentPlan.ID + ")...", "INFO");
                    
                    img_Loading.Visible = true;
                   
                    obj_CurrentPlan.FreeVersion = Security.IsFreeVersion();
                    // Blocks on a modal prompt before the job starts. A cancelled prompt leaves
                    // PlanAuthorisationPassword null, and the job still starts.
                    GetPlanPasswordFromUser(obj_CurrentPlan);
                    delSync.BeginInvoke(new AsyncCallback(MainForm.SyncJobCallback), delSync);
                    // Poll every 100 ms so the status view follows the job closely.
                    tmr_Refresh.Interval = 100;
                    tmr_Refresh.Enabled = true;
                    bln_UpdateStatus = true;
                }
            }
            return;
        }

        /// <summary>
        /// Unlike RunSync, this runs no space check and no password prompt, and it ignores
        /// bln_Error. It starts only when the plan is idle.
        /// </summary>
        public void RunPreview()
        {
            if (obj_CurrentPlan == null)
                return;


            if (obj_CurrentPlan.InProgress == false)
            {
                obj_CurrentPlan.InProgress = true;
                SyncHelper.SyncLogging.Log("Full preview started for plan '" + obj_CurrentPlan.Name + "'...", "INFO");
                
                img_Loading.Visible = true;
                
                Thread trd_FullScan = new Thread(obj_CurrentPlan.FullScan);
                trd_FullScan.Start();
                tmr_Refresh.Interval = 100;
                tmr_Refresh.Enabled = true;
                bln_UpdateStatus = true;
            }

        }

        #endregion

        #region Events

        /// <summary>
        /// Starts with the spinner hidden, and sets the flag so the first idle tick does a full
        /// refresh.
        /// </summary>
        private void WizardSummary_Load(object sender, EventArgs e)
        {

            img_Loading.Visible = false;
            bln_UpdateStatus = true;
        }

        /// <summary>
        /// NewPlan true sets AskToRun; false leaves any earlier AskToRun in place, so a pending
        /// prompt survives reloads. The tree is shown at once if the first location already has
        /// files. Otherwise a FullScan starts and the timer loads the tree when it ends.
        /// </summary>
        public void LoadPlan(bool NewPlan)
        {
            obj_SyncStatus.obj_Plan = obj_CurrentPlan;
            obj_SyncStatus.UpdateStatus();
            //NewPlan : if we have save a plan we took the yesNo question so wee dont want double the question while new plan is true.
            //Only If the user pointed at edit we want to ask again..
            if (NewPlan == true)
            {
                this.AskToRun = NewPlan;
            }

            //Resize Summary
            if (obj_CurrentPlan.Locations.Count == 2)
            {
                pnl_Summary.Height = 68;
            }
            else if (obj_CurrentPlan.Locations.Count == 3)
            {
                pnl_Summary.Height = 68 + 20;
            }

            Globals.frm_Main.obj_Navigator.RefreshProject();
            Globals.frm_Main.obj_Browser.RefreshProject();
            
            lbl_LastScan.Text = "Last Scan: " + obj_CurrentPlan.LastScan;
           
            //Load diagram
            obj_Diagram.LoadPlan(obj_CurrentPlan);

            // load list view locations

            pnl_LocationList.Controls.Clear();
            SyncLocationRow locRow;

            // Each row is docked Top and then brought to the front, so rows stack in list order
            // with the first location at the top. The tick casts every child of pnl_LocationList
            // to SyncLocationRow, so only rows may be added here.
            foreach (SyncHelper.SyncLocation obj_Location in obj_CurrentPlan.Locations)
            {
                locRow = new SyncLocationRow();
                locRow.SyncLocation = obj_Location;
                locRow.Dock = DockStyle.Top;
                pnl_LocationList.Controls.Add(locRow);

                locRow.BringToFront();
            }

            customPanel3.Visible = true;

            int i = 0;
            lbl_Title.Text = obj_CurrentPlan.Name;
            UpdateLastRunLabel();
            Globals.frm_Main.UpdateControls(true);

            SyncHelper.SyncLogging.Log("Loading plan '" + obj_CurrentPlan.Name + "'...", "INFO");

            // Loading an empty dictionary clears the previous plan's tree before the columns are
            // rebuilt.
            folderView1.Visible = false;
            folderView1.ClearDataColumns();
            folderView1.LoadFolderView(new SortedDictionary<string, SyncHelper.Objects.FolderItem>(), "", obj_CurrentPlan);

            foreach (SyncHelper.SyncLocation obj_Location in obj_CurrentPlan.Locations)
            {
                // One column per location with keys "Item0", "Item1" and so on; two locations give
                // Item0 and Item1.
                folderView1.AddColumn("Item" + i.ToString(), obj_Location.Name);
                i++;
            }

            // The completion reload in the timer tick uses the same filter, until it is changed.
            if (rb_Updates.Checked == true)
                str_View = "Updates";
            else if (rb_New.Checked == true)
                str_View = "New";
            else
                str_View = "All";
            

            // With no locations nothing below runs, and bln_UpdateStatus is left as it was.
            if (this.obj_CurrentPlan.Locations.Count > 0)
            {
                // Only the first location's file count decides whether scan data already exists.
                if (this.obj_CurrentPlan.Locations[0].Files.Count > 0)
                {
                    // The plan may already be running, for example when the filter changes during
                    // a sync. The timer then keeps the status view up.
                    if (obj_CurrentPlan.InProgress == true)
                    {
                        img_Loading.Visible = true;
                        tmr_Refresh.Interval = 100;
                        tmr_Refresh.Enabled = true;
                    }

                    lbl_Status.Text = obj_CurrentPlan.LastStatus;
                    folderView1.LoadFolderView(SyncHelper.Utilities.FolderHelper.ConvertToFolderList(obj_CurrentPlan), str_View, obj_CurrentPlan);
                    
                    folderView1.Visible = true;
                }
                else
                {
                    // No files yet: show the spinner and start a scan unless one is already
                    // running. The timer loads the tree with str_View once InProgress turns false.
                    img_Loading.Visible = true;
                    if (obj_CurrentPlan.InProgress == false)
                    {
                        // Set before the thread starts, as RunPreview does, so the timer cannot
                        // take the scan as finished before it began.
                        obj_CurrentPlan.InProgress = true;
                        Thread trd_FullScan = new Thread(obj_CurrentPlan.FullScan);
                        trd_FullScan.Start();
                    }

                    tmr_Refresh.Interval = 100;
                    tmr_Refresh.Enabled = true;
                }

                bln_UpdateStatus = true;
            }
        }

        /// <summary>
        /// Invoke runs the update on the control's UI thread and blocks the caller until it
        /// finishes, so the control's handle must already exist.
        /// </summary>
        public void UpdateLastRunLabel()
        {
            Invoke(new MethodInvoker(delegate 
            {
                if (obj_CurrentPlan != null)
                {
                    lbl_Subtitle.Text = String.Format("Last run: {0}",
                        String.IsNullOrWhiteSpace(obj_CurrentPlan.LastRun) ? "Never" : obj_CurrentPlan.LastRun);
                    lbl_Subtitle.Visible = true;
                }
            }));
        }

        /// <summary>
        /// Run buttons are enabled only with at least two location rows and no row whose folder
        /// type contains "Disconnected". Example: a single row disables them. Every row is
        /// invalidated so it repaints on each tick.
        /// </summary>
        private void tmr_Refresh_Tick(object sender, EventArgs e)
        {

            bool bln_EnableControls = true;


            if (this.pnl_LocationList.Controls.Count <= 1)
            {
                bln_EnableControls = false;
            }

            foreach (Control ctrl in pnl_LocationList.Controls)
            {
                SyncLocationRow row;
                row = (SyncLocationRow)ctrl;

                if (row.SyncLocation.GetFolderType().Contains("Disconnected"))
                {
                    bln_EnableControls = false;

                }

                row.Invalidate();
            }

            if (Globals.frm_Main != null)
            { 
                Globals.frm_Main.EnableRunButtons(bln_EnableControls);
            }
            
            if (obj_CurrentPlan != null)
            {
                lbl_Status.Text = obj_CurrentPlan.LastStatus;

                if (obj_CurrentPlan.InProgress == true)
                {
                    // While running, the status view replaces the tree, and the border padding
                    // drops to 0 so the status view fills the panel.
                    folderView1.Visible = false;
                    pnl_FolderBorder.Padding = new System.Windows.Forms.Padding(0);
                    obj_SyncStatus.Visible = true;
                    panelTotalProgres.Visible = true;
                    obj_SyncStatus.UpdateStatus();
                    // Kept true on every running tick so the completion branch fires after the job
                    // ends, even if nothing else set the flag.
                    bln_UpdateStatus = true;

                    // The spinner is hidden while the plan is paused.
                    if (obj_CurrentPlan.InPauseState == true)
                    {
                        img_Loading.Visible = false;
                    }
                    else
                    {
                        img_Loading.Visible = true;
                    }
                }

                else if (obj_CurrentPlan.InProgress == false)
                {
                    obj_SyncStatus.Visible = false;
                    pnl_FolderBorder.Padding = new System.Windows.Forms.Padding(10);
                    folderView1.Visible = true;
                    panelTotalProgres.Visible = false;

                    if (bln_UpdateStatus == true)
                    {
                        // Cleared first so the work below happens once per completion.
                        bln_UpdateStatus = false;
                        lbl_LastScan.Text = "Last Scan: " + obj_CurrentPlan.LastScan;
                        lbl_Status.Text = obj_CurrentPlan.LastStatus;
                        Globals.frm_Main.ChangeIcon(false);

                        if (obj_CurrentPlan.Locations.Count > 0)
                        {
                            if (this.obj_CurrentPlan.Locations[0].Files.Count > 0)
                            {
                                // Reloads with the filter captured by the last LoadPlan.
                                folderView1.LoadFolderView(SyncHelper.Utilities.FolderHelper.ConvertToFolderList(obj_CurrentPlan), str_View, obj_CurrentPlan);
                            }
                        }
                        
                        folderView1.Visible = true;

                        img_Loading.Visible = false;

                        //Save snapshot after completion
                        FileSystem.SaveSnapshot(obj_CurrentPlan);


                        // The run prompt is offered once, and not at all when the plan is out of
                        // space. IsNew is cleared whenever AskToRun is used up, whatever the
                        // answer. A Yes calls RunSync from the timer thread, which is the UI
                        // thread.
                        if (this.AskToRun == true)
                        {
                            this.AskToRun = false;

                            if (obj_CurrentPlan.IsOutOfSpace == false)
                            {
                                if (MessageBox.Show("Should the backup/sync plan run now?", "Run Plan Now?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    RunSync();
                                }
                            }

                            obj_CurrentPlan.IsNew = false;
                        }

                    }
                }

            }
            
        }
        private void wizardPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void pnl_FolderBorder_Paint(object sender, PaintEventArgs e)
        {
            // The Width - 1 and Height - 1 keep the right and bottom edges inside the panel's
            // pixels.
            Rectangle bounds = new Rectangle(0, 0, pnl_FolderBorder.Width - 1, pnl_FolderBorder.Height - 1);
            System.Drawing.Drawing2D.GraphicsPath path = WizardSync_v2.Utilities.Drawing.GetRoundedRectangle(bounds, 20);
            System.Drawing.Drawing2D.PathGradientBrush region = new System.Drawing.Drawing2D.PathGradientBrush(path);
            Color[] surroundColor = { Color.Transparent };
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            region.CenterColor = Color.White;
            region.SurroundColors = surroundColor;
            // Keeps the white centre over all but the outer 20 px, then fades to transparent.
            // Example: a 944 x 321 panel gives bounds of 943 x 320 and scales of 923/943, about
            // 0.979, and 300/320 = 0.9375.
            region.FocusScales = new PointF((float)(bounds.Width - 20) / (float)bounds.Width, (float)(bounds.Height - 20) / (float)bounds.Height);
            e.Graphics.FillRectangle(region, bounds);
            // The brush and path are created on every paint, so both are disposed here.
            region.Dispose();
            path.Dispose();
        }

        private void btn_CollapseAll_Click(object sender, EventArgs e)
        {
            folderView1.CollapseAll();
        }

        private void btn_ExpandAll_Click(object sender, EventArgs e)
        {
            // ExpandAll runs on the UI thread, so a wait cursor shows during it; afterwards the
            // cursor is set to Arrow, not restored to its earlier value.
            this.Cursor = Cursors.WaitCursor;
            folderView1.ExpandAll();
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Shared by all three filter buttons. CheckedChanged fires for both the button being
        /// cleared and the one being checked, so one click reloads the plan twice.
        /// </summary>
        private void rb_All_CheckedChanged(object sender, EventArgs e)
        {
            LoadPlan(false);
        }

        /// <summary>
        /// Closing goes through ToggleDiagram so the menu check mark and the strip layout follow.
        /// </summary>
        private void imageButton1_Click(object sender, EventArgs e)
        {
            ToggleDiagram(false);
        }

        /// <summary>
        /// Closing goes through ToggleLocationList so the menu check mark and the strip layout
        /// follow.
        /// </summary>
        private void imageButton2_Click(object sender, EventArgs e)
        {
            ToggleLocationList(false);
        }
        #endregion

        #region planPassword
        // This method retrieves the plan password from the user (if there is one)
        private void GetPlanPasswordFromUser(SyncHelper.SyncPlan plan)
        {
            // initialise the plan password which will be overwritten if a plan password is defined
            plan.PlanAuthorisationPassword = null;

            // if there is no plan password, then exit
            if (String.IsNullOrEmpty(plan.PlanPassword))
                return;

            // if there is a plan password, then see if the user knows it

            PlanPassword frmPlanPassword = new PlanPassword();
            frmPlanPassword.StartPosition = FormStartPosition.CenterScreen;
            // Any result other than OK leaves PlanAuthorisationPassword null.
            if (frmPlanPassword.ShowDialog() == DialogResult.OK)
            {
                // set the plan encryption password to be Authorisation password entered by the user
                plan.PlanAuthorisationPassword = frmPlanPassword.planPassword;
            }
        }
        #endregion

    }
}
