/*
 * Custom-paints one row of a sync plan summary list, either as the bold column header or as one
 * plan's name, location count, last run, next run and status. The Paint handler reads the header,
 * selected and hover flags to choose the background, icon and text colour, and lays out five
 * columns as fixed fractions of the control's width. Mouse enter and leave, which do nothing on a
 * header row, flip the hover flag, invalidate to repaint, and build or dispose a tooltip that
 * lists the plan's status and locations. Setting Plan or IsSelected does not repaint; the change
 * shows on the next paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WizardSync_v2.Properties;

namespace WizardSync_v2.UserControls
{
    public partial class SyncSummaryViewRow : UserControl
    {
        /// <summary>
        /// Starts as an empty plan, so a plan row paints that plan's values until a real plan is
        /// assigned.
        /// </summary>
        SyncHelper.SyncPlan obj_Plan = new SyncHelper.SyncPlan();
        /// <summary>
        /// Gets or sets the sync plan shown by this row.
        /// </summary>
        /// <value>The sync plan.</value>
        public SyncHelper.SyncPlan Plan
        {
            get { return obj_Plan; }
            set { obj_Plan = value; }
        }

        private bool bln_MouseOver = false;
        private bool bln_Selected = false;
        private bool bln_Grow = false;
        public bool IsSelected
        {
            get { return bln_Selected; }
            set { bln_Selected = value; }
        }
        
        /// <summary>
        /// Defaults to true, so every new row paints as the header until IsHeader is set to false.
        /// </summary>
        bool bln_Header = true;
        public bool IsHeader
        {
            get { return bln_Header; }
            set { bln_Header = value; }
        }
        #region Constructors & Load
        //-----------------------------------------------------------------------------------
        public SyncSummaryViewRow()
        {
            InitializeComponent();
            //Flicker Control...
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Double buffering with all painting in WM_PAINT removes background-erase flicker;
            // ResizeRedraw matters because the column rectangles scale with Width and the resize
            // timer changes Height.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            bln_Header = true;

        }
        /// <summary>
        /// Forces a first paint once the control is loaded.
        /// </summary>
        private void SyncSummaryViewRow_Load(object sender, EventArgs e)
        {
            //Fire OnPaint method to draw...
            this.Invalidate();
        }
        #endregion
        #region Paint, MouseEnter & MouseLeave
        private void SyncSummaryViewRow_Paint(object sender, PaintEventArgs e)
        {
            //------------------------------------------------------------------------------------
            //Define graphics Path (For rounded corners)...
            System.Drawing.Drawing2D.GraphicsPath graphicsPath;
            //Positioning Rectangle...
            Rectangle rect = new Rectangle(0, 0, this.Width - 2, this.Height - 2);
            //Define additional Rectangles...
            Rectangle rect_Name = new Rectangle(4, 2, Convert.ToInt32(this.Width * 0.3) - 4, this.Height);
            // Columns sit at 0–30%, 30–35%, 35–50%, 50–65% and 65% onward of the width. At the
            // default width of 715, Convert.ToInt32 rounds half to even, so this column starts at
            // 214 (from 214.5) and is 36 wide (from 35.75), and the name column is 214 − 4 = 210
            // wide.
            Rectangle rect_Num = new Rectangle(Convert.ToInt32(this.Width * 0.30), 2, Convert.ToInt32(this.Width * 0.05), this.Height);
            Rectangle rect_LastRun = new Rectangle(Convert.ToInt32(this.Width * 0.35), 2, Convert.ToInt32(this.Width * 0.15), this.Height);
            Rectangle rect_NextRun = new Rectangle(Convert.ToInt32(this.Width * 0.50), 2, Convert.ToInt32(this.Width * 0.15), this.Height);
            // This rectangle runs a full control width past its start, so its text is cut off only
            // by the rounded clip path set before the text is drawn.
            Rectangle rect_Status = new Rectangle(Convert.ToInt32(this.Width * 0.65), 2, Convert.ToInt32(this.Width), this.Height);
            //------------------------------------------------------------------------------------            
            //Define text & colors...
            string str_Name;
            string str_Num;
            string str_LastRun;
            string str_NextRun;
            string str_Status;
            Color clr_Text = Color.White;
            Font fnt_Text = new Font("Arial", 8.25f, FontStyle.Regular);
            //-----------------------------------------------------------------------------------

            //Define graphics to draw smooth curves.
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            //Define GraphicsPath (For rounded corners)...
            graphicsPath = Utilities.Drawing.GetRoundedRectangle(new Rectangle(2, 1, this.Width - 5, this.Height-3),12);

            // The header replaces the default radius-12 path with a radius-6 one over the full
            // rect, fills it steel blue, and uses bold black fixed titles instead of plan data.
            if (bln_Header == true)
            {
                //Setup graphics for paint...
                using (Font fnt_Regular = fnt_Text) fnt_Text = new Font(fnt_Regular.FontFamily, 8.25f, FontStyle.Bold);
                //Define rounded rectangle...
                graphicsPath.Dispose();
                // The earlier path is disposed just before so that only this one remains to be
                // disposed at the end of painting.
                graphicsPath = Utilities.Drawing.GetRoundedRectangle(rect,6);
                //Set graphics color...
                using (SolidBrush brsh_Fill = new SolidBrush(Color.SteelBlue)) e.Graphics.FillPath(brsh_Fill, graphicsPath);
                //Set text...
                clr_Text = Color.Black;
                str_Name = "Plan Name";
                str_Num = "#";
                str_LastRun = "Last Run";
                str_NextRun = "Next Run";
                str_Status = "Status";
                //End If for header paint...
            }
            else
            {
                // Selection takes priority over hover: a selected row gets the outline and star
                // even while the mouse is over it.
                if (bln_Selected == true)
                {
                    //If selected, then draw with star before text...
                    Rectangle rect_star = new Rectangle(rect_Name.X, rect_Name.Y - 1, 16, 16);
                    // Shifts the name text 18 pixels right, a 16-pixel icon plus a 2-pixel gap,
                    // and narrows it by the same amount so it still ends at the 30% boundary.
                    rect_Name = new Rectangle(rect_Name.X + 18, rect_Name.Y, rect_Name.Width - 18, rect_Name.Height);
                    //Define text color...
                    clr_Text = Color.White;
                    e.Graphics.DrawPath(Pens.LightSteelBlue, graphicsPath);
                    e.Graphics.DrawImage(Resources.star_yellow, rect_star);
                }
                else
                {
                    //If the row is not selected, and the mouse is over the control
                    //then highlight the row and draw the wand with the text in yellow...
                    if (bln_MouseOver == true)
                    {
                        Rectangle rect_star_red = new Rectangle(rect_Name.X, rect_Name.Y - 1, 16, 16);
                        rect_Name = new Rectangle(rect_Name.X + 18, rect_Name.Y, rect_Name.Width - 18, rect_Name.Height);
                        //Define text color...
                        clr_Text = Color.Yellow;
                        // Alpha 150 of 255 gives a translucent white wash over the row's rounded
                        // shape rather than an opaque fill.
                        using (SolidBrush brsh_Fill = new SolidBrush(Color.FromArgb(150, 255, 255, 255))) e.Graphics.FillPath(brsh_Fill, graphicsPath);
                        e.Graphics.DrawImage(Resources.magic_wand2, rect_star_red);
                    }

                    //Else the row is not selected and the mouse is not over the control...
                    //then draw without star...do nothing...

                }

                //Create shared text variables...
                str_Name = obj_Plan.Name;
                // The "#" column shows how many locations the plan has, not a row index.
                str_Num = obj_Plan.Locations.Count.ToString();
                str_LastRun = obj_Plan.GetLastRunText();
                str_NextRun = obj_Plan.GetNextRun();
                str_Status = obj_Plan.LastStatus;
                //End If for next else drawing if selected or not...
            }

            //-----------------------------------------------------------------------------------
            //Final painting of the row...
            //Clip drawing to the row's rounded path...
            e.Graphics.SetClip(graphicsPath);
            //Paint a series of text columns...
            SolidBrush brsh_Text = new SolidBrush(clr_Text);
            // All five strings share one font and brush; text past a column rectangle wraps or is
            // cut, and anything outside the rounded path is clipped.
            e.Graphics.DrawString(str_Name, fnt_Text, brsh_Text, rect_Name);
            e.Graphics.DrawString(str_Num, fnt_Text, brsh_Text, rect_Num);
            e.Graphics.DrawString(str_LastRun, fnt_Text, brsh_Text, rect_LastRun);
            e.Graphics.DrawString(str_NextRun, fnt_Text, brsh_Text, rect_NextRun);
            e.Graphics.DrawString(str_Status, fnt_Text, brsh_Text, rect_Status);
            //Reset the clip...
            e.Graphics.ResetClip();
            // The brush, the font (bold in header mode) and the path were all created in this
            // handler, so they are disposed here after drawing finishes.
            brsh_Text.Dispose();
            fnt_Text.Dispose();
            graphicsPath.Dispose();
            //-----------------------------------------------------------------------------------
        }
        private void SyncSummaryViewRow_MouseEnter(object sender, EventArgs e)
        {
            // Header rows ignore hover, so they never highlight or show a tooltip.
            if (bln_Header != true)
            {
                //Set the mouseover indicator...
                bln_MouseOver = true;
                //Refresh the control...
                this.Invalidate();

                //Set the tooltip...                
                toolTip1 = new ToolTip();
                // Any status containing "Error:" gets the error icon; every other status,
                // including an empty one, gets the info icon.
                if(obj_Plan.LastStatus.Contains("Error:"))
                    toolTip1.ToolTipIcon = ToolTipIcon.Error;
                else
                    toolTip1.ToolTipIcon = ToolTipIcon.Info;


                // For example, a plan with two locations gives a status line followed by "Location
                // 1 (direction): name" and "Location 2 (direction): name", numbered from 1 in list
                // order.
                string str_ToolTip = "Last Status: " + obj_Plan.LastStatus;
                int i = 1;
                foreach (SyncHelper.SyncLocation loc in obj_Plan.Locations)
                {
                    str_ToolTip += "\r\n" + "Location " + i.ToString() + " (" + loc.Direction + "): " + loc.Name; 
                    i = i + 1;
                }

                // The tooltip title is the plan name, and the body set next is attached to this
                // control.
                toolTip1.ToolTipTitle = obj_Plan.Name;
                toolTip1.SetToolTip(this, str_ToolTip);
            }
        }
        /// <summary>
        /// Disposes the tooltip built on mouse enter so it stops appearing once the pointer leaves.
        /// </summary>
        private void SyncSummaryViewRow_MouseLeave(object sender, EventArgs e)
        {
            if (bln_Header != true)
            {
                //Reset the mouseover indicator...
                bln_MouseOver = false;
                //Refresh the control...
                this.Invalidate();

                //Remove the tooltip...
                toolTip1.Dispose();

            }
        }
        #endregion
        #region Growth Animation
        /// <summary>
        /// Moves Height one pixel per tick toward 25 when growing or 20 when shrinking, then
        /// disables the timer at the bound; going from 20 to 25 takes five ticks, plus one more
        /// tick to stop.
        /// </summary>
        private void tmr_Resize_Tick(object sender, EventArgs e)
        {
            if (bln_Grow == true)
            {
                // Checked before incrementing, so the height stops at exactly 25 and does not
                // overshoot.
                if (this.Height < 25)
                {
                    this.Height = Height + 1;
                }
                else
                {
                    tmr_Resize.Enabled = false;
                }
            }
            else
            {
                // A height already at or below 20 just stops the timer without changing the size.
                if (this.Height > 20)
                {
                    this.Height = Height - 1;
                }
                else
                {
                    tmr_Resize.Enabled = false;
                }
            }
        }
        #endregion
    }
}
