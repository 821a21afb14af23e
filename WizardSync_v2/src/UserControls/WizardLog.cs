using System.Drawing;
using System.Windows.Forms;

namespace WizardSync_v2.UserControls
{
	/// <summary>
	/// The "View Log" pane: Utilities.Logging writes each log line into txt_Log.
	/// </summary>
	public class WizardLog : UserControl
	{
		public RichTextBox txt_Log = new RichTextBox();

		public WizardLog()
		{
			txt_Log.Dock = DockStyle.Fill;
			txt_Log.ReadOnly = true;
			txt_Log.BackColor = Color.White;
			txt_Log.BorderStyle = BorderStyle.None;
			Controls.Add(txt_Log);
		}
	}
}
