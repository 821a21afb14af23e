/*
 * A WinForms card control that paints one sync plan as a rounded, shadowed, gradient-filled tile
 * and routes its context-menu commands to the main form's summary object. Hover and selection
 * flags pick how the tile is painted. Mouse enter and leave toggle the hover flag, repaint, and
 * build or drop a tooltip describing the plan's last status and locations. Opening the menu
 * simulates hover and makes this card's Plan the summary's current plan, so the items that call
 * the summary act on this card. A timer can step the height one pixel at a time between two
 * bounds.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;
using SyncHelper;
using WizardSync_v2.Forms;
using WizardSync_v2.Properties;
using WizardSync_v2.Utilities;

#endregion

namespace WizardSync_v2.UserControls
{
    /// <summary>
    /// Card for one sync plan. It paints itself, and its context menu acts on the main form's
    /// current plan, which opening the menu sets to this card's Plan.
    /// </summary>
    public class SyncPlanBrowserCard : UserControl
    {
        /// <summary>
        /// Container that owns the designer-created tooltip, timer and menu, so Dispose can release
        /// them together.
        /// </summary>
        private IContainer components;
        private ToolTip toolTip1;
        private Timer tmr_Resize;
        private ContextMenuStrip BrowserCardPopup;
        private ToolStripMenuItem viewstatus;
        private ToolStripMenuItem preview;
        private ToolStripMenuItem runsync;
        private ToolStripMenuItem editplan;
        private ToolStripMenuItem setpassword;
        private ToolStripMenuItem deleteplan;
        /// <summary>
        /// Starts as an empty plan rather than null, so Paint and the tooltip can read Name before
        /// Plan is assigned.
        /// </summary>
        private SyncPlan obj_Plan = new SyncPlan();
        private bool bln_MouseOver;
        private bool bln_Selected;
        private bool bln_Header = true;
        private bool bln_Grow;

        public SyncPlanBrowserCard()
        {
            InitializeComponent();
            // These styles let the Paint handler draw the whole card into a buffer, and repaint it
            // on every resize, because each rectangle it draws is computed from Width and Height.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public bool IsHeader
        {
            get { return bln_Header; }
            set { bln_Header = value; }
        }

        /// <summary>
        /// The setter only stores the flag and does not invalidate, so the selected look appears on
        /// the next repaint.
        /// </summary>
        public bool IsSelected
        {
            get { return bln_Selected; }
            set { bln_Selected = value; }
        }

        /// <summary>
        /// The setter does not repaint or rebuild the tooltip; the new plan shows on the next paint
        /// and the next mouse enter.
        /// </summary>
        public SyncPlan Plan
        {
            get { return obj_Plan; }
            set { obj_Plan = value; }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tmr_Resize = new System.Windows.Forms.Timer(this.components);
            this.BrowserCardPopup = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.viewstatus = new System.Windows.Forms.ToolStripMenuItem();
            this.preview = new System.Windows.Forms.ToolStripMenuItem();
            this.runsync = new System.Windows.Forms.ToolStripMenuItem();
            this.editplan = new System.Windows.Forms.ToolStripMenuItem();
            this.setpassword = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteplan = new System.Windows.Forms.ToolStripMenuItem();
            this.BrowserCardPopup.SuspendLayout();
            this.SuspendLayout();
            // 
            // tmr_Resize
            // 
            this.tmr_Resize.Tick += new System.EventHandler(this.tmr_Resize_Tick);
            // 
            // BrowserCardPopup
            // 
            this.BrowserCardPopup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewstatus,
            this.preview,
            this.runsync,
            this.editplan,
            this.setpassword,
            this.deleteplan});
            this.BrowserCardPopup.Name = "BrowserCardPopup";
            this.BrowserCardPopup.ShowImageMargin = false;
            this.BrowserCardPopup.Size = new System.Drawing.Size(128, 158);
            this.BrowserCardPopup.Opening += new System.ComponentModel.CancelEventHandler(this.BrowserCardPopup_Opening);
            // 
            // viewstatus
            // 
            this.viewstatus.Name = "viewstatus";
            this.viewstatus.Size = new System.Drawing.Size(127, 22);
            this.viewstatus.Text = "View Status";
            this.viewstatus.Click += new System.EventHandler(this.viewstatus_Click);
            // 
            // preview
            // 
            this.preview.Name = "preview";
            this.preview.Size = new System.Drawing.Size(127, 22);
            this.preview.Text = "Preview";
            this.preview.Click += new System.EventHandler(this.preview_Click);
            // 
            // runsync
            // 
            this.runsync.Name = "runsync";
            this.runsync.Size = new System.Drawing.Size(127, 22);
            this.runsync.Text = "Run Sync";
            this.runsync.Click += new System.EventHandler(this.runsync_Click);
            // 
            // editplan
            // 
            this.editplan.Name = "editplan";
            this.editplan.Size = new System.Drawing.Size(127, 22);
            this.editplan.Text = "Edit Plan";
            this.editplan.Click += new System.EventHandler(this.editplan_Click);
            // 
            // setpassword
            // 
            this.setpassword.Name = "setpassword";
            this.setpassword.Size = new System.Drawing.Size(127, 22);
            this.setpassword.Text = "Set Password";
            this.setpassword.Click += new System.EventHandler(this.setpassword_Click);
            // 
            // deleteplan
            // 
            this.deleteplan.Name = "deleteplan";
            this.deleteplan.Size = new System.Drawing.Size(127, 22);
            this.deleteplan.Text = "Delete Plan";
            this.deleteplan.Click += new System.EventHandler(this.deleteplan_Click);
            // 
            // SyncPlanBrowserCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.ContextMenuStrip = this.BrowserCardPopup;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "SyncPlanBrowserCard";
            this.Size = new System.Drawing.Size(246, 59);
            this.Load += new System.EventHandler(this.SyncPlanBrowserCard_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SyncPlanBrowserCard_Paint);
            this.MouseEnter += new System.EventHandler(this.SyncPlanBrowserCard_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.SyncPlanBrowserCard_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SyncPlanBrowserCard_MouseMove);
            this.BrowserCardPopup.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private void SyncPlanBrowserCard_Paint(object sender, PaintEventArgs e)
        {
            // Card and shadow share one size, 8 pixels smaller than the control, with the shadow
            // offset by 4; at the default 246x59 the card is 238x51 at the origin and the shadow
            // sits at (4,4).
            Rectangle cardRectangle = new Rectangle(0, 0, Width - 8, Height - 8);
            Rectangle shadowRectangle = new Rectangle(4, 4, Width - 8, Height - 8);
            GraphicsPath cardPath = Drawing.GetRoundedRectangle(cardRectangle, 12);
            GraphicsPath shadowPath = Drawing.GetRoundedRectangle(shadowRectangle, 12);
            LinearGradientBrush br;
            string text = obj_Plan.Name;
            Color planTextColor = Color.White;
            // A new font is made on every paint and disposed at the end of the handler.
            var fnt = new Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Point);
            // Text is centred vertically in the card with integer halving of the card height: for
            // a card 51 high and text measuring 16, the top is 25 - 8 = 17.
            SizeF textSize = e.Graphics.MeasureString(text, fnt, Width - 10);
            var textRect = new Rectangle(4,
                                         Convert.ToInt32((cardRectangle.Height/2) - (textSize.Height/2)),
                                         Width - 12,
                                         Height);
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            // The shadow is filled first so the card drawn over it leaves only the offset right
            // and bottom edges visible.
            using (var shadowBrush = new SolidBrush(Color.FromArgb(50, 0, 0, 0))) e.Graphics.FillPath(shadowBrush, shadowPath);
            // Selection wins over hover; both move the text to x=38 and narrow its wrap width to
            // Width-44 to leave room for a 32-pixel icon at x=4.
            if (bln_Selected)
            {
                textSize = e.Graphics.MeasureString(text, fnt, Width - 44);
                textRect = new Rectangle(38,
                                         Convert.ToInt32((cardRectangle.Height/2) - (textSize.Height/2)),
                                         Width - 44,
                                         Height);
                // The icon is centred on the card's height: with a card 51 high its top is 25 - 16
                // = 9.
                var imgLoc = new Rectangle(4,
                                           (cardRectangle.Height/2) - 16,
                                           32,
                                           32);
                // Each of the three branches assigns br, which is why it can be disposed
                // unconditionally after drawing.
                br = new LinearGradientBrush(cardRectangle, Color.SteelBlue, Color.Black, 45f);
                e.Graphics.FillPath(br, cardPath);
                e.Graphics.DrawPath(Pens.Gold, cardPath);
                e.Graphics.DrawImage(Resources.star_yellow1, imgLoc);
                planTextColor = Color.Gold;
            }
            else if (bln_MouseOver)
            {
                textSize = e.Graphics.MeasureString(text, fnt, Width - 44);
                textRect = new Rectangle(38,
                                         Convert.ToInt32((cardRectangle.Height/2) - (textSize.Height/2)),
                                         Width - 44,
                                         Height);
                var imgLoc = new Rectangle(4,
                                           (cardRectangle.Height/2) - 16,
                                           32,
                                           32);
                br = new LinearGradientBrush(cardRectangle, Color.SteelBlue, Color.Black, 45f);
                e.Graphics.FillPath(br, cardPath);
                e.Graphics.DrawPath(Pens.White, cardPath);
                e.Graphics.DrawImage(Resources.magic_wand21, imgLoc);
            }
            else
            {
                br = new LinearGradientBrush(cardRectangle, Color.SlateGray, Color.Black, 45f);
                e.Graphics.FillPath(br, cardPath);
                e.Graphics.DrawPath(Pens.White, cardPath);
            }
            // Text is drawn last so it lies over the gradient fill, in gold when selected and
            // white otherwise.
            using (var textBrush = new SolidBrush(planTextColor)) e.Graphics.DrawString(text, fnt, textBrush, textRect);
            br.Dispose();
            fnt.Dispose();
            cardPath.Dispose();
            shadowPath.Dispose();
        }

        private void SyncPlanBrowserCard_MouseEnter(object sender, EventArgs e)
        {
            bln_MouseOver = true;
            Invalidate();
            // A new ToolTip is built on every enter and disposed in MouseLeave; the one before it is
            // disposed here, since opening the menu enters again without a leave.
            toolTip1.Dispose();
            toolTip1 = new ToolTip();
            // Any status containing "Error:" switches the tooltip to the error icon; all other
            // statuses use the info icon.
            if (obj_Plan.LastStatus.Contains("Error:"))
                toolTip1.ToolTipIcon = ToolTipIcon.Error;
            else
                toolTip1.ToolTipIcon = ToolTipIcon.Info;
            // Builds text such as "Last Status: OK" followed by one line per location, numbered
            // from 1, in the form "Location 1 (direction): name".
            String st = "Last Status: " + obj_Plan.LastStatus;
            int i = 1;
            foreach (SyncLocation loc in obj_Plan.Locations)
            {
                st = st + "\r\nLocation " + i + " (" + loc.Direction + "): " + loc.Name;
                i++;
            }
            toolTip1.ToolTipTitle = obj_Plan.Name;
            toolTip1.SetToolTip(this, st);
        }

        private void SyncPlanBrowserCard_MouseLeave(object sender, EventArgs e)
        {
            bln_MouseOver = false;
            Invalidate();
            // Disposing the tooltip stops it showing after the pointer leaves; the next enter
            // builds a fresh one.
            toolTip1.Dispose();
        }

        /// <summary>
        /// Moves the height one pixel per tick, up to 25 when growing or down to 20 when shrinking,
        /// then stops the timer; growing from 20 takes five ticks.
        /// </summary>
        private void tmr_Resize_Tick(object sender, EventArgs e)
        {
            if (bln_Grow == true)
            {
                if (Height < 25)
                    Height = Height + 1;
                else
                    tmr_Resize.Enabled = false;
            }
            else
            {
                if (Height > 20)
                    Height = Height - 1;
                else
                    tmr_Resize.Enabled = false;
            }
        }

        private void SyncPlanBrowserCard_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void SyncPlanBrowserCard_Load(object sender, EventArgs e)
        {
            // Run Sync and Preview take the main form's flag once, when the card loads.
            runsync.Enabled = Globals.frm_Main.isControlEnabled;
            preview.Enabled = Globals.frm_Main.isControlEnabled;
        }

        private void viewstatus_Click(object sender, EventArgs e)
        {
            // Like the other summary commands, this acts on the summary's current plan, which the
            // menu's Opening handler has set to this card's Plan.
            Globals.frm_Main.obj_WizardSummary.ViewStatus();
        }

        private void preview_Click(object sender, EventArgs e)
        {
            Globals.frm_Main.obj_WizardSummary.RunPreview();
        }

        private void runsync_Click(object sender, EventArgs e)
        {
            Globals.frm_Main.obj_WizardSummary.RunSync();
        }

        private void editplan_Click(object sender, EventArgs e)
        {
            Globals.frm_Main.obj_WizardSummary.EditPlan();
        }

        private void setpassword_Click(object sender, EventArgs e)
        {
            // Works on the summary's current plan (this card's Plan). It is stored only on OK
            // with a changed value, and IsNew is then set.
            if (Globals.frm_Main.obj_WizardSummary.obj_CurrentPlan != null)
            {
                var setpaswd = new SetPasForm();
                setpaswd.password = Globals.frm_Main.obj_WizardSummary.obj_CurrentPlan.PlanPassword;
                if (
                    (setpaswd.ShowDialog() == DialogResult.OK) &&
                    (setpaswd.password != Globals.frm_Main.obj_WizardSummary.obj_CurrentPlan.PlanPassword))
                {
                    Globals.frm_Main.obj_WizardSummary.obj_CurrentPlan.PlanPassword = setpaswd.password;
                    Globals.frm_Main.obj_WizardSummary.obj_CurrentPlan.IsNew = true;
                }
            }
        }

        private void deleteplan_Click(object sender, EventArgs e)
        {
            // Deletion runs only when the main form's password check returns true, and it removes
            // the main form's selected plan.
            if (Globals.frm_Main.PlanPasswordVerified())
                Globals.frm_Main.DeleteSelectedPlan();
        }

        private void BrowserCardPopup_Opening(object sender, CancelEventArgs e)
        {
            // Simulates hover so the card highlights and the tooltip is rebuilt while the menu
            // opens. The card's plan becomes the current one, which the menu items act on. The
            // menu is cancelled when there is no current plan.
            OnMouseEnter(null);
            // The plan is reloaded only when it changes, so right-clicking the same card again
            // does not load it a second time.
            if (Globals.frm_Main.obj_WizardSummary.obj_CurrentPlan != obj_Plan)
            {
                Globals.frm_Main.obj_WizardSummary.obj_CurrentPlan = obj_Plan;
                Globals.frm_Main.obj_WizardSummary.LoadPlan(false);
            }
            // The current plan can still be null here if Plan was set to null, and then no menu is
            // shown.
            if (Globals.frm_Main.obj_WizardSummary.obj_CurrentPlan == null)
                e.Cancel = true;
        }
    }
}
