namespace WizardSync_v2.UserControls
{
    partial class SyncSummaryViewRow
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmr_Resize = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // tmr_Resize
            // 
            this.tmr_Resize.Tick += new System.EventHandler(this.tmr_Resize_Tick);
            // 
            // SyncSummaryViewRow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "SyncSummaryViewRow";
            this.Size = new System.Drawing.Size(715, 20);
            this.Load += new System.EventHandler(this.SyncSummaryViewRow_Load);
            this.MouseLeave += new System.EventHandler(this.SyncSummaryViewRow_MouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SyncSummaryViewRow_Paint);
            this.MouseEnter += new System.EventHandler(this.SyncSummaryViewRow_MouseEnter);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer tmr_Resize;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
