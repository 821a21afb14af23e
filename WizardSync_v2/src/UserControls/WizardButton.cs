/*
 * Paints a panel as a rounded, gradient-shaded button with the fixed label "Test Button", and
 * draws it larger and lighter while the mouse is over it. The mouse enter and leave handlers set a
 * shared hover flag and invalidate the control. That makes OnPaint run again, and OnPaint reads
 * the flag to choose the shape's bounds and whether to add a hover overlay.
 */
using System.Drawing;
using System.Windows.Forms;
using WizardSync_v2.Utilities;

namespace WizardSync_v2.UserControls
{
        public class WizardButton : Panel
        {
            /// <summary>
            /// Hover state: set on mouse enter, cleared on leave, and read only by OnPaint.
            /// </summary>
            private bool bln_MouseOver;
            private System.ComponentModel.IContainer components;

            public WizardButton()
            {
                // These styles make all painting go through OnPaint into an off-screen buffer, and
                // ResizeRedraw repaints the whole control whenever its size changes.
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.ResizeRedraw, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                this.Cursor = Cursors.Hand;

                this.MouseEnter += new System.EventHandler(WizardButton_MouseEnter);
                this.MouseLeave += new System.EventHandler(WizardButton_MouseLeave);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Rectangle rect;
                // Hovering uses the whole control less one pixel, so the right and bottom edges
                // stay visible. Otherwise the shape is inset 4 pixels on every side: at width 100
                // the rect runs from x 4 to x 95, which is 4 pixels short of 99.
                if (bln_MouseOver)
                {
                    rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
                }
                else
                {
                    rect = new Rectangle(4, 4, this.Width - 9, this.Height - 9);
                }

                var path = Drawing.GetRoundedRectangle(rect, rect.Height / 2);
                // Vertical gradient from faint white at the top to darker translucent black at the
                // bottom, one pixel taller than the shape.
                var brshBorder = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(rect.X, rect.Y, rect.Width, rect.Height + 1), Color.FromArgb(50, 255, 255, 255), Color.FromArgb(100, 0, 0, 0), 90);


                // Highlight strip starts 4 pixels inside the shape and is a quarter of its height
                // tall.
                var shinyRect = new Rectangle(rect.X + 4, rect.Y + 4, rect.Width - 9, rect.Height / 4);
                var shinyPath = Drawing.GetRoundedRectangle(shinyRect, shinyRect.Height);
                var brshShine = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(shinyRect.X, shinyRect.Y - 1, shinyRect.Width, shinyRect.Height + 2), Color.FromArgb(0, 255, 255, 255), Color.FromArgb(60, 255, 255, 255), 90);
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                // Layers in order: solid yellow base, label, shading gradient, highlight, and
                // hover overlay last, so the later layers tint the text.
                e.Graphics.FillPath(Brushes.Yellow, path);

                // draw our label
                var f = new StringFormat();
                f.Alignment = StringAlignment.Center;
                // Font size is a fifth of the control height in points, using integer division:
                // height 50 gives 10 pt.
                using (var fnt = new System.Drawing.Font("Arial", this.Height / 5, FontStyle.Regular, GraphicsUnit.Point))
                    e.Graphics.DrawString("Test Button", fnt, Brushes.Black, new Rectangle(rect.X, rect.Y + rect.Height / 2 - rect.Height / 5, rect.Width, rect.Height), f);

                e.Graphics.FillPath(brshBorder, path);
                e.Graphics.FillPath(brshShine, shinyPath);
                if (bln_MouseOver)
                    using (var brshHover = new SolidBrush(Color.FromArgb(20, 255, 255, 255))) e.Graphics.FillPath(brshHover, path);
                // Release the GDI+ objects created above, since they are not in using blocks.
                f.Dispose();
                brshShine.Dispose();
                shinyPath.Dispose();
                brshBorder.Dispose();
                path.Dispose();
            }

            private void WizardButton_MouseEnter(object sender, System.EventArgs e)
            {
                bln_MouseOver = true;
                this.Invalidate();
            }

            private void WizardButton_MouseLeave(object sender, System.EventArgs e)
            {
                bln_MouseOver = false;
                this.Invalidate();
            }

            private void WizardButton_Paint(object sender, PaintEventArgs e)
            {

            }

            protected override void Dispose(bool disposing)
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            private void InitializeComponent()
            {
                components = new System.ComponentModel.Container();
            }
        }
}
