using System.Windows.Forms;

namespace WizardSyncWrapper.UserControls {
    internal class CustomPanel : Panel {
        public CustomPanel() {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint
                | ControlStyles.SupportsTransparentBackColor, true);
        }
    }
}
