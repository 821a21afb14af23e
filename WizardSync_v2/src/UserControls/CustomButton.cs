/*
 * Paints a tile button itself: a translucent rounded tile in ButtonColor, a square picture centred
 * in the upper area and the caption along the bottom. Setters and the mouse enter and leave
 * handlers only store a value and call Invalidate, so each change shows at the next OnPaint.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WizardSync_v2.UserControls
{
	/// <summary>
	/// A tile button: a picture above its caption on a rounded tile of ButtonColor.
	/// </summary>
	public class CustomButton : UserControl
	{
		private Color clr_Button = Color.White;
		private Image img_Button;
		private string str_Text = "";
		/// <summary>
		/// Set on mouse enter and cleared on leave; OnPaint uses it to pick the fill alpha and the
		/// outline pen.
		/// </summary>
		private bool bln_MouseOver;

		public CustomButton()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw |
				ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
			// Setting a transparent back colour needs the SupportsTransparentBackColor style set
			// just above, or it throws.
			BackColor = Color.Transparent;
		}

		public Color ButtonColor
		{
			get { return clr_Button; }
			set { clr_Button = value; Invalidate(); }
		}

		public Image ButtonImage
		{
			get { return img_Button; }
			set { img_Button = value; Invalidate(); }
		}

		public string ButtonText
		{
			get { return str_Text; }
			set { str_Text = value; Invalidate(); }
		}

		protected override void OnMouseEnter(System.EventArgs e)
		{
			bln_MouseOver = true;
			Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(System.EventArgs e)
		{
			bln_MouseOver = false;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
			var path = Utilities.Drawing.GetRoundedRectangle(rect, 10);
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			// Alpha 120 on hover and 60 otherwise, so ButtonColor shows through about half or a
			// quarter strength.
			e.Graphics.FillPath(new SolidBrush(Color.FromArgb(bln_MouseOver ? 120 : 60, clr_Button)), path);
			e.Graphics.DrawPath(bln_MouseOver ? Pens.White : Pens.LightSteelBlue, path);

			// The picture takes the upper part, the caption the bottom 16 px.
			int int_Size = System.Math.Min(Width - 8, Height - 22);
			// Example: an 80x70 tile gives min(72, 48) = 48, a 48 px square at x = 16, y = 3; a
			// tile 22 px tall or less gives no positive size and draws no picture.
			if (img_Button != null && int_Size > 0)
			{
				e.Graphics.DrawImage(img_Button, new Rectangle((Width - int_Size) / 2, 3, int_Size, int_Size));
			}
			var sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			e.Graphics.DrawString(str_Text, Font, new SolidBrush(ForeColor), new RectangleF(0, Height - 17, Width, 16), sf);
		}
	}
}
