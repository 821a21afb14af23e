/*
 * Edits a sync schedule: a type chosen by three radio buttons, a start time, and a recurrence
 * interval given as a count plus a unit. GetSchedule reads the controls into a new SyncSchedule,
 * storing type and unit as ints from ScheduleType and ScheduleInterval. SetSchedule writes such an
 * object back the same way. A shared CheckedChanged handler shows or hides the start-time and
 * recurrence panels to match the chosen type.
 */
using System;
using System.Windows.Forms;
using SyncHelper;

namespace WizardSync_v2.WizardControls
{
    public partial class WizardScheduler : UserControl
    {
        public WizardScheduler()
        {
            InitializeComponent();

            // The control paints itself double-buffered, entirely within WM_PAINT, redraws on
            // resize and allows transparent back colors.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);



        }

        void FillList()
        {
        }



        private void WizardScheduler_Load(object sender, EventArgs e)
        {
            FillList();

            // If no type is set, for example before SetSchedule has run, Recurring is picked.
            // Checking it raises the shared handler, so the panels match.
            if (!rb_Manual.Checked && !rb_OneTime.Checked && !rb_Recurring.Checked)
            {
                rb_Recurring.Checked = true;
            }
        }

        private void CustomPanel1_Paint(object sender, PaintEventArgs e)
        {
            
        }

        private void rb_Manual_CheckedChanged(object sender, EventArgs e)
        {
            // This handler is wired to all three type buttons and reads their current state rather
            // than the sender. Manual hides both panels, One Time shows only the start time, and
            // Recurring shows both.
            if (rb_Manual.Checked)
            {
                pnl_StartTime.Visible = false;
                pnl_Recurring.Visible = false;
            }
            else
            {
                pnl_StartTime.Visible = true;
                pnl_Recurring.Visible = rb_Recurring.Checked;
            }
        }

        /// <summary>
        /// Serialize to SyncSchedule object
        /// </summary>
        public SyncSchedule GetSchedule()
        {
            SyncSchedule obj_Schedule = new SyncSchedule();

            if (rb_Manual.Checked)
            {
                obj_Schedule.Type = (int)ScheduleType.Manual;
            }
            else if (rb_OneTime.Checked)
            {
                obj_Schedule.Type = (int)ScheduleType.OneTime;
            }
            else if (rb_Recurring.Checked)
            {
                obj_Schedule.Type = (int)ScheduleType.Recurring;
            }

            obj_Schedule.StartTime = dtp_Start.Value;
            // The count box has a minimum of 1 and starts at 30, with Minute(s) checked, so an
            // untouched recurring schedule is every 30 minutes.
            obj_Schedule.Interval = Convert.ToInt32(numericUpDown1.Value);

            if (rb_Minute.Checked)
            {
                obj_Schedule.IntervalSpan = (int)ScheduleInterval.Minutes;
            }
            else if (rb_Hour.Checked)
            {
                obj_Schedule.IntervalSpan = (int)ScheduleInterval.Hours;
            }
            else if (rb_Day.Checked)
            {
                obj_Schedule.IntervalSpan = (int)ScheduleInterval.Days;
            }
            else if (rb_Week.Checked)
            {
                obj_Schedule.IntervalSpan = (int)ScheduleInterval.Weeks;
            }
           

            return obj_Schedule;
        }

        /// <summary>
        /// Restore from SyncSchedule object
        /// </summary>
        public void SetSchedule(SyncSchedule obj_Schedule)
        {
            // A Type matching none of the three enum values leaves the type buttons as they were,
            // and the same holds for IntervalSpan below.
            if (obj_Schedule.Type == (int)ScheduleType.Manual)
            {
                rb_Manual.Checked = true;
            }
            else if (obj_Schedule.Type == (int)ScheduleType.OneTime)
            {
                rb_OneTime.Checked = true;
            }
            else if (obj_Schedule.Type == (int)ScheduleType.Recurring)
            {
                rb_Recurring.Checked = true;
            }

            dtp_Start.Value = obj_Schedule.StartTime;
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its Minimum and
            // Maximum, so an Interval below 1 or above the box's Maximum fails here.
            numericUpDown1.Value =obj_Schedule.Interval ;


            if (obj_Schedule.IntervalSpan == (int)ScheduleInterval.Minutes)
            {
                rb_Minute.Checked = true;
            }
            else if (obj_Schedule.IntervalSpan == (int)ScheduleInterval.Hours)
            {
                rb_Hour.Checked = true;
            }
            else if (obj_Schedule.IntervalSpan == (int)ScheduleInterval.Days)
            {
                rb_Day.Checked = true;
            }
            else if (obj_Schedule.IntervalSpan == (int)ScheduleInterval.Weeks)
            {
                rb_Week.Checked = true;
            }
                
        }

        public bool IsCredentialsRequired
        {
            get
            {
                // Only the log-on and log-off options count here; the other checkboxes have no
                // effect.
                return chk_SyncOnLogoff.Checked || chk_SyncOnLogon.Checked ;


            }
        }
    }
}
