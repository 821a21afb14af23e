/*
 * A three-step dialog that edits a plan: its locations, its schedule, then its name. All three
 * steps sit at the same place, and ShowStep only toggles which one is visible, using int_Step as
 * the shared position that the Back and Next buttons move. The caller sets obj_Job before
 * ShowDialog, because Load reads it. The steps work on copies and defaults, and obj_Job is written
 * only when Finish is clicked, so Cancel leaves it unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SyncHelper;
using WizardSync_v2.WizardControls;

namespace WizardSync_v2.Forms
{
    /// <summary>
    /// The plan wizard: choose the locations (WizardSelectFolders), then when the plan runs
    /// (WizardScheduler), then its name. It writes them into obj_Job and returns OK on Finish; a new
    /// plan is given the two empty locations the first step fills.
    /// </summary>
    public class WizardForm : Form
    {
        /// <summary>
        /// A new empty plan unless the caller replaces it before the form loads, as
        /// MainForm.NewPlan does.
        /// </summary>
        public SyncPlan obj_Job = new SyncPlan();
        public Button btn_Next;
        private Button btn_Back;
        private Label lbl_Title;
        private WizardSelectFolders obj_SelectFolders;
        private WizardScheduler obj_Scheduler;
        private Panel pnl_Name;
        private TextBox txt_Name;
        /// <summary>
        /// 0 is locations, 1 is schedule, 2 is name. ShowStep indexes its title array with it, so
        /// it must stay within 0 to 2; Back is disabled at 0 and Next stops at 2.
        /// </summary>
        private int int_Step;

        public WizardForm()
        {
            this.Text = "Backup/Sync Plan Wizard";
            this.ClientSize = new Size(500, 500);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.lbl_Title = new Label { Location = new Point(15, 12), AutoSize = true, Font = new Font(this.Font.FontFamily, 11f, FontStyle.Bold) };
            // The steps keep their designer size, which the font on this system has scaled; the
            // form is fitted around them below.
            this.obj_SelectFolders = new WizardSelectFolders { Location = new Point(15, 45) };
            this.obj_Scheduler = new WizardScheduler { Location = new Point(15, 45) };
            // Takes the scheduler's size so the name step fills the same area as the others.
            this.pnl_Name = new Panel { Location = new Point(15, 45), Size = this.obj_Scheduler.Size };
            this.txt_Name = InputForm.AddField(this.pnl_Name, "Plan name:", 10);
            // Whitespace-only names count as empty, so "  " keeps Next disabled. The handler also
            // fires when Load sets the name.
            this.txt_Name.TextChanged += delegate { this.btn_Next.Enabled = this.txt_Name.Text.Trim() != ""; };
            this.btn_Back = new Button { Text = "< Back", Location = new Point(249, 462) };
            this.btn_Back.Click += delegate { this.ShowStep(this.int_Step - 1); };
            this.btn_Next = new Button { Text = "Next >", Location = new Point(330, 462) };
            this.btn_Next.Click += new EventHandler(this.btn_Next_Click);
            Button btn_Cancel = new Button { Text = "Cancel", Location = new Point(411, 462), DialogResult = DialogResult.Cancel };
            this.Controls.AddRange(new Control[] { this.lbl_Title, this.btn_Back, this.btn_Next, btn_Cancel });
            foreach (Button btn in new Button[] { this.btn_Back, this.btn_Next, btn_Cancel })
                btn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // Width is the right edge of the wider step plus a 15-pixel margin, and height is the
            // lower bottom edge plus 55 for the button row. The buttons were anchored bottom-right
            // beforehand, so this resize moves them and keeps the gap they had in the 500 by 500
            // layout.
            this.ClientSize = new Size(Math.Max(this.obj_SelectFolders.Right, this.obj_Scheduler.Right) + 15,
                Math.Max(this.obj_SelectFolders.Bottom, this.obj_Scheduler.Bottom) + 55);
            this.CancelButton = btn_Cancel;
            this.Load += new EventHandler(this.WizardForm_Load);
        }

        private void WizardForm_Load(object sender, EventArgs e)
        {
            // A new plan gets two empty locations for the first step to fill; a plan that already
            // has two or more is left as it is.
            while (this.obj_Job.Locations.Count < 2)
            {
                this.obj_Job.Locations.Add(new SyncLocation());
            }
            this.obj_SelectFolders.frm_Parent = this;
            // The step edits copies, so Cancel leaves the plan as it was.
            this.obj_SelectFolders.arr_Items = this.obj_Job.Locations.ConvertAll(l => l.CloneLocationInfo());
            if (this.obj_Job.Schedule != null)
            {
                // Without a schedule the scheduler keeps its own initial settings.
                this.obj_Scheduler.SetSchedule(this.obj_Job.Schedule);
            }
            this.txt_Name.Text = this.obj_Job.Name;
            // Added only now: the first step fills its list and sets Next when it loads.
            this.Controls.AddRange(new Control[] { this.obj_SelectFolders, this.obj_Scheduler, this.pnl_Name });
            this.ShowStep(0);
        }

        private void ShowStep(int step)
        {
            this.int_Step = step;
            this.obj_SelectFolders.Visible = step == 0;
            this.obj_Scheduler.Visible = step == 1;
            this.pnl_Name.Visible = step == 2;
            this.btn_Back.Enabled = step > 0;
            this.btn_Next.Text = step == 2 ? "Finish" : "Next >";
            // An index outside 0 to 2 would throw here.
            this.lbl_Title.Text = new string[] { "Choose the locations to back up or sync", "Choose when the plan runs", "Name the plan" }[step];
            // Step 0 has no branch, so Next keeps whatever state the locations step gave it.
            if (step == 1)
            {
                this.btn_Next.Enabled = true;
            }
            else if (step == 2)
            {
                this.btn_Next.Enabled = this.txt_Name.Text.Trim() != "";
                this.txt_Name.Focus();
            }
        }

        private void btn_Next_Click(object sender, EventArgs e)
        {
            if (this.int_Step == 0)
            {
                // Checked only when leaving step 0; any non-empty message blocks the move and is
                // shown as it stands.
                string str_Error = this.obj_SelectFolders.ValidateItems();
                if (str_Error != "")
                {
                    MessageBox.Show(str_Error, "Plan Locations", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            // From steps 0 and 1 the button only advances, and from step 2 it acts as Finish.
            if (this.int_Step < 2)
            {
                this.ShowStep(this.int_Step + 1);
                return;
            }
            // The edited copies replace the plan's locations only now, along with the schedule and
            // the trimmed name.
            this.obj_Job.Locations = this.obj_SelectFolders.arr_Items;
            this.obj_Job.Schedule = this.obj_Scheduler.GetSchedule();
            this.obj_Job.Name = this.txt_Name.Text.Trim();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
