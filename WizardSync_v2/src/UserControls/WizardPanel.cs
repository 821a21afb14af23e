/*
 * Paints the panel's background with Utilities.Drawing.DrawThemeBackground on every repaint,
 * passing the current InverseColors, bBlack and bMono values.
 */
using System.Windows.Forms;

namespace WizardSync_v2.UserControls
{
	/// <summary>
	/// A panel painted with the theme background (rounded, glossy) of Utilities.Drawing.
	/// </summary>
	public class WizardPanel : Panel
	{
		public bool bBlack = false;
		public bool bMono = false;
		public bool InverseColors = false;

		public WizardPanel()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw |
				ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// This runs before base.OnPaint raises Paint, so Paint handlers draw on top of the
			// theme background.
			Utilities.Drawing.DrawThemeBackground(e.Graphics, this, InverseColors, bBlack, bMono);
			base.OnPaint(e);
		}
	}
}
