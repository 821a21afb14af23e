/*
 * Shows the progress of a sync plan. A host assigns obj_Plan and the outside totalprogbar and
 * totaltimeleft, then calls UpdateStatus again and again. When the plan's ProgressType is "All"
 * and a Processor exists, UpdateStatus shows the copy panel and fills its labels and bars from the
 * processor's counters; otherwise it shows the scanning panel. GetTimeLeft works out speed and
 * time remaining. It makes a fresh estimate at most once per ten-second sample and counts the
 * stored estimate down in between. It leaves the speed in iSpeed, which UpdateStatus reads only
 * after calling it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WizardSync_v2.Properties;

namespace WizardSync_v2.UserControls
{
    public partial class SyncStatus : UserControl
    {
        public SyncHelper.SyncPlan obj_Plan = new SyncHelper.SyncPlan();
        string str_LastStatus = "";
        TimeSpan ts = new TimeSpan(0);
        /// <summary>
        /// Starts at construction time, so the first ten-second sample is due ten seconds after the
        /// control is created.
        /// </summary>
        DateTime dt_LastSample = DateTime.Now; 
        DateTime dt_LastCheck;
        /// <summary>
        /// The last estimate, kept as a time of day on 1900-01-01 so it can be formatted as
        /// HH:mm:ss. dt_LastCheck holds the moment that estimate was made.
        /// </summary>
        DateTime dt_TimeLeft;
        double iSpeed;

        public SyncStatus()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            // Replaces the designer's white backgr of the total bar with a half-transparent green
            // (alpha 150).
            obj_TotalProgress.backgr = Color.FromArgb(150, 0, 255, 0);

        }


        private string GetTimeLeft(string LastStatus)
        {
            try
            {
                double iTotalByteSize = obj_Plan.Processor.TotalFileSizeToCopy;
                double iBytesCopied = obj_Plan.Processor.SizeCopied;
                DateTime dt_StartedTime = obj_Plan.Processor.Started;

                ts = DateTime.Now.Subtract(dt_StartedTime);

                double iCopiedTimeInSec = ts.TotalSeconds;

                // Bits per second scaled by 1048576, shown as Mb/s. For example, 10,485,760 bytes
                // in 10 s gives 83,886,080 bits / 10 / 1048576 = 8.00.
                iSpeed = (iBytesCopied * 8) / iCopiedTimeInSec / 1048576.0;

                bool bCheckPreviousCheckTime = false;
                TimeSpan lastts = DateTime.Now.Subtract(dt_LastSample);
                // A new estimate is allowed only once more than ten seconds have passed since the
                // last sample.
                if (lastts.TotalSeconds > 10)
                {
                    bCheckPreviousCheckTime = true;
                    dt_LastSample = DateTime.Now;
                }

                // Counts down unless a sample is due and the status has changed. Before the first
                // estimate, dt_TimeLeft and dt_LastCheck are both default, so the subtraction
                // falls below DateTime.MinValue, and the catch returns "(Calculating)".
                if (str_LastStatus == LastStatus || bCheckPreviousCheckTime == false)
                {
                    if (ts.Ticks != 0)
                    {
                        TimeSpan lastticks = DateTime.Now.Subtract(dt_LastCheck);
                        // The countdown stops at 00:00:00 rather than wrapping to the day before.
                        DateTime dt_Left = dt_TimeLeft.AddSeconds(-1 * lastticks.TotalSeconds);
                        return (dt_Left < dt_TimeLeft.Date ? dt_TimeLeft.Date : dt_Left).ToString("HH:mm:ss");
                    }
                }

                // With nothing copied yet there is no rate to extrapolate from.
                if (iBytesCopied == 0 || bCheckPreviousCheckTime == false)
                {
                    return "(Calculating)";
                }

                dt_LastCheck = DateTime.Now;

                double Sec = 0;
                double hours = 0;
                double mins = 0;

                // Assumes the rate so far holds. For example, 60 s elapsed with 25 of 100 MB
                // copied gives 60 * 75 / 25 = 180 s, which the next lines split into 0 h 3 min 0 s
                // and show as "00:03:00".
                Sec = iCopiedTimeInSec * (iTotalByteSize - iBytesCopied) / iBytesCopied;

                hours = Math.Floor(Sec / (60 * 60));
                Sec -= hours * 60 * 60;

                mins = Math.Floor(Sec / 60);

                Sec = Math.Floor(Sec - mins * 60);

                ts = new TimeSpan(Convert.ToInt32(hours), Convert.ToInt32(mins), Convert.ToInt32(Sec));

                // An estimate of 24 hours or more makes this DateTime constructor throw, and the
                // catch returns "(Calculating)".
                dt_TimeLeft = new DateTime(1900, 1, 1, Convert.ToInt32(hours), Convert.ToInt32(mins), Convert.ToInt32(Sec));


                return dt_TimeLeft.ToString("HH:mm:ss");
            }
            catch
            {
            }

            return "(Calculating)";
        }


        /// <summary>
        /// Controls outside this one that UpdateStatus writes in copy mode, so the host must assign
        /// them before calling it.
        /// </summary>
        public CustomProgressBar totalprogbar { get; set; }
        public Label totaltimeleft { get; set; }

        public void UpdateStatus()
        {
            // Both panels fill the control, and only visibility picks which one shows.
            pnl_Scan.Dock = DockStyle.Fill;
            pnl_Copy.Dock = DockStyle.Fill;

            if (obj_Plan.ProgressType == "All")
            {
                pnl_Copy.Visible = true;
                pnl_Scan.Visible = false;

                if (obj_Plan != null)
                {
                    if (obj_Plan.Processor != null)
                    {
                        // Counts for the current location only; the total bar below sums every
                        // location in the plan.
                        int iTotalFilesToCopy = (obj_Plan.Processor.CurrentLocation.UpdateFiles + obj_Plan.Processor.CurrentLocation.NewFiles);
                        int iCurrentFileCopied = obj_Plan.Processor.LocationFilesCopied;

                        labelNew.Text = obj_Plan.Processor.CurrentLocation.NewFiles.ToString();
                        labelUpdated.Text = obj_Plan.Processor.CurrentLocation.UpdateFiles.ToString();
                        labelToValue.Text = obj_Plan.Processor.CurrentLocation.RootFolder;
                        // The folder of the file being copied, and the location it goes to.
                        lbl_CurrentFolder.Text = string.Format("Copying from {0} to {1}", obj_Plan.strFromFolder,
                            obj_Plan.Processor.CurrentLocation.RootFolder);
                        lbl_Current.Text = "Sync Started: " + obj_Plan.Processor.Started.ToString();

                        if (obj_Plan.InPauseState)
                        {
                            lbl_Time.Text = "In Paused State";
                            totaltimeleft.Text = lbl_Time.Text;
                            labelSpeedValue.Text = lbl_Time.Text;
                        }
                        else
                        {
                            lbl_Time.Text = "Estimated Time Remaining: " + GetTimeLeft(obj_Plan.LastStatus);
                            // Calling GetTimeLeft a second time lands inside the sample window the
                            // first call may have just opened, so it counts down from the same
                            // stored estimate.
                            totaltimeleft.Text = string.Format("{0} left", GetTimeLeft(obj_Plan.LastStatus));
                            // iSpeed was set by the GetTimeLeft calls just above, so this line
                            // must stay after them.
                            labelSpeedValue.Text = string.Format("{0:0.00}Mb/s", iSpeed);
                        }

                        lbl_sizeCopied.Text = "Size Copied:" + obj_Plan.Processor.SizeCopied.ToString() + "/" +
                            obj_Plan.Processor.TotalFileSizeToCopy.ToString();

                        labelDataCopiedValue.Text = string.Format("{0} from {1}",
                           Utilities.Globals.GETtxtSize(obj_Plan.Processor.SizeCopied),
                           Utilities.Globals.GETtxtSize(obj_Plan.Processor.TotalFileSizeToCopy));





                        obj_CurrentFileProgress.Value = obj_Plan.Processor.CurrentFileProgressValue;

                        str_LastStatus = obj_Plan.LastStatus;

                        // The bars take a fraction from 0 to 1, not a percentage. A zero total
                        // shows an empty bar instead of dividing by zero.
                        if (iTotalFilesToCopy > 0)
                            obj_CurrentFolderProgress.Value = Convert.ToDouble(iCurrentFileCopied) / iTotalFilesToCopy;
                        else
                            obj_CurrentFolderProgress.Value = 0;

                        obj_CurrentFolderProgress.Text = iCurrentFileCopied.ToString("#,##0") + " of " + iTotalFilesToCopy.ToString("#,##0") + " files copied...";


                        iTotalFilesToCopy = 0;
                        foreach (SyncHelper.SyncLocation Loc in obj_Plan.Locations)
                        {
                            iTotalFilesToCopy += (Loc.UpdateFiles + Loc.NewFiles);
                        }

                        iCurrentFileCopied = obj_Plan.Processor.TotalFilesCopied;

                        if (iTotalFilesToCopy > 0)
                            totalprogbar.Value = Convert.ToDouble(iCurrentFileCopied) / iTotalFilesToCopy;
                        else
                            totalprogbar.Value = 0;

                        int remaining = 0;
                        int percentage = 0;
                        try
                        {
                            // Integer percentage, for example 37 of 120 files gives 3700 / 120 =
                            // 30, so 70 is left. With a total of zero, the division throws, the
                            // catch swallows it, and both stay 0.
                            percentage = (iCurrentFileCopied * 100) / iTotalFilesToCopy;
                            remaining = 100 - percentage;
                        }
                        catch { }

                        totalprogbar.Text = string.Format("done:{0}%         left:{1}%", percentage, remaining);
                        // Replaces the plan status stored at 495, so the next GetTimeLeft call
                        // compares against this progress text.
                        str_LastStatus = string.Format("done:{0}%         left:{1}%", percentage, remaining);
                        // Returns early so the copy panel stays visible. The lines after run only
                        // when there is no Processor yet.
                        return;
                    }
                    pnl_Copy.Visible = false;
                    pnl_Scan.Visible = true;
                }
            }
            else 
            {
                pnl_Copy.Visible = false;
                pnl_Scan.Visible = true;
            }
        }

      

        private void SyncStatus_Load(object sender, EventArgs e)
        {

        }

        private void obj_CurrentFolderProgress_Load(object sender, EventArgs e)
        {

        }

        private void lbl_Time_Click(object sender, EventArgs e)
        {

        }

        private void customPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Also clears InPauseState, so UpdateStatus stops showing the paused text.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            obj_Plan.StopSync = true;
            obj_Plan.InPauseState = false;
        }
    }
}
