using System;
using System.Drawing;
using System.Windows.Forms;

namespace WizardSync_v2
{
	/// <summary>
	/// Shown at start when the Pro trial has ended: exit, go on with the free edition (after
	/// registering), or buy the Professional edition. DialogResult holds the choice; closing the
	/// window any other way leaves it at Exit.
	/// </summary>
	public class ProTrialExpired : Form
	{
		public enum ProTrialResult
		{
			Exit,
			Free,
			Pro
		}

		private ProTrialResult res_Choice = ProTrialResult.Exit;

		public new ProTrialResult DialogResult
		{
			get { return res_Choice; }
			set
			{
				res_Choice = value;
				// Any set closes the modal window.
				base.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		}

		public ProTrialExpired()
		{
			Text = "WizardSync - Trial Expired";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ClientSize = new Size(420, 150);

			Label lbl_Message = new Label();
			lbl_Message.Text = "Your WizardSync Professional trial has expired." + Environment.NewLine + Environment.NewLine +
				"Register to go on using the free edition, or buy WizardSync Professional to keep every feature.";
			lbl_Message.SetBounds(12, 12, 396, 80);
			Controls.Add(lbl_Message);
			AddButton("Buy Professional", ProTrialResult.Pro, 12);
			AddButton("Use Free Edition", ProTrialResult.Free, 148);
			AddButton("Exit", ProTrialResult.Exit, 284);
		}

		private void AddButton(string str_Text, ProTrialResult res_Button, int int_Left)
		{
			Button btn = new Button();
			btn.Text = str_Text;
			btn.SetBounds(int_Left, 108, 124, 28);
			btn.Click += delegate { DialogResult = res_Button; };
			Controls.Add(btn);
		}
	}
}
