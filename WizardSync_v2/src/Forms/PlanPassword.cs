/*
 * A modal prompt for one plan's password. OK or Enter returns DialogResult.OK and Cancel or Escape
 * returns Cancel; the form does no checking itself, and MainForm.PlanPasswordVerified compares
 * planPassword with the plan's own password after OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WizardSync_v2.Forms
{
	/// <summary>
	/// Asks for a plan's password; planPassword holds what was entered.
	/// </summary>
	public class PlanPassword : Form
	{
		private TextBox txt_Password = new TextBox();

		/// <summary>
		/// Reads the box directly, so the caller reads the typed text after ShowDialog returns.
		/// </summary>
		public string planPassword
		{
			get { return txt_Password.Text; }
		}

		public PlanPassword()
		{
			Text = "Plan Password";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ClientSize = new Size(300, 90);

			Label lbl_Password = new Label() { Text = "This plan is protected. Enter its password:", Location = new Point(10, 10), AutoSize = true };
			txt_Password.SetBounds(10, 30, 280, 20);
			// Masks the typed characters with the system's password glyph.
			txt_Password.UseSystemPasswordChar = true;
			Button btn_OK = new Button() { Text = "OK", Location = new Point(134, 60), DialogResult = DialogResult.OK };
			Button btn_Cancel = new Button() { Text = "Cancel", Location = new Point(215, 60), DialogResult = DialogResult.Cancel };
			AcceptButton = btn_OK;
			CancelButton = btn_Cancel;
			Controls.AddRange(new Control[] { lbl_Password, txt_Password, btn_OK, btn_Cancel });
		}
	}
}
