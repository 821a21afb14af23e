/*
 * A Panel with double-buffered, user-drawn painting that repaints on every resize and can take a
 * transparent back color.
 */
using System.Windows.Forms;

namespace WizardSync_v2.UserControls {
    public class CustomPanel : Panel {
        public CustomPanel() {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint
                | ControlStyles.SupportsTransparentBackColor, true);
        }
    }
}
