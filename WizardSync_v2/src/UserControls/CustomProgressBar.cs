/*
 * Draws a rounded progress bar: a dark translucent track, the done part filled with backgr by
 * clipping the same rounded path, a white outline, and Text centred in black.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WizardSync_v2.UserControls
{
	/// <summary>
	/// A rounded progress bar: Value is the done fraction (0 to 1), filled with backgr, and Text is
	/// written over it.
	/// </summary>
	public class CustomProgressBar : UserControl
	{
		private double dbl_Value;
		public Color backgr = Color.Lime;

		public CustomProgressBar()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw |
				ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
		}

		public double Value
		{
			get { return dbl_Value; }
			// Clamped to 0..1, so 1.5 shows full and -0.2 empty.
			set { dbl_Value = Math.Max(0, Math.Min(1, value)); Invalidate(); }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			Invalidate();
			base.OnTextChanged(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			// Half the height rounds the ends fully; at least 2 keeps a positive radius on very
			// short bars.
			var path = Utilities.Drawing.GetRoundedRectangle(rect, Math.Max(2, Height / 2));
			e.Graphics.FillPath(new SolidBrush(Color.FromArgb(60, 0, 0, 0)), path);
			// Example: width 201 gives a rect 200 wide; Value 0.375 fills 75 px, clipped so the
			// fill keeps the rounded left end.
			int int_Done = Convert.ToInt32(rect.Width * dbl_Value);
			if (int_Done > 0)
			{
				e.Graphics.SetClip(new Rectangle(0, 0, int_Done, Height));
				e.Graphics.FillPath(new SolidBrush(backgr), path);
				e.Graphics.ResetClip();
			}
			e.Graphics.DrawPath(Pens.White, path);
			var sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			e.Graphics.DrawString(Text, Font, Brushes.Black, rect, sf);
		}
	}
}
