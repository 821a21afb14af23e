namespace WizardSync_v2.UserControls
{
    partial class WizardNavigator
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
           
            this.pnl_Main = new WizardSync_v2.UserControls.CustomPanel();
            this.customPanel1 = new WizardSync_v2.UserControls.CustomPanel();
            this.syncTab2 = new WizardSync_v2.UserControls.SyncTab();
            this.customPanel2 = new WizardSync_v2.UserControls.CustomPanel();
            this.syncTab1 = new WizardSync_v2.UserControls.SyncTab();
            this.customPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_Main
            // 
            this.pnl_Main.BackColor = System.Drawing.Color.Black;
            this.pnl_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Main.Location = new System.Drawing.Point(5, 31);
            this.pnl_Main.Name = "pnl_Main";
            this.pnl_Main.Padding = new System.Windows.Forms.Padding(5);
            this.pnl_Main.Size = new System.Drawing.Size(693, 278);
            this.pnl_Main.TabIndex = 1;
            // 
            // customPanel1
            // 
            this.customPanel1.Controls.Add(this.syncTab2);
            this.customPanel1.Controls.Add(this.customPanel2);
            this.customPanel1.Controls.Add(this.syncTab1);
            this.customPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.customPanel1.Location = new System.Drawing.Point(5, 5);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Size = new System.Drawing.Size(693, 26);
            this.customPanel1.TabIndex = 0;
            // 
            // syncTab2
            // 
            this.syncTab2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.syncTab2.Dock = System.Windows.Forms.DockStyle.Left;
            this.syncTab2.ForeColor = System.Drawing.Color.White;
            this.syncTab2.Location = new System.Drawing.Point(100, 0);
            this.syncTab2.Name = "syncTab2";
            this.syncTab2.Size = new System.Drawing.Size(95, 26);
            this.syncTab2.TabIndex = 1;
            this.syncTab2.TabSelected = false;
            this.syncTab2.TabText = "View Log";
            this.syncTab2.Click += new System.EventHandler(this.syncTab2_Click);
            // 
            // customPanel2
            // 
            this.customPanel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.customPanel2.Location = new System.Drawing.Point(95, 0);
            this.customPanel2.Name = "customPanel2";
            this.customPanel2.Size = new System.Drawing.Size(5, 26);
            this.customPanel2.TabIndex = 2;
            // 
            // syncTab1
            // 
            this.syncTab1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.syncTab1.Dock = System.Windows.Forms.DockStyle.Left;
            this.syncTab1.ForeColor = System.Drawing.Color.White;
            this.syncTab1.Location = new System.Drawing.Point(0, 0);
            this.syncTab1.Name = "syncTab1";
            this.syncTab1.Size = new System.Drawing.Size(95, 26);
            this.syncTab1.TabIndex = 0;
            this.syncTab1.TabSelected = false;
            this.syncTab1.TabText = "Sync Plans";
            this.syncTab1.Click += new System.EventHandler(this.syncTab1_Click);
            // 
            // WizardNavigator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnl_Main);
            this.Controls.Add(this.customPanel1);
            this.Name = "WizardNavigator";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(703, 314);
            this.Load += new System.EventHandler(this.WizardNavigator_Load);
            this.customPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CustomPanel customPanel1;
        private CustomPanel pnl_Main;
        private SyncTab syncTab2;
        private CustomPanel customPanel2;
        private SyncTab syncTab1;

    }
}
