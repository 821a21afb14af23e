/*
 * Paints an icon button itself in two layouts: normally the picture at the left with the caption
 * in the remaining width, or, with SmallButton, the icon centred and no caption drawn. The caption
 * is also the tooltip's title and TooltipCaption its body, so both setters call SetTooltip.
 * Hovering lays a translucent white rounded highlight under the picture.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WizardSync_v2.UserControls
{
	/// <summary>
	/// An icon button with a caption beside it, or (SmallButton) the icon alone with the caption
	/// as its tooltip title.
	/// </summary>
	public class ImageButton : UserControl
	{
		private Image img_Button;
		private string str_Text = "";
		private string str_Tooltip = "";
		private bool bln_Small;
		private bool bln_MouseOver;
		/// <summary>
		/// One ToolTip per button, refilled by SetTooltip whenever the caption or tooltip text
		/// changes.
		/// </summary>
		private ToolTip obj_ToolTip = new ToolTip();

		public ImageButton()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw |
				ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
		}

		public Image ButtonImage
		{
			get { return img_Button; }
			set { img_Button = value; Invalidate(); }
		}

		public string ButtonText
		{
			get { return str_Text; }
			set { str_Text = value; SetTooltip(); Invalidate(); }
		}

		public bool SmallButton
		{
			get { return bln_Small; }
			set { bln_Small = value; Invalidate(); }
		}

		public string TooltipCaption
		{
			get { return str_Tooltip; }
			set { str_Tooltip = value; SetTooltip(); }
		}

		/// <summary>
		/// Sets both title and body, so a change to either keeps the tooltip current.
		/// </summary>
		private void SetTooltip()
		{
			obj_ToolTip.ToolTipTitle = str_Text;
			obj_ToolTip.SetToolTip(this, str_Tooltip);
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
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			if (bln_MouseOver)
			{
				e.Graphics.FillPath(new SolidBrush(Color.FromArgb(80, 255, 255, 255)),
					Utilities.Drawing.GetRoundedRectangle(new Rectangle(0, 0, Width - 1, Height - 1), 8));
			}

			// Small: at most 16 px and never larger than the control; normal: at most 32 px with 2
			// px above and below. Example: a 120x24 normal button gives min(32, 20) = 20, the
			// image at (4, 2), the caption from x = 26.
			int int_Size = bln_Small ? System.Math.Min(16, System.Math.Min(Width, Height)) : System.Math.Min(32, Height - 4);
			Rectangle rect_Image = new Rectangle(bln_Small ? (Width - int_Size) / 2 : 4, (Height - int_Size) / 2, int_Size, int_Size);
			// A normal button 4 px tall or less gives no positive size and skips the image.
			if (img_Button != null && int_Size > 0)
			{
				e.Graphics.DrawImage(img_Button, rect_Image);
			}
			// Small buttons show their caption only as the tooltip title.
			if (!bln_Small)
			{
				var sf = new StringFormat();
				sf.LineAlignment = StringAlignment.Center;
				e.Graphics.DrawString(str_Text, Font, new SolidBrush(ForeColor),
					new RectangleF(rect_Image.Right + 2, 0, Width - rect_Image.Right - 2, Height), sf);
			}
		}
	}
}
