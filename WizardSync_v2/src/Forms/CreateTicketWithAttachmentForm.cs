/*
 * Collects an e-mail address, subject and description and hands them, trimmed, to HelpDesk, which
 * reports failure through a returned flag and an out message. Two pieces of state describe the
 * attachment: openFileDialog1.FileName holds the path that gets sent, and lbl_FileName shows it;
 * only the link handler sets both, and Remove empties only the label. Error labels are made
 * visible by Submit and hidden by a keystroke in their own field, so the two kinds of handler must
 * both touch the same label.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using WizardSync_v2.Utilities;

namespace WizardSync_v2.Forms
{
    /// <summary>
    /// Dialog that checks the e-mail, subject and description, then files a help desk ticket, with
    /// the chosen file attached if there is one.
    /// </summary>
    public class CreateTicketWithAttachmentForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The path sent as the attachment is read from FileName at the moment Submit succeeds
        /// validation, not copied when the file is picked.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog1;


        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose's null check skips
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private WizardSync_v2.UserControls.WizardPanel wizardPanel2;
        private System.Windows.Forms.Label lbl_Required_Description;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.LinkLabel lbl_Attachment;
        private System.Windows.Forms.RichTextBox txt_Description;
        private System.Windows.Forms.TextBox txt_Subject;
        private System.Windows.Forms.TextBox txt_Email;
        private System.Windows.Forms.Button btn_Submit;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Label lbl_Required_Email;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_Required_Subject;
        private System.Windows.Forms.Label lbl_FileName;
        private System.Windows.Forms.Button btn_Remove;
        /// <summary>
        /// The only error label whose text changes at run time; the subject and description labels
        /// keep the designer text "This field is required."
        /// </summary>
        private System.Windows.Forms.Label lbl_Error_Email;
        private System.Windows.Forms.Label lbl_Error_Description;
        private System.Windows.Forms.Label lbl_Error_Subject;


        public CreateTicketWithAttachmentForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The designer sets FileName to the dialog's own name, so it is cleared here to keep
            // that text out of the file box when the dialog opens.
            openFileDialog1.FileName = string.Empty;
        }


        #region Event Handlers

        private void btn_Cancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void btn_Submit_Click(object sender, System.EventArgs e)
        {
            // Every field is checked before deciding, so all failing fields show their error at
            // once rather than only the first.
            bool ret = true;

            // One label shows two different messages, so its text is set on each failure instead
            // of left at the designer default.
            if ( string.IsNullOrEmpty(txt_Email.Text.Trim()) )
            {    lbl_Error_Email.Visible = true;
                 lbl_Error_Email.Text = "This field is required.";
                 ret = false; }
            else if ( !IsValidEmail(txt_Email.Text.Trim()) )
            {    lbl_Error_Email.Visible = true;
                 lbl_Error_Email.Text = "Please enter a valid email address.";
                 ret = false; }

            if ( string.IsNullOrEmpty(txt_Subject.Text.Trim()) )
            {    lbl_Error_Subject.Visible = true;
                 ret = false; }

            if ( string.IsNullOrEmpty(txt_Description.Text.Trim()) )
            {    lbl_Error_Description.Visible = true;
                 ret = false; }

            if ( ret )
            {
                // errorMsg is filled by HelpDesk through the out parameter and shown only when
                // bSuccess is false.
                bool bSuccess = false;
                string errorMsg = string.Empty;

                // The label, not openFileDialog1.FileName, decides whether a file is sent. Remove
                // clears only the label, so the dialog still holds the last path.
                if (string.IsNullOrEmpty(lbl_FileName.Text))
                {
                    //ignore the attach file field...
                    bSuccess = HelpDesk.CreateTicket( txt_Email.Text.Trim(),
                                                            txt_Subject.Text.Trim(),
                                                            txt_Description.Text.Trim(),
                                                            out errorMsg);
                }
                else
                {
                    //with the attach file field...
                    bSuccess = HelpDesk.CreateTicketWithAttachment(  txt_Email.Text.Trim(),
                                                            txt_Subject.Text.Trim(),
                                                            txt_Description.Text.Trim(),
                                                            openFileDialog1.FileName,
                                                            out errorMsg);
                }

                // The form stays open after both success and failure.
                if ( bSuccess )
                {
                    MessageBox.Show("A ticket has been created successfully", "Information",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // The message is shown exactly as HelpDesk returned it, with no text added
                    // here.
                    MessageBox.Show(errorMsg, "ERROR",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        }

        private bool IsValidEmail(string email)
        {
            string strRegex = @"^[\f\n\r\t\v]*?[\w]+([.-][\w]+)*@((([\w-]+\.){1,3})([a-zA-Z0-9]{2,})[\f\n\r\t\v]*?)$";

            Regex reEmail = new Regex(strRegex);

            return reEmail.IsMatch(email);
        }

        private void lbl_Attachment_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // ShowDialog blocks until the user picks a file or cancels.
            DialogResult result = openFileDialog1.ShowDialog();
            // If the dialog is cancelled, any earlier selection stays.
            if (result == DialogResult.OK) // Test result
            {
                // The label shows the full path, so a long path widens the AutoSize label.
                lbl_FileName.Text = openFileDialog1.FileName;
                btn_Remove.Visible = true;
            }
        }

        /// <summary>
        /// Hides the button again so it is only visible while a file is listed.
        /// </summary>
        private void btn_Remove_Click(object sender, EventArgs e)
        {
            lbl_FileName.Text = string.Empty;
            btn_Remove.Visible = false;
        }

        /// <summary>
        /// Any key hides the error. The field is checked again only on Submit.
        /// </summary>
        private void txt_Email_KeyPress(object sender, KeyPressEventArgs e)
        {
            lbl_Error_Email.Visible = false;
        }

        private void txt_Subject_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Behaves like the e-mail handler: hides the error and checks nothing.
            lbl_Error_Subject.Visible = false;
        }

        private void txt_Description_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same as the subject handler, for the rich text description box.
            lbl_Error_Description.Visible = false;
        }


        #endregion


        #region IDisposable

        /// <summary>
        /// Managed children are released only when disposing is true, not when called from a
        /// finalizer.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion


        #region Windows.Designer

        /// <summary>
        /// Every visible control is a child of wizardPanel2, which fills the 479x404 client area.
        /// Email and subject are capped at 255 characters, while the description has no limit set.
        /// btn_Cancel's DialogResult of Cancel ends a modal ShowDialog by itself, and its Click
        /// handler also calls Close. Submit and Remove share TabIndex 4.
        /// </summary>
        private void InitializeComponent()
        {
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.wizardPanel2 = new WizardSync_v2.UserControls.WizardPanel();
            this.btn_Remove = new System.Windows.Forms.Button();
            this.btn_Submit = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.lbl_Attachment = new System.Windows.Forms.LinkLabel();
            this.txt_Description = new System.Windows.Forms.RichTextBox();
            this.txt_Subject = new System.Windows.Forms.TextBox();
            this.txt_Email = new System.Windows.Forms.TextBox();
            this.lbl_FileName = new System.Windows.Forms.Label();
            this.lbl_Required_Description = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_Required_Subject = new System.Windows.Forms.Label();
            this.lbl_Required_Email = new System.Windows.Forms.Label();
            this.lbl_Error_Description = new System.Windows.Forms.Label();
            this.lbl_Error_Subject = new System.Windows.Forms.Label();
            this.lbl_Error_Email = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            this.wizardPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // wizardPanel2
            // 
            this.wizardPanel2.bBlack = false;
            this.wizardPanel2.bMono = false;
            this.wizardPanel2.Controls.Add(this.btn_Remove);
            this.wizardPanel2.Controls.Add(this.btn_Submit);
            this.wizardPanel2.Controls.Add(this.btn_Cancel);
            this.wizardPanel2.Controls.Add(this.lbl_Attachment);
            this.wizardPanel2.Controls.Add(this.txt_Description);
            this.wizardPanel2.Controls.Add(this.txt_Subject);
            this.wizardPanel2.Controls.Add(this.txt_Email);
            this.wizardPanel2.Controls.Add(this.lbl_FileName);
            this.wizardPanel2.Controls.Add(this.lbl_Required_Description);
            this.wizardPanel2.Controls.Add(this.label2);
            this.wizardPanel2.Controls.Add(this.label1);
            this.wizardPanel2.Controls.Add(this.lbl_Required_Subject);
            this.wizardPanel2.Controls.Add(this.lbl_Required_Email);
            this.wizardPanel2.Controls.Add(this.lbl_Error_Description);
            this.wizardPanel2.Controls.Add(this.lbl_Error_Subject);
            this.wizardPanel2.Controls.Add(this.lbl_Error_Email);
            this.wizardPanel2.Controls.Add(this.lblEmail);
            this.wizardPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPanel2.InverseColors = false;
            this.wizardPanel2.Location = new System.Drawing.Point(0, 0);
            this.wizardPanel2.Name = "wizardPanel2";
            this.wizardPanel2.Size = new System.Drawing.Size(479, 404);
            this.wizardPanel2.TabIndex = 8;
            // 
            // btn_Remove
            // 
            this.btn_Remove.Location = new System.Drawing.Point(380, 322);
            this.btn_Remove.Name = "btn_Remove";
            this.btn_Remove.Size = new System.Drawing.Size(75, 23);
            this.btn_Remove.TabIndex = 4;
            this.btn_Remove.Text = "Remove";
            this.btn_Remove.UseVisualStyleBackColor = true;
            this.btn_Remove.Visible = false;
            this.btn_Remove.Click += new System.EventHandler(this.btn_Remove_Click);
            // 
            // btn_Submit
            // 
            this.btn_Submit.Location = new System.Drawing.Point(299, 371);
            this.btn_Submit.Name = "btn_Submit";
            this.btn_Submit.Size = new System.Drawing.Size(75, 23);
            this.btn_Submit.TabIndex = 4;
            this.btn_Submit.Text = "Submit";
            this.btn_Submit.UseVisualStyleBackColor = true;
            this.btn_Submit.Click += new System.EventHandler(this.btn_Submit_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(380, 371);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 5;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // lbl_Attachment
            // 
            this.lbl_Attachment.AutoSize = true;
            this.lbl_Attachment.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Attachment.Location = new System.Drawing.Point(94, 305);
            this.lbl_Attachment.Name = "lbl_Attachment";
            this.lbl_Attachment.Size = new System.Drawing.Size(63, 13);
            this.lbl_Attachment.TabIndex = 3;
            this.lbl_Attachment.TabStop = true;
            this.lbl_Attachment.Text = "Attach a file";
            this.lbl_Attachment.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbl_Attachment_LinkClicked);
            // 
            // txt_Description
            // 
            this.txt_Description.Location = new System.Drawing.Point(97, 89);
            this.txt_Description.Name = "txt_Description";
            this.txt_Description.Size = new System.Drawing.Size(358, 200);
            this.txt_Description.TabIndex = 2;
            this.txt_Description.Text = "";
            this.txt_Description.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Description_KeyPress);
            // 
            // txt_Subject
            // 
            this.txt_Subject.Location = new System.Drawing.Point(97, 49);
            this.txt_Subject.MaxLength = 255;
            this.txt_Subject.Name = "txt_Subject";
            this.txt_Subject.Size = new System.Drawing.Size(358, 20);
            this.txt_Subject.TabIndex = 1;
            this.txt_Subject.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Subject_KeyPress);
            // 
            // txt_Email
            // 
            this.txt_Email.Location = new System.Drawing.Point(97, 6);
            this.txt_Email.MaxLength = 255;
            this.txt_Email.Name = "txt_Email";
            this.txt_Email.Size = new System.Drawing.Size(358, 20);
            this.txt_Email.TabIndex = 0;
            this.txt_Email.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Email_KeyPress);
            // 
            // lbl_FileName
            // 
            this.lbl_FileName.AutoSize = true;
            this.lbl_FileName.BackColor = System.Drawing.Color.Transparent;
            this.lbl_FileName.Location = new System.Drawing.Point(94, 332);
            this.lbl_FileName.Name = "lbl_FileName";
            this.lbl_FileName.Size = new System.Drawing.Size(0, 13);
            this.lbl_FileName.TabIndex = 5;
            // 
            // lbl_Required_Description
            // 
            this.lbl_Required_Description.AutoSize = true;
            this.lbl_Required_Description.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Required_Description.Location = new System.Drawing.Point(12, 89);
            this.lbl_Required_Description.Name = "lbl_Required_Description";
            this.lbl_Required_Description.Size = new System.Drawing.Size(63, 13);
            this.lbl_Required_Description.TabIndex = 5;
            this.lbl_Required_Description.Text = "Description:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(12, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Subject:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(461, 92);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(12, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "*";
            // 
            // lbl_Required_Subject
            // 
            this.lbl_Required_Subject.AutoSize = true;
            this.lbl_Required_Subject.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Required_Subject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Required_Subject.ForeColor = System.Drawing.Color.Red;
            this.lbl_Required_Subject.Location = new System.Drawing.Point(461, 49);
            this.lbl_Required_Subject.Name = "lbl_Required_Subject";
            this.lbl_Required_Subject.Size = new System.Drawing.Size(12, 13);
            this.lbl_Required_Subject.TabIndex = 0;
            this.lbl_Required_Subject.Text = "*";
            // 
            // lbl_Required_Email
            // 
            this.lbl_Required_Email.AutoSize = true;
            this.lbl_Required_Email.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Required_Email.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Required_Email.ForeColor = System.Drawing.Color.Red;
            this.lbl_Required_Email.Location = new System.Drawing.Point(461, 9);
            this.lbl_Required_Email.Name = "lbl_Required_Email";
            this.lbl_Required_Email.Size = new System.Drawing.Size(12, 13);
            this.lbl_Required_Email.TabIndex = 0;
            this.lbl_Required_Email.Text = "*";
            // 
            // lbl_Error_Description
            // 
            this.lbl_Error_Description.AutoSize = true;
            this.lbl_Error_Description.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Error_Description.ForeColor = System.Drawing.Color.Red;
            this.lbl_Error_Description.Location = new System.Drawing.Point(94, 292);
            this.lbl_Error_Description.Name = "lbl_Error_Description";
            this.lbl_Error_Description.Size = new System.Drawing.Size(103, 13);
            this.lbl_Error_Description.TabIndex = 0;
            this.lbl_Error_Description.Text = "This field is required.";
            this.lbl_Error_Description.Visible = false;
            // 
            // lbl_Error_Subject
            // 
            this.lbl_Error_Subject.AutoSize = true;
            this.lbl_Error_Subject.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Error_Subject.ForeColor = System.Drawing.Color.Red;
            this.lbl_Error_Subject.Location = new System.Drawing.Point(94, 72);
            this.lbl_Error_Subject.Name = "lbl_Error_Subject";
            this.lbl_Error_Subject.Size = new System.Drawing.Size(103, 13);
            this.lbl_Error_Subject.TabIndex = 0;
            this.lbl_Error_Subject.Text = "This field is required.";
            this.lbl_Error_Subject.Visible = false;
            // 
            // lbl_Error_Email
            // 
            this.lbl_Error_Email.AutoSize = true;
            this.lbl_Error_Email.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Error_Email.ForeColor = System.Drawing.Color.Red;
            this.lbl_Error_Email.Location = new System.Drawing.Point(94, 29);
            this.lbl_Error_Email.Name = "lbl_Error_Email";
            this.lbl_Error_Email.Size = new System.Drawing.Size(103, 13);
            this.lbl_Error_Email.TabIndex = 0;
            this.lbl_Error_Email.Text = "This field is required.";
            this.lbl_Error_Email.Visible = false;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.BackColor = System.Drawing.Color.Transparent;
            this.lblEmail.Location = new System.Drawing.Point(12, 9);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(35, 13);
            this.lblEmail.TabIndex = 0;
            this.lblEmail.Text = "Email:";
            // 
            // CreateTicketWithAttachmentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(479, 404);
            this.Controls.Add(this.wizardPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "CreateTicketWithAttachmentForm";
            this.Text = "Create New Ticket";
            this.wizardPanel2.ResumeLayout(false);
            this.wizardPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
