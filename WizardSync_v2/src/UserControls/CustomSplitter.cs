using System.Windows.Forms;

namespace WizardSync_v2.UserControls
{
	/// <summary>
	/// A splitter with the themed grip of Utilities.Drawing.
	/// </summary>
	public class CustomSplitter : Splitter
	{
		public CustomSplitter()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw |
				ControlStyles.UserPaint, true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// A splitter docked left or right is a vertical bar.
			Utilities.Drawing.DrawSplitter(e.Graphics, ClientRectangle, Dock == DockStyle.Left || Dock == DockStyle.Right);
		}
	}
}
