/*
 * Paints one 18 px row of a plan's location list as five text columns at fixed fractions of the
 * width: bold captions when IsHeader is set, otherwise values from the bound SyncLocation. A
 * location whose folder type mentions Disconnected is written in dark red, and IsSelected lays a
 * translucent white band behind the row. Each setter only stores its value and repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WizardSync_v2.UserControls
{
	/// <summary>
	/// One row of the plan's location list: name, type (with its connection state), direction, and
	/// the new and updated file counts. A header row shows the column captions instead.
	/// </summary>
	public class SyncLocationRow : UserControl
	{
		private SyncHelper.SyncLocation obj_Location;
		private bool bln_Header;
		private bool bln_Selected;

		public SyncLocationRow()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw |
				ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
			Height = 18;
		}

		public bool IsHeader
		{
			get { return bln_Header; }
			set { bln_Header = value; Invalidate(); }
		}

		public bool IsSelected
		{
			get { return bln_Selected; }
			set { bln_Selected = value; Invalidate(); }
		}

		public SyncHelper.SyncLocation SyncLocation
		{
			get { return obj_Location; }
			set { obj_Location = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			string[] arr_Text;
			Font fnt_Text = new Font("Arial", 8.25f, bln_Header ? FontStyle.Bold : FontStyle.Regular);
			Color clr_Text = Color.Black;

			if (bln_Header)
			{
				arr_Text = new string[] { "Location", "Type", "Direction", "New", "Updates" };
			}
			else if (obj_Location != null)
			{
				string str_Type = obj_Location.GetFolderType();
				// Counts use the culture's group separator, e.g. 12345 as 12,345 in en-US, and
				// zero shows as 0.
				arr_Text = new string[] { obj_Location.Name, str_Type, obj_Location.Direction,
					obj_Location.NewFiles.ToString("#,##0"), obj_Location.UpdateFiles.ToString("#,##0") };
				if (str_Type.Contains("Disconnected"))
				{
					clr_Text = Color.DarkRed;
				}
			}
			else
			{
				// A data row with no location bound draws nothing, not even the selection band.
				return;
			}

			if (bln_Selected)
			{
				e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(80, 255, 255, 255)), ClientRectangle);
			}

			// Name 0-45%, type 45-65%, direction 65-80%, new 80-90%, updates 90-100% of the width.
			double[] arr_Start = { 0, 0.45, 0.65, 0.80, 0.90, 1 };
			for (int i = 0; i < arr_Text.Length; i++)
			{
				// Each cell runs from its start fraction to the next, inset by 2 px; arr_Start has
				// one more entry than there are columns to close the last cell. Example: Width 400
				// puts the type column at x = 182, 78 px wide.
				RectangleF rect = new RectangleF((float)(Width * arr_Start[i]) + 2, 2, (float)(Width * (arr_Start[i + 1] - arr_Start[i])) - 2, Height - 2);
				e.Graphics.DrawString(arr_Text[i] ?? "", fnt_Text, new SolidBrush(clr_Text), rect);
			}
		}
	}
}
