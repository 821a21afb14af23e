/*
 * A dialog that takes a new plan password twice and closes with OK only when both entries match,
 * after which the caller reads password. Two empty boxes also match, giving an empty string;
 * MainForm.PlanPasswordVerified treats an empty PlanPassword as no password.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WizardSync_v2.Forms
{
	/// <summary>
	/// Sets or changes a plan password, held in password: the current one on entry, the new
	/// one (empty to remove it) after OK.
	/// </summary>
	public class SetPasForm : Form
	{
		public string password;
		private TextBox txt_Password = new TextBox();
		private TextBox txt_Confirm = new TextBox();

		public SetPasForm()
		{
			Text = "Set Plan Password";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(300, 130);

			Label lbl_Password = new Label() { Text = "New password (empty for none):", Location = new Point(10, 10), AutoSize = true };
			txt_Password.SetBounds(10, 28, 280, 20);
			Label lbl_Confirm = new Label() { Text = "Confirm password:", Location = new Point(10, 52), AutoSize = true };
			txt_Confirm.SetBounds(10, 70, 280, 20);
			txt_Password.UseSystemPasswordChar = true;
			txt_Confirm.UseSystemPasswordChar = true;
			// OK has no DialogResult of its own, so a click or Enter does not close the dialog;
			// btn_OK_Click sets the result only after the check.
			Button btn_OK = new Button() { Text = "OK", Location = new Point(134, 100) };
			Button btn_Cancel = new Button() { Text = "Cancel", Location = new Point(215, 100), DialogResult = DialogResult.Cancel };
			btn_OK.Click += btn_OK_Click;
			AcceptButton = btn_OK;
			CancelButton = btn_Cancel;
			Controls.AddRange(new Control[] { lbl_Password, txt_Password, lbl_Confirm, txt_Confirm, btn_OK, btn_Cancel });
		}

		private void btn_OK_Click(object sender, EventArgs e)
		{
			if (txt_Password.Text != txt_Confirm.Text)
			{
				// On a mismatch the dialog stays open and password keeps its earlier value.
				MessageBox.Show("The passwords do not match.", "Set Plan Password", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			password = txt_Password.Text;
			// Setting DialogResult on a modal form closes it and returns OK to ShowDialog.
			DialogResult = DialogResult.OK;
		}
	}
}
