/*
 * Paints a tab header itself: a rounded shape filled with ThemeColor1 from the settings when
 * TabSelected and slate grey otherwise, outlined in BorderColor, with TabText centred and bold
 * while selected. Both setters repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WizardSync_v2.UserControls
{
	/// <summary>
	/// A tab header: a rounded tab with TabText, drawn lit when TabSelected.
	/// </summary>
	public class SyncTab : UserControl
	{
		private bool bln_Selected;
		private string str_Text = "";

		public SyncTab()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw |
				ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
		}

		public bool TabSelected
		{
			get { return bln_Selected; }
			set { bln_Selected = value; Invalidate(); }
		}

		public string TabText
		{
			get { return str_Text; }
			set { str_Text = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The bottom corners fall below the control, so only the top ones show rounded.
			Rectangle rect = new Rectangle(0, 0, Width - 1, Height + 10);
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			var path = Utilities.Drawing.GetRoundedRectangle(rect, 10);
			// Colours are read from Settings.Default on every paint, so changed theme colours show
			// at the next repaint.
			Color clr_Tab = bln_Selected ? Properties.Settings.Default.ThemeColor1 : Color.SlateGray;
			e.Graphics.FillPath(new SolidBrush(clr_Tab), path);
			e.Graphics.DrawPath(new Pen(Properties.Settings.Default.BorderColor), path);
			var sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			var fnt = new Font(Font, bln_Selected ? FontStyle.Bold : FontStyle.Regular);
			// The text is centred in the visible control, not in the taller path rectangle.
			e.Graphics.DrawString(str_Text, fnt, new SolidBrush(ForeColor), new Rectangle(0, 0, Width, Height), sf);
		}
	}
}
