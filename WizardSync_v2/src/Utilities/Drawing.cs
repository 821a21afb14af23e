/*
 * Paints rounded, settings-coloured shapes onto a caller-supplied Graphics. DrawThemeBackground
 * and DrawSplitter both build their outlines with GetRoundedRectangle, then fill or outline them
 * using colours from Properties.Settings.Default. DrawSplitter adds three gradient dots through
 * DrawGrip. Each public draw call leaves the Graphics set to high-quality smoothing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WizardSync_v2.Utilities
{
	public static class Drawing
	{
		/// <summary>
		/// sender must be a Control or the cast throws; a 100x50 control gets a shape at (1,1)
		/// sized 96x46 with corner diameter 20.
		/// </summary>
		public static void DrawThemeBackground(Graphics gfx, object sender, bool bln_Inverse, bool bBlack = false, bool bMono = false)
		{
			Control ctl = (Control)sender;
			Rectangle r = new Rectangle(1, 1, ctl.Width - 4, ctl.Height - 4);
			GraphicsPath gp = GetRoundedRectangle(r, 20);
			gfx.SmoothingMode = SmoothingMode.HighQuality;
			Color c;

			if (bln_Inverse == true)
			{
				// bBlack overrides the settings colour in both branches; bln_Inverse only chooses
				// BackgroundColor here or ThemeColor1 below, and the gloss and border are the same
				// either way.
				if (bBlack) { c = Color.Black; } else { c = Properties.Settings.Default.BackgroundColor; }

				using (SolidBrush sb = new SolidBrush(c)) gfx.FillPath(sb, gp);

				if (!bMono)
				{
					// At 90 degrees the gloss fades from half-opaque white at the top to
					// transparent at the bottom; bMono skips it.
					using (LinearGradientBrush lgb = new LinearGradientBrush(r, Color.FromArgb(150, 255, 255, 255), Color.FromArgb(0, 0, 0, 0), 90))
						gfx.FillPath(lgb, gp);
				}
				using (Pen pen = new Pen(Properties.Settings.Default.BorderColor, 2)) gfx.DrawPath(pen, gp);
			}
			else
			{
				if (bBlack) { c = Color.Black; } else { c = Properties.Settings.Default.ThemeColor1; }

				using (SolidBrush sb = new SolidBrush(c)) gfx.FillPath(sb, gp);

				if (!bMono)
				{
					using (LinearGradientBrush lgb = new LinearGradientBrush(r, Color.FromArgb(150, 255, 255, 255), Color.FromArgb(0, 0, 0, 0), 90))
						gfx.FillPath(lgb, gp);
				}
				using (Pen pen = new Pen(Properties.Settings.Default.BorderColor, 2)) gfx.DrawPath(pen, gp);
			}
			gp.Dispose();
		}

		/// <summary>
		/// Fills one dot with a white-to-black diagonal gradient.
		/// </summary>
		private static void DrawGrip(Graphics gfx, Rectangle bounds)
		{
			Color TopColour = Color.White;
			Color BottomColour = Color.Black;
			using (LinearGradientBrush lgb = new LinearGradientBrush(bounds, TopColour, BottomColour, 45f))
				gfx.FillEllipse(lgb, bounds);
		}

		public static void DrawSplitter(Graphics gfx, Rectangle bounds, bool VerticalSplitter)
		{
			Rectangle r = new Rectangle(bounds.X, bounds.Y, bounds.Width - 2, bounds.Height - 2);
			// The 30px band starts at r.Y + r.Height / 2 - 15, so a height of 100 at Y 0 gives 35 to 65.
			Rectangle SplitterRect = new Rectangle(r.X, r.Y + r.Height / 2 - 15, r.Width, 30);

			// Both branches replace the value set above: vertical gives a 30px-tall band across
			// the full width, otherwise a 30px-wide band down the full height.
			if (VerticalSplitter == true)
			{
				SplitterRect = new Rectangle(r.X, r.Y + r.Height / 2 - 15, r.Width, 30);
			}
			else
			{
				SplitterRect = new Rectangle(r.X + r.Width / 2 - 15, r.Y, 30, r.Height);
			}

			gfx.SmoothingMode = SmoothingMode.HighQuality;
			using (GraphicsPath gp = GetRoundedRectangle(SplitterRect, 5))
			using (SolidBrush sb = new SolidBrush(Properties.Settings.Default.BorderColor))
				gfx.FillPath(sb, gp);

			if (VerticalSplitter == true)
			{
				// The dots stack at the band's left edge at offsets -2, -8 and +4 from its centre,
				// so a band at Y 35 of height 30 gets dots at Y 48, 42 and 54.
				DrawGrip(gfx, new Rectangle(SplitterRect.X, SplitterRect.Y + SplitterRect.Height / 2 - 2, 4, 4));
				DrawGrip(gfx, new Rectangle(SplitterRect.X, SplitterRect.Y + SplitterRect.Height / 2 - 8, 4, 4));
				DrawGrip(gfx, new Rectangle(SplitterRect.X, SplitterRect.Y + SplitterRect.Height / 2 + 4, 4, 4));
			}
			else
			{
				DrawGrip(gfx, new Rectangle(SplitterRect.X + SplitterRect.Width / 2 - 2, SplitterRect.Y, 4, 4));
				DrawGrip(gfx, new Rectangle(SplitterRect.X + SplitterRect.Width / 2 - 8, SplitterRect.Y, 4, 4));
				DrawGrip(gfx, new Rectangle(SplitterRect.X + SplitterRect.Width / 2 + 4, SplitterRect.Y, 4, 4));
			}

		}

		/// <summary>
		/// Traces clockwise from the top-left corner, joining four quarter arcs with straight
		/// edges; d / 2 is integer division, so odd diameters lose half a pixel.
		/// </summary>
		public static GraphicsPath GetRoundedRectangle(Rectangle rect_Border, int int_CornerDiameter)
		{
			int x = rect_Border.X;
			int y = rect_Border.Y;
			int width = rect_Border.Width;
			int height = rect_Border.Height;
			int d = int_CornerDiameter;

			GraphicsPath path = new GraphicsPath();
			RectangleF arc = new RectangleF(x, y, width, height);
			RectangleF diameter = new RectangleF(arc.Location, new SizeF(d, d));
			path.AddArc(diameter, 180, 90);
			path.AddLine(x + Convert.ToInt16(d / 2), y, x + width - Convert.ToInt16(d / 2), y);
			// One square is moved to each corner in turn; for (1,1,96,46) with d 20 the right and
			// bottom corners start at X 77 and Y 27.
			diameter.X = arc.Right - d;
			path.AddArc(diameter, 270, 90);
			path.AddLine(x + width, y + Convert.ToInt16(d / 2), x + width, y + height - Convert.ToInt16(d / 2));
			diameter.Y = arc.Bottom - d;
			path.AddArc(diameter, 0, 90);
			path.AddLine(x + Convert.ToInt16(d / 2), y + height, x + width - Convert.ToInt16(d / 2), y + height);
			diameter.X = arc.Left;
			path.AddArc(diameter, 90, 90);
			path.AddLine(x, y + Convert.ToInt16(d / 2), x, y + height - Convert.ToInt16(d / 2));
			path.CloseFigure();
			return path;
		}

	}
}
