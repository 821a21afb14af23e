namespace WizardSync_v2.Forms
{
    partial class RegistrationForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizardPanel1 = new WizardSync_v2.UserControls.WizardPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tbEmail1 = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.wizardPanel3 = new WizardSync_v2.UserControls.WizardPanel();
            this.btn_Register = new WizardSync_v2.UserControls.ImageButton();
            this.btn_Cancel = new WizardSync_v2.UserControls.ImageButton();
            this.customPanel1 = new WizardSync_v2.UserControls.CustomPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tbFirstName = new System.Windows.Forms.TextBox();
            this.tbLastName = new System.Windows.Forms.TextBox();
            this.tbCompany = new System.Windows.Forms.TextBox();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.wizardPanel2 = new WizardSync_v2.UserControls.WizardPanel();
            this.cbCountries = new System.Windows.Forms.ComboBox();
            this.wizardPanel1.SuspendLayout();
            this.wizardPanel3.SuspendLayout();
            this.wizardPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardPanel1
            // 
            this.wizardPanel1.bBlack = false;
            this.wizardPanel1.bMono = false;
            this.wizardPanel1.Controls.Add(this.label7);
            this.wizardPanel1.Controls.Add(this.label6);
            this.wizardPanel1.Controls.Add(this.tbEmail1);
            this.wizardPanel1.Controls.Add(this.label41);
            this.wizardPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.wizardPanel1.InverseColors = false;
            this.wizardPanel1.Location = new System.Drawing.Point(5, 181);
            this.wizardPanel1.Name = "wizardPanel1";
            this.wizardPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.wizardPanel1.Size = new System.Drawing.Size(364, 176);
            this.wizardPanel1.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(27, 54);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(126, 16);
            this.label7.TabIndex = 10;
            this.label7.Text = "for the Free Edition";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(27, 35);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(281, 16);
            this.label6.TabIndex = 9;
            this.label6.Text = "Please enter your email address to register";
            // 
            // tbEmail1
            // 
            this.tbEmail1.Location = new System.Drawing.Point(86, 100);
            this.tbEmail1.Name = "tbEmail1";
            this.tbEmail1.Size = new System.Drawing.Size(250, 20);
            this.tbEmail1.TabIndex = 8;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.BackColor = System.Drawing.Color.Transparent;
            this.label41.Location = new System.Drawing.Point(53, 103);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(35, 13);
            this.label41.TabIndex = 3;
            this.label41.Text = "Email:";
            // 
            // wizardPanel3
            // 
            this.wizardPanel3.bBlack = false;
            this.wizardPanel3.bMono = false;
            this.wizardPanel3.Controls.Add(this.btn_Register);
            this.wizardPanel3.Controls.Add(this.btn_Cancel);
            this.wizardPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.wizardPanel3.InverseColors = false;
            this.wizardPanel3.Location = new System.Drawing.Point(5, 362);
            this.wizardPanel3.Name = "wizardPanel3";
            this.wizardPanel3.Padding = new System.Windows.Forms.Padding(5);
            this.wizardPanel3.Size = new System.Drawing.Size(364, 52);
            this.wizardPanel3.TabIndex = 0;
            // 
            // btn_Register
            // 
            this.btn_Register.BackColor = System.Drawing.Color.Transparent;
            this.btn_Register.ButtonImage = global::WizardSync_v2.Properties.Resources.check;
            this.btn_Register.ButtonText = "OK";
            this.btn_Register.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Register.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_Register.Location = new System.Drawing.Point(287, 5);
            this.btn_Register.Name = "btn_Register";
            this.btn_Register.Size = new System.Drawing.Size(72, 42);
            this.btn_Register.SmallButton = false;
            this.btn_Register.TabIndex = 13;
            this.btn_Register.TooltipCaption = "";
            this.btn_Register.Load += new System.EventHandler(this.btn_Register_Load);
            this.btn_Register.Click += new System.EventHandler(this.btn_RegisterClick);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackColor = System.Drawing.Color.Transparent;
            this.btn_Cancel.ButtonImage = global::WizardSync_v2.Properties.Resources.delete;
            this.btn_Cancel.ButtonText = "Cancel";
            this.btn_Cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Cancel.Dock = System.Windows.Forms.DockStyle.Left;
            this.btn_Cancel.Location = new System.Drawing.Point(5, 5);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(85, 42);
            this.btn_Cancel.SmallButton = false;
            this.btn_Cancel.TabIndex = 12;
            this.btn_Cancel.TooltipCaption = "";
            this.btn_Cancel.Click += new System.EventHandler(this.btn_CancelClick);
            // 
            // customPanel1
            // 
            this.customPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.customPanel1.Location = new System.Drawing.Point(5, 357);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Size = new System.Drawing.Size(364, 5);
            this.customPanel1.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(28, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "First Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(27, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Last Name:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(34, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Company:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(53, 107);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Email:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(42, 134);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Country:";
            // 
            // tbFirstName
            // 
            this.tbFirstName.Location = new System.Drawing.Point(86, 24);
            this.tbFirstName.Name = "tbFirstName";
            this.tbFirstName.Size = new System.Drawing.Size(250, 20);
            this.tbFirstName.TabIndex = 5;
            // 
            // tbLastName
            // 
            this.tbLastName.Location = new System.Drawing.Point(86, 50);
            this.tbLastName.Name = "tbLastName";
            this.tbLastName.Size = new System.Drawing.Size(250, 20);
            this.tbLastName.TabIndex = 6;
            // 
            // tbCompany
            // 
            this.tbCompany.Location = new System.Drawing.Point(86, 76);
            this.tbCompany.Name = "tbCompany";
            this.tbCompany.Size = new System.Drawing.Size(250, 20);
            this.tbCompany.TabIndex = 7;
            // 
            // tbEmail
            // 
            this.tbEmail.Location = new System.Drawing.Point(86, 103);
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new System.Drawing.Size(250, 20);
            this.tbEmail.TabIndex = 8;
            // 
            // wizardPanel2
            // 
            this.wizardPanel2.bBlack = false;
            this.wizardPanel2.bMono = false;
            this.wizardPanel2.Controls.Add(this.cbCountries);
            this.wizardPanel2.Controls.Add(this.tbEmail);
            this.wizardPanel2.Controls.Add(this.tbCompany);
            this.wizardPanel2.Controls.Add(this.tbLastName);
            this.wizardPanel2.Controls.Add(this.tbFirstName);
            this.wizardPanel2.Controls.Add(this.label5);
            this.wizardPanel2.Controls.Add(this.label4);
            this.wizardPanel2.Controls.Add(this.label3);
            this.wizardPanel2.Controls.Add(this.label2);
            this.wizardPanel2.Controls.Add(this.label1);
            this.wizardPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.wizardPanel2.InverseColors = false;
            this.wizardPanel2.Location = new System.Drawing.Point(5, 5);
            this.wizardPanel2.Name = "wizardPanel2";
            this.wizardPanel2.Padding = new System.Windows.Forms.Padding(10);
            this.wizardPanel2.Size = new System.Drawing.Size(364, 176);
            this.wizardPanel2.TabIndex = 2;
            // 
            // cbCountries
            // 
            this.cbCountries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCountries.FormattingEnabled = true;
            this.cbCountries.Location = new System.Drawing.Point(86, 131);
            this.cbCountries.Name = "cbCountries";
            this.cbCountries.Size = new System.Drawing.Size(250, 21);
            this.cbCountries.TabIndex = 9;
            // 
            // RegistrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(374, 419);
            this.Controls.Add(this.wizardPanel1);
            this.Controls.Add(this.wizardPanel2);
            this.Controls.Add(this.customPanel1);
            this.Controls.Add(this.wizardPanel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegistrationForm";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Register User";
            this.Load += new System.EventHandler(this.RegistrationForm_Load);
            this.wizardPanel1.ResumeLayout(false);
            this.wizardPanel1.PerformLayout();
            this.wizardPanel3.ResumeLayout(false);
            this.wizardPanel2.ResumeLayout(false);
            this.wizardPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private WizardSync_v2.UserControls.WizardPanel wizardPanel1;
        private WizardSync_v2.UserControls.WizardPanel wizardPanel3;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox tbEmail1;
        private WizardSync_v2.UserControls.ImageButton btn_Cancel;
        public WizardSync_v2.UserControls.ImageButton btn_Register;
        private WizardSync_v2.UserControls.CustomPanel customPanel1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbFirstName;
        private System.Windows.Forms.TextBox tbLastName;
        private System.Windows.Forms.TextBox tbCompany;
        private System.Windows.Forms.TextBox tbEmail;
        private WizardSync_v2.UserControls.WizardPanel wizardPanel2;
        private System.Windows.Forms.ComboBox cbCountries;
    }
}
