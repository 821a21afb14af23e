namespace WizardSync_v2.UserControls
{
    partial class SyncStatus
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnl_Copy = new CustomPanel();
            this.customPanel1 = new WizardPanel();
            this.obj_CurrentFileProgress = new CustomProgressBar();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.obj_CurrentFolderProgress = new CustomProgressBar();
            this.labelUpdated = new System.Windows.Forms.Label();
            this.lbl_CurrentFolder = new System.Windows.Forms.Label();
            this.labelNew = new System.Windows.Forms.Label();
            this.labelToValue = new System.Windows.Forms.Label();
            this.lbl_sizeCopied = new System.Windows.Forms.Label();
            this.labelSpeedValue = new System.Windows.Forms.Label();
            this.labelSpeed = new System.Windows.Forms.Label();
            this.labelDataCopiedValue = new System.Windows.Forms.Label();
            this.lbl_Time = new System.Windows.Forms.Label();
            this.obj_TotalProgress = new CustomProgressBar();
            this.lbl_Current = new System.Windows.Forms.Label();
            this.lbl_TotalFolder = new System.Windows.Forms.Label();
            this.pnl_Scan = new CustomPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnl_Copy.SuspendLayout();
            this.customPanel1.SuspendLayout();
            this.pnl_Scan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnl_Copy
            // 
            this.pnl_Copy.Controls.Add(this.customPanel1);
            this.pnl_Copy.Controls.Add(this.lbl_Time);
            this.pnl_Copy.Controls.Add(this.obj_TotalProgress);
            this.pnl_Copy.Controls.Add(this.lbl_Current);
            this.pnl_Copy.Controls.Add(this.lbl_TotalFolder);
            this.pnl_Copy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Copy.Location = new System.Drawing.Point(0, 202);
            this.pnl_Copy.Name = "pnl_Copy";
            this.pnl_Copy.Size = new System.Drawing.Size(658, 239);
            this.pnl_Copy.TabIndex = 1;
            // 
            // customPanel1
            // 
            this.customPanel1.BackColor = System.Drawing.Color.Transparent;
            this.customPanel1.bBlack = true;
            this.customPanel1.bMono = true;
            this.customPanel1.Controls.Add(this.obj_CurrentFileProgress);
            this.customPanel1.Controls.Add(this.label6);
            this.customPanel1.Controls.Add(this.label5);
            this.customPanel1.Controls.Add(this.obj_CurrentFolderProgress);
            this.customPanel1.Controls.Add(this.labelUpdated);
            this.customPanel1.Controls.Add(this.lbl_CurrentFolder);
            this.customPanel1.Controls.Add(this.labelNew);
            this.customPanel1.Controls.Add(this.labelToValue);
            this.customPanel1.Controls.Add(this.lbl_sizeCopied);
            this.customPanel1.Controls.Add(this.labelSpeedValue);
            this.customPanel1.Controls.Add(this.labelSpeed);
            this.customPanel1.Controls.Add(this.labelDataCopiedValue);
            this.customPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customPanel1.InverseColors = false;
            this.customPanel1.Location = new System.Drawing.Point(0, 0);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.customPanel1.Size = new System.Drawing.Size(658, 239);
            this.customPanel1.TabIndex = 2;
            this.customPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.customPanel1_Paint);
            // 
            // obj_CurrentFileProgress
            // 
            this.obj_CurrentFileProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.obj_CurrentFileProgress.BackColor = System.Drawing.Color.Transparent;
            this.obj_CurrentFileProgress.backgr = System.Drawing.Color.FromArgb(150, 255, 255, 255);
            this.obj_CurrentFileProgress.Location = new System.Drawing.Point(350, 104);
            this.obj_CurrentFileProgress.Name = "obj_CurrentFileProgress";
            this.obj_CurrentFileProgress.Size = new System.Drawing.Size(183, 17);
            this.obj_CurrentFileProgress.TabIndex = 19;
            this.obj_CurrentFileProgress.Value = 0D;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(565, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(75, 17);
            this.label6.TabIndex = 15;
            this.label6.Text = "UPDATED";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(471, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 17);
            this.label5.TabIndex = 14;
            this.label5.Text = "NEW";
            // 
            // obj_CurrentFolderProgress
            // 
            this.obj_CurrentFolderProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.obj_CurrentFolderProgress.BackColor = System.Drawing.Color.Transparent;
            this.obj_CurrentFolderProgress.backgr = System.Drawing.Color.FromArgb(150, 255, 255, 255);
            this.obj_CurrentFolderProgress.Location = new System.Drawing.Point(13, 114);
            this.obj_CurrentFolderProgress.Name = "obj_CurrentFolderProgress";
            this.obj_CurrentFolderProgress.Size = new System.Drawing.Size(298, 30);
            this.obj_CurrentFolderProgress.TabIndex = 2;
            this.obj_CurrentFolderProgress.Value = 0D;
            this.obj_CurrentFolderProgress.Load += new System.EventHandler(this.obj_CurrentFolderProgress_Load);
            // 
            // labelUpdated
            // 
            this.labelUpdated.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUpdated.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUpdated.ForeColor = System.Drawing.Color.LightSkyBlue;
            this.labelUpdated.Location = new System.Drawing.Point(564, 41);
            this.labelUpdated.Name = "labelUpdated";
            this.labelUpdated.Size = new System.Drawing.Size(71, 22);
            this.labelUpdated.TabIndex = 13;
            this.labelUpdated.Text = "0";
            // 
            // lbl_CurrentFolder
            // 
            this.lbl_CurrentFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_CurrentFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_CurrentFolder.ForeColor = System.Drawing.Color.Orange;
            this.lbl_CurrentFolder.Location = new System.Drawing.Point(13, 83);
            this.lbl_CurrentFolder.Name = "lbl_CurrentFolder";
            this.lbl_CurrentFolder.Padding = new System.Windows.Forms.Padding(3);
            this.lbl_CurrentFolder.Size = new System.Drawing.Size(298, 28);
            this.lbl_CurrentFolder.TabIndex = 3;
            this.lbl_CurrentFolder.Text = "Current Location:";
            this.lbl_CurrentFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelNew
            // 
            this.labelNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNew.ForeColor = System.Drawing.Color.LightSkyBlue;
            this.labelNew.Location = new System.Drawing.Point(471, 41);
            this.labelNew.Name = "labelNew";
            this.labelNew.Size = new System.Drawing.Size(66, 22);
            this.labelNew.TabIndex = 12;
            this.labelNew.Text = "0";
            // 
            // labelToValue
            // 
            this.labelToValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelToValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelToValue.ForeColor = System.Drawing.Color.LawnGreen;
            this.labelToValue.Location = new System.Drawing.Point(13, 41);
            this.labelToValue.Name = "labelToValue";
            this.labelToValue.Size = new System.Drawing.Size(435, 22);
            this.labelToValue.TabIndex = 11;
            this.labelToValue.Text = "Folder";
            this.labelToValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_sizeCopied
            // 
            this.lbl_sizeCopied.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_sizeCopied.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_sizeCopied.ForeColor = System.Drawing.Color.Orange;
            this.lbl_sizeCopied.Location = new System.Drawing.Point(347, 86);
            this.lbl_sizeCopied.Name = "lbl_sizeCopied";
            this.lbl_sizeCopied.Size = new System.Drawing.Size(101, 22);
            this.lbl_sizeCopied.TabIndex = 7;
            this.lbl_sizeCopied.Text = "Data Copied:";
            // 
            // labelSpeedValue
            // 
            this.labelSpeedValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSpeedValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSpeedValue.ForeColor = System.Drawing.Color.LightSkyBlue;
            this.labelSpeedValue.Location = new System.Drawing.Point(481, 122);
            this.labelSpeedValue.Name = "labelSpeedValue";
            this.labelSpeedValue.Size = new System.Drawing.Size(130, 22);
            this.labelSpeedValue.TabIndex = 10;
            this.labelSpeedValue.Text = "0Mb/s";
            // 
            // labelSpeed
            // 
            this.labelSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSpeed.ForeColor = System.Drawing.Color.Orange;
            this.labelSpeed.Location = new System.Drawing.Point(347, 122);
            this.labelSpeed.Name = "labelSpeed";
            this.labelSpeed.Size = new System.Drawing.Size(108, 22);
            this.labelSpeed.TabIndex = 8;
            this.labelSpeed.Text = "Speed:";
            // 
            // labelDataCopiedValue
            // 
            this.labelDataCopiedValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDataCopiedValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDataCopiedValue.ForeColor = System.Drawing.Color.LightSkyBlue;
            this.labelDataCopiedValue.Location = new System.Drawing.Point(471, 83);
            this.labelDataCopiedValue.Name = "labelDataCopiedValue";
            this.labelDataCopiedValue.Size = new System.Drawing.Size(183, 22);
            this.labelDataCopiedValue.TabIndex = 9;
            this.labelDataCopiedValue.Text = "0 from 0";
            // 
            // lbl_Time
            // 
            this.lbl_Time.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_Time.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Time.ForeColor = System.Drawing.Color.Orange;
            this.lbl_Time.Location = new System.Drawing.Point(248, -12);
            this.lbl_Time.Name = "lbl_Time";
            this.lbl_Time.Size = new System.Drawing.Size(315, 34);
            this.lbl_Time.TabIndex = 6;
            this.lbl_Time.Text = "Estimated Time Remaining: (Calculating)";
            this.lbl_Time.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_Time.Click += new System.EventHandler(this.lbl_Time_Click);
            // 
            // obj_TotalProgress
            // 
            this.obj_TotalProgress.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.obj_TotalProgress.BackColor = System.Drawing.Color.Transparent;
            this.obj_TotalProgress.backgr = System.Drawing.Color.FromArgb(150, 255, 255, 255);
            this.obj_TotalProgress.Location = new System.Drawing.Point(123, 3);
            this.obj_TotalProgress.Name = "obj_TotalProgress";
            this.obj_TotalProgress.Size = new System.Drawing.Size(102, 16);
            this.obj_TotalProgress.TabIndex = 4;
            this.obj_TotalProgress.Value = 0D;
            // 
            // lbl_Current
            // 
            this.lbl_Current.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_Current.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Current.Location = new System.Drawing.Point(3, -4);
            this.lbl_Current.Name = "lbl_Current";
            this.lbl_Current.Size = new System.Drawing.Size(164, 26);
            this.lbl_Current.TabIndex = 1;
            this.lbl_Current.Text = "Current";
            this.lbl_Current.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lbl_TotalFolder
            // 
            this.lbl_TotalFolder.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_TotalFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_TotalFolder.ForeColor = System.Drawing.Color.Orange;
            this.lbl_TotalFolder.Location = new System.Drawing.Point(472, -6);
            this.lbl_TotalFolder.Name = "lbl_TotalFolder";
            this.lbl_TotalFolder.Padding = new System.Windows.Forms.Padding(3);
            this.lbl_TotalFolder.Size = new System.Drawing.Size(162, 25);
            this.lbl_TotalFolder.TabIndex = 5;
            this.lbl_TotalFolder.Text = "Total Progress:";
            this.lbl_TotalFolder.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // pnl_Scan
            // 
            this.pnl_Scan.Controls.Add(this.label1);
            this.pnl_Scan.Controls.Add(this.pictureBox1);
            this.pnl_Scan.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Scan.Location = new System.Drawing.Point(0, 0);
            this.pnl_Scan.Name = "pnl_Scan";
            this.pnl_Scan.Size = new System.Drawing.Size(658, 202);
            this.pnl_Scan.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 137);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(652, 23);
            this.label1.TabIndex = 2;
            this.label1.Text = "Analyzing Folders...";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Image = global::WizardSync_v2.Properties.Resources.loading_big;
            this.pictureBox1.Location = new System.Drawing.Point(294, 68);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(66, 66);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // SyncStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnl_Copy);
            this.Controls.Add(this.pnl_Scan);
            this.Name = "SyncStatus";
            this.Size = new System.Drawing.Size(658, 441);
            this.Load += new System.EventHandler(this.SyncStatus_Load);
            this.pnl_Copy.ResumeLayout(false);
            this.customPanel1.ResumeLayout(false);
            this.pnl_Scan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private CustomPanel pnl_Scan;
        private CustomPanel pnl_Copy;
        private System.Windows.Forms.Label lbl_Current;
        private WizardPanel customPanel1;
        private CustomProgressBar obj_TotalProgress;
        private System.Windows.Forms.Label lbl_TotalFolder;
        private CustomProgressBar obj_CurrentFolderProgress;
        private System.Windows.Forms.Label lbl_CurrentFolder;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_Time;
        private System.Windows.Forms.Label lbl_sizeCopied;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelUpdated;
        private System.Windows.Forms.Label labelNew;
        private System.Windows.Forms.Label labelToValue;
        private System.Windows.Forms.Label labelSpeedValue;
        private System.Windows.Forms.Label labelDataCopiedValue;
        private System.Windows.Forms.Label labelSpeed;
        private CustomProgressBar obj_CurrentFileProgress;
    }
}
