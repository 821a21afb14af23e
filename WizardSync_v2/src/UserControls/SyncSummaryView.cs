namespace WizardSync_v2.UserControls
{
    public class SyncSummaryView : System.Windows.Forms.UserControl
    {
        #region MANUAL

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Timer tmr_Refresh;
        private CustomPanel pnl_Main;

        #endregion MANUAL

        #region EVENT HANDLERS

        private void SyncSummaryViewRow_Click(object sender, System.EventArgs e)
        {
            SyncSummaryViewRow obj_MyRow = (SyncSummaryViewRow)sender;

            if (!obj_MyRow.IsHeader && !obj_MyRow.IsSelected)
            {
                WizardSync_v2.Utilities.Globals.frm_Main.obj_WizardSummary.obj_CurrentPlan = obj_MyRow.Plan;
                WizardSync_v2.Utilities.Globals.frm_Main.obj_WizardSummary.LoadPlan(false);                
            }
        }

        private void AddRow(SyncHelper.SyncPlan obj_Plan, bool bln_Header)
        {
            SyncSummaryViewRow obj_NewRow = new SyncSummaryViewRow();
            obj_NewRow.Click += new System.EventHandler(this.SyncSummaryViewRow_Click);
            obj_NewRow.Plan = obj_Plan;
            obj_NewRow.IsHeader = bln_Header;
            obj_NewRow.Dock = System.Windows.Forms.DockStyle.Top;
            pnl_Main.Controls.Add(obj_NewRow);
            obj_NewRow.BringToFront();
        }

        public void RefreshSelection()
        {
            foreach (SyncSummaryViewRow obj_Row in pnl_Main.Controls)
            {
                if (WizardSync_v2.Utilities.Globals.frm_Main.obj_WizardSummary.obj_CurrentPlan != null )
                {
                    if (obj_Row.Plan.ID == WizardSync_v2.Utilities.Globals.frm_Main.obj_WizardSummary.obj_CurrentPlan.ID)
                    {
                        obj_Row.IsSelected = true;
                    }
                    else
                    {
                        obj_Row.IsSelected = false;
                    }
                }
                else
                {
                    obj_Row.IsSelected = false;
                }

              obj_Row.Invalidate();
            }
        }

        public void LoadView()
        {
            tmr_Refresh.Enabled = false;
            pnl_Main.Controls.Clear();
            foreach (SyncHelper.SyncPlan obj_Plan in SyncHelper.Utilities.Globals.obj_Project.Plans)
            {
                this.AddRow(obj_Plan, false);
            }
            tmr_Refresh.Enabled = true;
        }

        public SyncSummaryView()
        {
            InitializeComponent();
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);

           SyncSummaryViewRow obj_NewRow = new SyncSummaryViewRow();
           obj_NewRow.Plan = new SyncHelper.SyncPlan();
           obj_NewRow.IsHeader = true;
           obj_NewRow.Dock = System.Windows.Forms.DockStyle.Top;
           this.Controls.Add(obj_NewRow);
        }

        private void SyncSummaryView_Load(object sender, System.EventArgs e)
        {
            
        }

        private void tmr_Refresh_Tick(object sender, System.EventArgs e)
        {
            tmr_Refresh.Enabled = false;

            foreach (System.Windows.Forms.Control obj_Control in this.Controls)
            {
                obj_Control.Invalidate();
            }

            WizardSync_v2.Utilities.Logging.ProcessLog();

            System.GC.Collect();

            tmr_Refresh.Enabled = true;
        }

        private void pnl_Main_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }
     
        #endregion

        #region MANUAL

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        
        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmr_Refresh = new System.Windows.Forms.Timer(this.components);
            this.pnl_Main = new CustomPanel();
            this.SuspendLayout();
            // 
            // tmr_Refresh
            // 
            this.tmr_Refresh.Tick += new System.EventHandler(this.tmr_Refresh_Tick);
            // 
            // pnl_Main
            // 
            this.pnl_Main.AutoScroll = true;
            this.pnl_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Main.Location = new System.Drawing.Point(0, 0);
            this.pnl_Main.Name = "pnl_Main";
            this.pnl_Main.Size = new System.Drawing.Size(626, 114);
            this.pnl_Main.TabIndex = 0;
            this.pnl_Main.Paint += new System.Windows.Forms.PaintEventHandler(this.pnl_Main_Paint);
            // 
            // SyncSummaryView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnl_Main);
            this.Name = "SyncSummaryView";
            this.Size = new System.Drawing.Size(626, 114);
            this.Load += new System.EventHandler(this.SyncSummaryView_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
