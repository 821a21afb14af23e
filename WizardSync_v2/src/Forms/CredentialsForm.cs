using System;
using System.Drawing;
using System.Windows.Forms;

namespace WizardSync_v2.Forms
{
    /// <summary>
    /// Asks for the user name, password and domain used to reach a network location. The caller
    /// fills the boxes, and reads them back when the dialog returns OK.
    /// </summary>
    public class CredentialsForm : Form
    {
        public CheckBox chk_UseCredentials;
        public TextBox txt_Username;
        public TextBox txt_Password;
        public TextBox txt_Domain;

        public CredentialsForm()
        {
            this.Text = "Network Credentials";
            this.chk_UseCredentials = new CheckBox { Text = "Connect using these credentials", Location = new Point(12, 12), AutoSize = true };
            this.chk_UseCredentials.CheckedChanged += new EventHandler(this.chk_UseCredentials_CheckedChanged);
            this.Controls.Add(this.chk_UseCredentials);
            this.txt_Username = InputForm.AddField(this, "Username:", 45);
            this.txt_Password = InputForm.AddField(this, "Password:", 75);
            this.txt_Password.UseSystemPasswordChar = true;
            this.txt_Domain = InputForm.AddField(this, "Domain:", 105);
            InputForm.AddButtons(this, 140);
            this.chk_UseCredentials_CheckedChanged(this, EventArgs.Empty);
        }

        private void chk_UseCredentials_CheckedChanged(object sender, EventArgs e)
        {
            this.txt_Username.Enabled = this.txt_Password.Enabled = this.txt_Domain.Enabled = this.chk_UseCredentials.Checked;
        }
    }
}
