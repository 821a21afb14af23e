/*
 * Lays a plan's locations out in equal-width slots across the control, each with a SyncItemDrawing
 * icon at the top and the location's name and direction beneath. LoadPlan wraps each location in a
 * drawing and repaints. OnPaint places and draws every icon first; the connecting lines then read
 * each drawing's Bounds. DrawHead adds an arrowhead at a line end only when the location there has
 * direction To or Sync.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WizardSync_v2.Objects;

namespace WizardSync_v2.UserControls
{
	/// <summary>
	/// Draws a plan as a diagram: one icon (SyncItemDrawing) per location, left to right, with its
	/// name and direction below, joined by arrows that point into every location that receives
	/// files ("To" or "Sync").
	/// </summary>
	public class SyncDiagramView : UserControl
	{
		/// <summary>
		/// Holds the plan last passed to LoadPlan; the drawings in arr_Items are what OnPaint uses.
		/// </summary>
		public SyncHelper.SyncPlan obj_Plan;
		private List<SyncItemDrawing> arr_Items = new List<SyncItemDrawing>();

		public SyncDiagramView()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw |
				ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
		}

		public void LoadPlan(SyncHelper.SyncPlan plan)
		{
			obj_Plan = plan;
			// Cleared first, so a null plan empties the diagram and OnPaint draws nothing.
			arr_Items.Clear();
			if (plan != null)
			{
				foreach (SyncHelper.SyncLocation obj_Location in plan.Locations)
				{
					SyncItemDrawing obj_Item = new SyncItemDrawing();
					obj_Item.BaseItem = obj_Location;
					arr_Items.Add(obj_Item);
				}
			}
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// This also keeps the slot width below from dividing by zero.
			if (arr_Items.Count == 0)
				return;

			e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
			// The icon side fits both the height (less two text lines) and the share of the width.
			int int_Slot = Width / arr_Items.Count;
			// Example: 400x80 with 4 locations gives 100 px slots and max(8, min(48, min(52, 50)))
			// = 48; the icon stays between 8 and 48 px.
			int int_Icon = Math.Max(8, Math.Min(48, Math.Min(Height - 28, int_Slot / 2)));
			Font fnt = new Font("Arial", 8, FontStyle.Regular);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.Trimming = StringTrimming.EllipsisPath;

			for (int i = 0; i < arr_Items.Count; i++)
			{
				SyncItemDrawing obj_Item = arr_Items[i];
				// Centres the icon in its slot, 2 px from the top: with the example, x = 26, 126,
				// 226, 326.
				obj_Item.FocusPoint = new Point(i * int_Slot + (int_Slot - int_Icon) / 2, 2);
				obj_Item.Draw(e.Graphics, int_Icon);
				RectangleF rect_Text = new RectangleF(i * int_Slot, int_Icon + 3, int_Slot, 26);
				e.Graphics.DrawString((obj_Item.BaseItem.Name ?? "") + "\n" + obj_Item.BaseItem.Direction, fnt, new SolidBrush(ForeColor), rect_Text, sf);
			}

			Pen pen = new Pen(Properties.Settings.Default.BorderColor, 3);
			for (int i = 1; i < arr_Items.Count; i++)
			{
				Rectangle a = arr_Items[i - 1].Bounds;
				Rectangle b = arr_Items[i].Bounds;
				Point pt_A = new Point(a.Right + 4, a.Y + a.Height / 2);
				Point pt_B = new Point(b.Left - 4, b.Y + b.Height / 2);
				e.Graphics.DrawLine(pen, pt_A, pt_B);
				// The head at the right end points into location i, the one at the left end back
				// into location i-1, each shown only if that location receives files.
				DrawHead(e.Graphics, pen.Color, pt_B, 1, arr_Items[i].BaseItem.Direction);
				DrawHead(e.Graphics, pen.Color, pt_A, -1, arr_Items[i - 1].BaseItem.Direction);
			}
		}

		private static void DrawHead(Graphics gfx, Color clr, Point pt, int int_Side, string str_Direction)
		{
			if (str_Direction != "To" && str_Direction != "Sync")
				return;
			// The tip sits on pt with the base 8 px back along the line (left for int_Side 1,
			// right for -1) and 12 px tall.
			gfx.FillPolygon(new SolidBrush(clr), new Point[] { pt,
				new Point(pt.X - 8 * int_Side, pt.Y - 6), new Point(pt.X - 8 * int_Side, pt.Y + 6) });
		}
	}
}
