namespace WizardSync_v2.WizardControls
{
    partial class WizardScheduler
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
            this.CustomPanel1 = new WizardSync_v2.UserControls.CustomPanel();
            this.CustomPanel3 = new WizardSync_v2.UserControls.CustomPanel();
            this.pnl_Recurring = new WizardSync_v2.UserControls.CustomPanel();
            this.CustomPanel5 = new WizardSync_v2.UserControls.CustomPanel();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.CustomPanel4 = new WizardSync_v2.UserControls.CustomPanel();
            this.rb_Week = new System.Windows.Forms.RadioButton();
            this.rb_Minute = new System.Windows.Forms.RadioButton();
            this.rb_Day = new System.Windows.Forms.RadioButton();
            this.rb_Hour = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.CustomPanel6 = new WizardSync_v2.UserControls.CustomPanel();
            this.pnl_StartTime = new WizardSync_v2.UserControls.CustomPanel();
            this.dtp_Start = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.customPanel8 = new WizardSync_v2.UserControls.CustomPanel();
            this.CustomPanel2 = new WizardSync_v2.UserControls.CustomPanel();
            this.rb_Manual = new System.Windows.Forms.RadioButton();
            this.rb_Recurring = new System.Windows.Forms.RadioButton();
            this.rb_OneTime = new System.Windows.Forms.RadioButton();
            this.CustomPanel7 = new WizardSync_v2.UserControls.CustomPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.chk_SyncWhenFileChanges = new System.Windows.Forms.CheckBox();
            this.chk_SyncWhenPcIdle = new System.Windows.Forms.CheckBox();
            this.chk_RunWhenDeviceConnected = new System.Windows.Forms.CheckBox();
            this.chk_ShutdownWhenFinished = new System.Windows.Forms.CheckBox();
            this.chk_SyncOnLogon = new System.Windows.Forms.CheckBox();
            this.chk_SyncOnLogoff = new System.Windows.Forms.CheckBox();
            this.CustomPanel1.SuspendLayout();
            this.CustomPanel3.SuspendLayout();
            this.pnl_Recurring.SuspendLayout();
            this.CustomPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.CustomPanel4.SuspendLayout();
            this.pnl_StartTime.SuspendLayout();
            this.CustomPanel2.SuspendLayout();
            this.CustomPanel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // CustomPanel1
            // 
            this.CustomPanel1.Controls.Add(this.CustomPanel3);
            this.CustomPanel1.Controls.Add(this.CustomPanel2);
            this.CustomPanel1.Controls.Add(this.CustomPanel7);
            this.CustomPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomPanel1.Location = new System.Drawing.Point(5, 5);
            this.CustomPanel1.Name = "CustomPanel1";
            this.CustomPanel1.Size = new System.Drawing.Size(460, 378);
            this.CustomPanel1.TabIndex = 0;
            this.CustomPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.CustomPanel1_Paint);
            // 
            // CustomPanel3
            // 
            this.CustomPanel3.Controls.Add(this.pnl_Recurring);
            this.CustomPanel3.Controls.Add(this.CustomPanel6);
            this.CustomPanel3.Controls.Add(this.pnl_StartTime);
            this.CustomPanel3.Controls.Add(this.customPanel8);
            this.CustomPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomPanel3.Location = new System.Drawing.Point(120, 0);
            this.CustomPanel3.Name = "CustomPanel3";
            this.CustomPanel3.Size = new System.Drawing.Size(340, 280);
            this.CustomPanel3.TabIndex = 4;
            // 
            // pnl_Recurring
            // 
            this.pnl_Recurring.Controls.Add(this.CustomPanel5);
            this.pnl_Recurring.Controls.Add(this.CustomPanel4);
            this.pnl_Recurring.Controls.Add(this.label2);
            this.pnl_Recurring.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Recurring.Location = new System.Drawing.Point(0, 90);
            this.pnl_Recurring.Name = "pnl_Recurring";
            this.pnl_Recurring.Padding = new System.Windows.Forms.Padding(10);
            this.pnl_Recurring.Size = new System.Drawing.Size(340, 129);
            this.pnl_Recurring.TabIndex = 1;
            // 
            // CustomPanel5
            // 
            this.CustomPanel5.Controls.Add(this.numericUpDown1);
            this.CustomPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomPanel5.Location = new System.Drawing.Point(81, 10);
            this.CustomPanel5.Name = "CustomPanel5";
            this.CustomPanel5.Size = new System.Drawing.Size(85, 109);
            this.CustomPanel5.TabIndex = 4;
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numericUpDown1.Location = new System.Drawing.Point(0, 0);
            this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(85, 20);
            this.numericUpDown1.TabIndex = 0;
            this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown1.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // CustomPanel4
            // 
            this.CustomPanel4.Controls.Add(this.rb_Week);
            this.CustomPanel4.Controls.Add(this.rb_Minute);
            this.CustomPanel4.Controls.Add(this.rb_Day);
            this.CustomPanel4.Controls.Add(this.rb_Hour);
            this.CustomPanel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.CustomPanel4.Location = new System.Drawing.Point(166, 10);
            this.CustomPanel4.Name = "CustomPanel4";
            this.CustomPanel4.Size = new System.Drawing.Size(164, 109);
            this.CustomPanel4.TabIndex = 3;
            // 
            // rb_Week
            // 
            this.rb_Week.AutoSize = true;
            this.rb_Week.Location = new System.Drawing.Point(19, 72);
            this.rb_Week.Name = "rb_Week";
            this.rb_Week.Size = new System.Drawing.Size(65, 17);
            this.rb_Week.TabIndex = 6;
            this.rb_Week.Text = "Week(s)";
            this.rb_Week.UseVisualStyleBackColor = true;
            // 
            // rb_Minute
            // 
            this.rb_Minute.AutoSize = true;
            this.rb_Minute.Checked = true;
            this.rb_Minute.Location = new System.Drawing.Point(19, 3);
            this.rb_Minute.Name = "rb_Minute";
            this.rb_Minute.Size = new System.Drawing.Size(68, 17);
            this.rb_Minute.TabIndex = 3;
            this.rb_Minute.TabStop = true;
            this.rb_Minute.Text = "Minute(s)";
            this.rb_Minute.UseVisualStyleBackColor = true;
            // 
            // rb_Day
            // 
            this.rb_Day.AutoSize = true;
            this.rb_Day.Location = new System.Drawing.Point(19, 49);
            this.rb_Day.Name = "rb_Day";
            this.rb_Day.Size = new System.Drawing.Size(55, 17);
            this.rb_Day.TabIndex = 5;
            this.rb_Day.Text = "Day(s)";
            this.rb_Day.UseVisualStyleBackColor = true;
            // 
            // rb_Hour
            // 
            this.rb_Hour.AutoSize = true;
            this.rb_Hour.Location = new System.Drawing.Point(19, 26);
            this.rb_Hour.Name = "rb_Hour";
            this.rb_Hour.Size = new System.Drawing.Size(59, 17);
            this.rb_Hour.TabIndex = 4;
            this.rb_Hour.Text = "Hour(s)";
            this.rb_Hour.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.Location = new System.Drawing.Point(10, 10);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label2.Size = new System.Drawing.Size(71, 109);
            this.label2.TabIndex = 2;
            this.label2.Text = "Recur Every:";
            // 
            // CustomPanel6
            // 
            this.CustomPanel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.CustomPanel6.Location = new System.Drawing.Point(0, 80);
            this.CustomPanel6.Name = "CustomPanel6";
            this.CustomPanel6.Size = new System.Drawing.Size(340, 10);
            this.CustomPanel6.TabIndex = 2;
            // 
            // pnl_StartTime
            // 
            this.pnl_StartTime.Controls.Add(this.dtp_Start);
            this.pnl_StartTime.Controls.Add(this.label1);
            this.pnl_StartTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_StartTime.Location = new System.Drawing.Point(0, 47);
            this.pnl_StartTime.Name = "pnl_StartTime";
            this.pnl_StartTime.Padding = new System.Windows.Forms.Padding(10, 5, 50, 10);
            this.pnl_StartTime.Size = new System.Drawing.Size(340, 33);
            this.pnl_StartTime.TabIndex = 0;
            // 
            // dtp_Start
            // 
            this.dtp_Start.CustomFormat = "M/d/yyyy h:mm tt";
            this.dtp_Start.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtp_Start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_Start.Location = new System.Drawing.Point(81, 5);
            this.dtp_Start.Name = "dtp_Start";
            this.dtp_Start.Size = new System.Drawing.Size(209, 20);
            this.dtp_Start.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Location = new System.Drawing.Point(10, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "Start Time:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // customPanel8
            // 
            this.customPanel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.customPanel8.Location = new System.Drawing.Point(0, 0);
            this.customPanel8.Name = "customPanel8";
            this.customPanel8.Size = new System.Drawing.Size(340, 47);
            this.customPanel8.TabIndex = 10;
            // 
            // CustomPanel2
            // 
            this.CustomPanel2.Controls.Add(this.rb_Manual);
            this.CustomPanel2.Controls.Add(this.rb_Recurring);
            this.CustomPanel2.Controls.Add(this.rb_OneTime);
            this.CustomPanel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.CustomPanel2.Location = new System.Drawing.Point(0, 0);
            this.CustomPanel2.Name = "CustomPanel2";
            this.CustomPanel2.Size = new System.Drawing.Size(120, 280);
            this.CustomPanel2.TabIndex = 3;
            // 
            // rb_Manual
            // 
            this.rb_Manual.AutoSize = true;
            this.rb_Manual.Location = new System.Drawing.Point(16, 8);
            this.rb_Manual.Name = "rb_Manual";
            this.rb_Manual.Size = new System.Drawing.Size(60, 17);
            this.rb_Manual.TabIndex = 0;
            this.rb_Manual.Text = "Manual";
            this.rb_Manual.UseVisualStyleBackColor = true;
            this.rb_Manual.CheckedChanged += new System.EventHandler(this.rb_Manual_CheckedChanged);
            // 
            // rb_Recurring
            // 
            this.rb_Recurring.AutoSize = true;
            this.rb_Recurring.Location = new System.Drawing.Point(16, 101);
            this.rb_Recurring.Name = "rb_Recurring";
            this.rb_Recurring.Size = new System.Drawing.Size(71, 17);
            this.rb_Recurring.TabIndex = 2;
            this.rb_Recurring.Text = "Recurring";
            this.rb_Recurring.UseVisualStyleBackColor = true;
            this.rb_Recurring.CheckedChanged += new System.EventHandler(this.rb_Manual_CheckedChanged);
            // 
            // rb_OneTime
            // 
            this.rb_OneTime.AutoSize = true;
            this.rb_OneTime.Location = new System.Drawing.Point(16, 53);
            this.rb_OneTime.Name = "rb_OneTime";
            this.rb_OneTime.Size = new System.Drawing.Size(71, 17);
            this.rb_OneTime.TabIndex = 1;
            this.rb_OneTime.Text = "One Time";
            this.rb_OneTime.UseVisualStyleBackColor = true;
            this.rb_OneTime.CheckedChanged += new System.EventHandler(this.rb_Manual_CheckedChanged);
            // 
            // CustomPanel7
            // 
            this.CustomPanel7.Controls.Add(this.label3);
            this.CustomPanel7.Controls.Add(this.chk_SyncWhenFileChanges);
            this.CustomPanel7.Controls.Add(this.chk_SyncWhenPcIdle);
            this.CustomPanel7.Controls.Add(this.chk_RunWhenDeviceConnected);
            this.CustomPanel7.Controls.Add(this.chk_ShutdownWhenFinished);
            this.CustomPanel7.Controls.Add(this.chk_SyncOnLogon);
            this.CustomPanel7.Controls.Add(this.chk_SyncOnLogoff);
            this.CustomPanel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.CustomPanel7.Location = new System.Drawing.Point(0, 280);
            this.CustomPanel7.Name = "CustomPanel7";
            this.CustomPanel7.Size = new System.Drawing.Size(460, 98);
            this.CustomPanel7.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(13, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(146, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Other Schedule Options:";
            // 
            // chk_SyncWhenFileChanges
            // 
            this.chk_SyncWhenFileChanges.AutoSize = true;
            this.chk_SyncWhenFileChanges.Location = new System.Drawing.Point(237, 73);
            this.chk_SyncWhenFileChanges.Name = "chk_SyncWhenFileChanges";
            this.chk_SyncWhenFileChanges.Size = new System.Drawing.Size(146, 17);
            this.chk_SyncWhenFileChanges.TabIndex = 12;
            this.chk_SyncWhenFileChanges.Text = "Sync When File Changes";
            this.chk_SyncWhenFileChanges.UseVisualStyleBackColor = true;
            // 
            // chk_SyncWhenPcIdle
            // 
            this.chk_SyncWhenPcIdle.AutoSize = true;
            this.chk_SyncWhenPcIdle.Location = new System.Drawing.Point(237, 50);
            this.chk_SyncWhenPcIdle.Name = "chk_SyncWhenPcIdle";
            this.chk_SyncWhenPcIdle.Size = new System.Drawing.Size(156, 17);
            this.chk_SyncWhenPcIdle.TabIndex = 11;
            this.chk_SyncWhenPcIdle.Text = "Run When Computer is Idle";
            this.chk_SyncWhenPcIdle.UseVisualStyleBackColor = true;
            // 
            // chk_RunWhenDeviceConnected
            // 
            this.chk_RunWhenDeviceConnected.AutoSize = true;
            this.chk_RunWhenDeviceConnected.Location = new System.Drawing.Point(237, 27);
            this.chk_RunWhenDeviceConnected.Name = "chk_RunWhenDeviceConnected";
            this.chk_RunWhenDeviceConnected.Size = new System.Drawing.Size(221, 17);
            this.chk_RunWhenDeviceConnected.TabIndex = 10;
            this.chk_RunWhenDeviceConnected.Text = "Run When External Device is Connected";
            this.chk_RunWhenDeviceConnected.UseVisualStyleBackColor = true;
            // 
            // chk_ShutdownWhenFinished
            // 
            this.chk_ShutdownWhenFinished.AutoSize = true;
            this.chk_ShutdownWhenFinished.Location = new System.Drawing.Point(16, 73);
            this.chk_ShutdownWhenFinished.Name = "chk_ShutdownWhenFinished";
            this.chk_ShutdownWhenFinished.Size = new System.Drawing.Size(211, 17);
            this.chk_ShutdownWhenFinished.TabIndex = 9;
            this.chk_ShutdownWhenFinished.Text = "Shutdown PC When Plan Has Finished";
            this.chk_ShutdownWhenFinished.UseVisualStyleBackColor = true;
            // 
            // chk_SyncOnLogon
            // 
            this.chk_SyncOnLogon.AutoSize = true;
            this.chk_SyncOnLogon.Location = new System.Drawing.Point(16, 27);
            this.chk_SyncOnLogon.Name = "chk_SyncOnLogon";
            this.chk_SyncOnLogon.Size = new System.Drawing.Size(175, 17);
            this.chk_SyncOnLogon.TabIndex = 7;
            this.chk_SyncOnLogon.Text = "Auto Sync on Windows Log On";
            this.chk_SyncOnLogon.UseVisualStyleBackColor = true;
            // 
            // chk_SyncOnLogoff
            // 
            this.chk_SyncOnLogoff.AutoSize = true;
            this.chk_SyncOnLogoff.Location = new System.Drawing.Point(16, 50);
            this.chk_SyncOnLogoff.Name = "chk_SyncOnLogoff";
            this.chk_SyncOnLogoff.Size = new System.Drawing.Size(175, 17);
            this.chk_SyncOnLogoff.TabIndex = 8;
            this.chk_SyncOnLogoff.Text = "Auto Sync on Windows Log Off";
            this.chk_SyncOnLogoff.UseVisualStyleBackColor = true;
            // 
            // WizardScheduler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.CustomPanel1);
            this.Name = "WizardScheduler";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(470, 388);
            this.Load += new System.EventHandler(this.WizardScheduler_Load);
            this.CustomPanel1.ResumeLayout(false);
            this.CustomPanel3.ResumeLayout(false);
            this.pnl_Recurring.ResumeLayout(false);
            this.CustomPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.CustomPanel4.ResumeLayout(false);
            this.CustomPanel4.PerformLayout();
            this.pnl_StartTime.ResumeLayout(false);
            this.CustomPanel2.ResumeLayout(false);
            this.CustomPanel2.PerformLayout();
            this.CustomPanel7.ResumeLayout(false);
            this.CustomPanel7.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private WizardSync_v2.UserControls.CustomPanel CustomPanel1;
        private System.Windows.Forms.RadioButton rb_Recurring;
        private System.Windows.Forms.RadioButton rb_OneTime;
        private System.Windows.Forms.RadioButton rb_Manual;
        private WizardSync_v2.UserControls.CustomPanel CustomPanel3;
        private WizardSync_v2.UserControls.CustomPanel pnl_StartTime;
        public System.Windows.Forms.DateTimePicker dtp_Start;
        private System.Windows.Forms.Label label1;
        private WizardSync_v2.UserControls.CustomPanel CustomPanel2;
        private WizardSync_v2.UserControls.CustomPanel pnl_Recurring;
        private WizardSync_v2.UserControls.CustomPanel CustomPanel5;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private WizardSync_v2.UserControls.CustomPanel CustomPanel4;
        private System.Windows.Forms.RadioButton rb_Minute;
        private System.Windows.Forms.RadioButton rb_Day;
        private System.Windows.Forms.RadioButton rb_Hour;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rb_Week;
        private WizardSync_v2.UserControls.CustomPanel CustomPanel6;
        private WizardSync_v2.UserControls.CustomPanel CustomPanel7;
        public System.Windows.Forms.CheckBox chk_ShutdownWhenFinished;
        public System.Windows.Forms.CheckBox chk_SyncOnLogoff;
        public System.Windows.Forms.CheckBox chk_SyncOnLogon;
        private WizardSync_v2.UserControls.CustomPanel customPanel8;
        public System.Windows.Forms.CheckBox chk_RunWhenDeviceConnected;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.CheckBox chk_SyncWhenFileChanges;
        public System.Windows.Forms.CheckBox chk_SyncWhenPcIdle;
    }
}
