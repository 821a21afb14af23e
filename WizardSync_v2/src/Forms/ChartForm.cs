/*
 * Reads the free, backup and other disk space of a sync plan's "to" location and a backup history
 * from a semicolon-delimited file, then draws them with ZedGraph as a pie chart and a date-based
 * line chart. The constructor that takes a plan fills the size fields and obj_PlanList before
 * calling Init, because both chart builders read those fields. Init must also follow
 * InitializeComponent, which creates the graph controls. With the parameterless constructor all
 * sizes stay 0 and the list stays null, so the pie slices are zero and the curve is empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using SyncHelper;
using SyncHelper.Utilities;
using WizardSync_v2.Utilities;

using ZedGraph;
using Label = System.Windows.Forms.Label;

namespace WizardSync_v2.Forms
{
    /// <summary>
    /// Shows drive usage and backup history of a sync plan.
    /// </summary>
    public class ChartForm : System.Windows.Forms.Form
    {
        #region Private members
        private SyncPlan obj_CurrentPlan = null;
        /// <summary>
        /// Stays null unless the history file exists and is read; CreateGraphChart checks for null
        /// before plotting.
        /// </summary>
        private System.Collections.Generic.List<PlanData> obj_PlanList = null;
        /// <summary>
        /// These sizes are set in the constructor from a "to" location and read only by
        /// CreateRoundChart; they stay 0 when the plan has no such location.
        /// </summary>
        private long lTotalDriveSize = 0;
        private long lBackupFolderSize = 0;
        private long lOtherFoldersSize = 0;
        private long lFreeSize = 0;
        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// Builds both charts from the current field values, so it has to run after those fields
        /// are filled.
        /// </summary>
        private void Init()
        {
            CreateRoundChart(zedGraphRound);
            CreateGraphChart(zedGraphChart);
        }

        #region Constructor's
        public ChartForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            Init();
        }

        public ChartForm(SyncPlan obj_CurrentPlan)
        {
            InitializeComponent();
            this.obj_CurrentPlan = obj_CurrentPlan;

            labelChartTitle.Text = obj_CurrentPlan.Name;

            DiskSpace ds;
            // Each "to" location overwrites all four sizes, so if there are several, the last one
            // in Locations decides the pie chart.
            foreach (SyncLocation sl in this.obj_CurrentPlan.Locations)
            {
                // Lower-casing first lets "To" or "TO" match as well.
                if (sl.Direction.ToLower() == "to")
                {
                    ds = new DiskSpace();
                    lTotalDriveSize = ds.getTotalSpace(sl.RootFolder);
                    lFreeSize = ds.getFreeSpace(sl.RootFolder);

                    lBackupFolderSize = FileSystem.GetFolderSize(new DirectoryInfo(sl.RootFolder));
                    // Whatever is neither backup nor free counts as other; e.g. total 500, free
                    // 200 and backup 120 give other 180.
                    lOtherFoldersSize = lTotalDriveSize - lBackupFolderSize - lFreeSize;
                }
            }

            // The list is cleared and refilled only when the plan's folder under ProjectDirectory
            // exists, while the history file is read from the local user app-data folder.
            if (System.IO.Directory.Exists(SyncHelper.Utilities.Globals.ProjectDirectory + "\\" + this.obj_CurrentPlan.ID))
            {
                String path = SyncHelper.Utilities.Globals.LocalUserAppDataPath() + "\\" + this.obj_CurrentPlan.ID + "\\pdf.dat";
                lvLatest.BeginUpdate();
                lvLatest.Items.Clear();
                if (System.IO.File.Exists(path))
                {
                    System.IO.FileStream fs = null;
                    try
                    {
                        fs = new System.IO.FileStream(path, System.IO.FileMode.Open);
                        obj_PlanList = new System.Collections.Generic.List<PlanData>();
                        using (System.IO.StreamReader sr = new System.IO.StreamReader(fs))
                        {
                            // Peek returns -1 at end of stream, so the loop reads every remaining
                            // line.
                            while (sr.Peek() >= 0)
                            {
                                String sTempLine = sr.ReadLine();
                                char delimiter = ';';
                                // Each line is "date;totalSize;fileCount". Extra fields are
                                // ignored, and fewer than three throws. The numbers are parsed with
                                // the current culture, the date in the form FileSystem writes it.
                                string[] lineArray = sTempLine.Split(delimiter);
                                int iFilesBackedUp = System.Convert.ToInt32(lineArray[2]);
                                double dTotalSize = System.Convert.ToDouble(lineArray[1]);

                                lineArray[1] = lineArray[1].Replace('.', ',');
                                // A date that does not match this exact pattern throws a
                                // FormatException, which the catch below turns into a plain
                                // Exception.
                                DateTime dt = DateTime.ParseExact(lineArray[0], "dd/MM/yyyy HH:mm:ss", null);
                                PlanData pd = new PlanData(dt, dTotalSize, iFilesBackedUp);
                                // Every parsed line is plotted, including zero-size ones; only the
                                // list view skips those.
                                obj_PlanList.Add(pd);
                                if (dTotalSize != 0)
                                {
                                    // Gives a line like "<date>: Backed up 12 files, total size: "
                                    // followed by the text GETtxtSize makes from the size.
                                    string sListEntry = lineArray[0] + ": Backed up " + iFilesBackedUp + " files, total size: " + WizardSync_v2.Utilities.Globals.GETtxtSize(dTotalSize);
                                    ListViewItem liLatest = new ListViewItem(sListEntry);
                                    lvLatest.Items.Add(liLatest);
                                }
                            }
                        }
                        fs.Close();
                    }
                    catch (Exception e)
                    {
                        fs = null;
                        // The caller gets a plain Exception carrying only the message; because it
                        // leaves the constructor, EndUpdate and Init are not reached.
                        throw new Exception(e.Message);
                    }
                }
                // Pairs with BeginUpdate above, so the list view redraws once after all items are
                // added.
                lvLatest.EndUpdate();
                lvLatest.Refresh();
            }

            Init();
        }

        #endregion
        #region Charts
        /// <summary>
        /// Adds three slices in the order free, other, backup, each sized by its field value and
        /// labelled through GetDiskSizeText with that value as a string. The two colours of a slice
        /// form a 45 degree gradient, and the 0.03 displacement pulls each slice slightly out of
        /// the pie. AxisChange then recalculates the pane layout.
        /// </summary>
        private void CreateRoundChart(ZedGraphControl zgc)
        {
            GraphPane myPane = zgc.GraphPane;
            myPane.Title.Text = "Backup Drive Status";
            myPane.Legend.IsVisible = true;
            myPane.Legend.Position = LegendPos.TopCenter;

            String strLabel;

            strLabel = "Free space: " + Utilities.Globals.GetDiskSizeText(lFreeSize.ToString());
            PieItem freeChart = myPane.AddPieSlice(lFreeSize, Color.MediumSpringGreen, Color.Green, 45f, 0.03, strLabel);
            freeChart.LabelDetail.FontSpec.Size = 18.0f;

            strLabel = "Other: " + Utilities.Globals.GetDiskSizeText(lOtherFoldersSize.ToString());
            PieItem otherChart = myPane.AddPieSlice(lOtherFoldersSize, Color.WhiteSmoke, Color.LightGray, 45f, 0.03, strLabel);
            otherChart.LabelDetail.FontSpec.Size = 18.0f;

            strLabel = "Backup: " + Utilities.Globals.GetDiskSizeText(lBackupFolderSize.ToString());
            PieItem backupChart = myPane.AddPieSlice(lBackupFolderSize, Color.MediumSlateBlue, Color.Blue, 45f, 0.03, strLabel);
            backupChart.LabelDetail.FontSpec.Size = 18.0f;

            zgc.AxisChange();
        }

        /// <summary>
        /// Plots one point per history entry, with XDate's numeric value of the backup time as X
        /// and the file count as Y, on a date-typed X axis.
        /// </summary>
        private void CreateGraphChart(ZedGraphControl zgc)
        {
            // get a reference to the GraphPane
            GraphPane myPane = zgc.GraphPane;
            myPane.Title.Text = "File Sync Count";
            myPane.XAxis.Title.IsVisible = false;
            myPane.YAxis.Title.IsVisible = false;

            double X;
            double Y;

            PointPairList list1 = new PointPairList();

            if (obj_PlanList != null)
            {
                foreach (PlanData pd in obj_PlanList)
                {
                    Y = pd.filesCopied;
                    // A date axis expects X values as XDate numbers, so the DateTime is converted
                    // rather than plotted directly.
                    X = (double)new XDate(pd.dateTime);
                    list1.Add(X, Y);
                }
            }
            // Generate a blue curve with diamond symbols, and "backup" in the legend
            LineItem myCurve = myPane.AddCurve("backup", list1, Color.Blue, SymbolType.Diamond);
            myPane.Title.FontSpec.FontColor = Color.Green;
            // Turn on the major grid lines for both x and y axes
            myPane.XAxis.MajorGrid.IsVisible = myPane.YAxis.MajorGrid.IsVisible = true;
            // Set the major grid lines to be gray in color
            myPane.XAxis.MajorGrid.Color = myPane.YAxis.MajorGrid.Color = Color.LightGray;

            // zgc is zedGraphChart when called from Init, so these settings apply to the same pane
            // as myPane.
            this.zedGraphChart.GraphPane.XAxis.Type = AxisType.Date;
            this.zedGraphChart.GraphPane.XAxis.Scale.MajorStepAuto = true;
            this.zedGraphChart.GraphPane.XAxis.Scale.MinorStepAuto = true;
            // Major ticks fall on days and minor ticks on minutes, while the step sizes and the
            // axis range are still chosen automatically.
            this.zedGraphChart.GraphPane.XAxis.Scale.MajorUnit = DateUnit.Day;
            this.zedGraphChart.GraphPane.XAxis.Scale.MinorUnit = DateUnit.Minute;
            this.zedGraphChart.GraphPane.XAxis.Scale.MaxAuto = true;
            this.zedGraphChart.GraphPane.XAxis.Scale.MinAuto = true;

            // Turn on the legend
            myPane.Legend.IsVisible = true;
            // Make the curve thicker
            myCurve.Line.Width = 2.0F;

            // Format the markers
            myCurve.Line.Fill = new Fill(Color.White, Color.Blue, 45F);
            myCurve.Symbol.Size = 8.0F;
            myCurve.Symbol.Fill = new Fill(Color.White);

            // Fill the axis background with a gradient
            myPane.Chart.Fill = new Fill(Color.White, Color.FromArgb(255, 255, 210), -45F);


            // The text and the arrow below are placed at fixed numbers in ZedGraph's default
            // coordinate frame, not at positions taken from the history data.
            TextObj text = new TextObj("Interesting\nPoint", 230, 70);
            text.FontSpec.FontColor = Color.Red;
            text.Location.AlignH = AlignH.Center;
            text.Location.AlignV = AlignV.Top;
            myPane.GraphObjList.Add(text);

            // Add an arrow also to point out something
            ArrowObj arrow = new ArrowObj(Color.Red, 12, 230, 70, 280, 55);
            myPane.GraphObjList.Add(arrow);

            this.zedGraphChart.GraphPane.XAxis.Type = AxisType.Date;
            // Calculate the Axis Scale Ranges
            zedGraphChart.AxisChange();
        }
        #endregion

        #region Handler

        /// <summary>
        /// Wired to tabPageLatest.Click in InitializeComponent; it has no body.
        /// </summary>
        private void tabPageLatest_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wired to label1.Click in InitializeComponent; it has no body.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing is true only on an explicit Dispose call, the only time the designer
            // container's components are released.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wp = new WizardSync_v2.UserControls.WizardPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.labelChartTitle = new System.Windows.Forms.Label();
            this.tabBackupInfoCtrl = new System.Windows.Forms.TabControl();
            this.tabPageLatest = new System.Windows.Forms.TabPage();
            this.lvLatest = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.tabPageChanged = new System.Windows.Forms.TabPage();
            this.zedGraphRound = new ZedGraph.ZedGraphControl();
            this.zedGraphChart = new ZedGraph.ZedGraphControl();
            this.wp.SuspendLayout();
            this.tabBackupInfoCtrl.SuspendLayout();
            this.tabPageLatest.SuspendLayout();
            this.SuspendLayout();
            // 
            // wp
            // 
            this.wp.bBlack = false;
            this.wp.bMono = false;
            this.wp.Controls.Add(this.label1);
            this.wp.Controls.Add(this.labelChartTitle);
            this.wp.Controls.Add(this.tabBackupInfoCtrl);
            this.wp.Controls.Add(this.zedGraphRound);
            this.wp.Controls.Add(this.zedGraphChart);
            this.wp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wp.InverseColors = false;
            this.wp.Location = new System.Drawing.Point(10, 10);
            this.wp.Margin = new System.Windows.Forms.Padding(15);
            this.wp.Name = "wp";
            this.wp.Padding = new System.Windows.Forms.Padding(15);
            this.wp.Size = new System.Drawing.Size(846, 666);
            this.wp.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial Narrow", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(24, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 25);
            this.label1.TabIndex = 4;
            this.label1.Text = "Plan : ";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // labelChartTitle
            // 
            this.labelChartTitle.AutoSize = true;
            this.labelChartTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelChartTitle.Font = new System.Drawing.Font("Arial Narrow", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelChartTitle.Location = new System.Drawing.Point(88, 8);
            this.labelChartTitle.Name = "labelChartTitle";
            this.labelChartTitle.Size = new System.Drawing.Size(58, 25);
            this.labelChartTitle.TabIndex = 3;
            this.labelChartTitle.Text = "Name";
            // 
            // tabBackupInfoCtrl
            // 
            this.tabBackupInfoCtrl.Controls.Add(this.tabPageLatest);
            this.tabBackupInfoCtrl.Controls.Add(this.tabPageChanged);
            this.tabBackupInfoCtrl.Location = new System.Drawing.Point(19, 374);
            this.tabBackupInfoCtrl.Name = "tabBackupInfoCtrl";
            this.tabBackupInfoCtrl.SelectedIndex = 0;
            this.tabBackupInfoCtrl.Size = new System.Drawing.Size(809, 274);
            this.tabBackupInfoCtrl.TabIndex = 2;
            // 
            // tabPageLatest
            // 
            this.tabPageLatest.Controls.Add(this.lvLatest);
            this.tabPageLatest.Location = new System.Drawing.Point(4, 22);
            this.tabPageLatest.Name = "tabPageLatest";
            this.tabPageLatest.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLatest.Size = new System.Drawing.Size(801, 248);
            this.tabPageLatest.TabIndex = 0;
            this.tabPageLatest.Text = "Latest Backups";
            this.tabPageLatest.UseVisualStyleBackColor = true;
            this.tabPageLatest.Click += new System.EventHandler(this.tabPageLatest_Click);
            // 
            // lvLatest
            // 
            this.lvLatest.Alignment = System.Windows.Forms.ListViewAlignment.Left;
            this.lvLatest.AutoArrange = false;
            this.lvLatest.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvLatest.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvLatest.Location = new System.Drawing.Point(6, 6);
            this.lvLatest.Name = "lvLatest";
            this.lvLatest.Size = new System.Drawing.Size(789, 236);
            this.lvLatest.TabIndex = 0;
            this.lvLatest.UseCompatibleStateImageBehavior = false;
            this.lvLatest.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 785;
            // 
            // tabPageChanged
            // 
            this.tabPageChanged.Location = new System.Drawing.Point(4, 22);
            this.tabPageChanged.Name = "tabPageChanged";
            this.tabPageChanged.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageChanged.Size = new System.Drawing.Size(801, 248);
            this.tabPageChanged.TabIndex = 1;
            this.tabPageChanged.Text = "Changed Files Since Last Backup";
            this.tabPageChanged.UseVisualStyleBackColor = true;
            // 
            // zedGraphRound
            // 
            this.zedGraphRound.Location = new System.Drawing.Point(19, 36);
            this.zedGraphRound.Name = "zedGraphRound";
            this.zedGraphRound.ScrollGrace = 0;
            this.zedGraphRound.ScrollMaxX = 0;
            this.zedGraphRound.ScrollMaxY = 0;
            this.zedGraphRound.ScrollMaxY2 = 0;
            this.zedGraphRound.ScrollMinX = 0;
            this.zedGraphRound.ScrollMinY = 0;
            this.zedGraphRound.ScrollMinY2 = 0;
            this.zedGraphRound.Size = new System.Drawing.Size(386, 322);
            this.zedGraphRound.TabIndex = 1;
            // 
            // zedGraphChart
            // 
            this.zedGraphChart.Location = new System.Drawing.Point(427, 36);
            this.zedGraphChart.Name = "zedGraphChart";
            this.zedGraphChart.ScrollGrace = 0;
            this.zedGraphChart.ScrollMaxX = 0;
            this.zedGraphChart.ScrollMaxY = 0;
            this.zedGraphChart.ScrollMaxY2 = 0;
            this.zedGraphChart.ScrollMinX = 0;
            this.zedGraphChart.ScrollMinY = 0;
            this.zedGraphChart.ScrollMinY2 = 0;
            this.zedGraphChart.Size = new System.Drawing.Size(401, 322);
            this.zedGraphChart.TabIndex = 0;
            // 
            // ChartForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(866, 686);
            this.Controls.Add(this.wp);
            this.Name = "ChartForm";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Text = "Status";
            this.wp.ResumeLayout(false);
            this.wp.PerformLayout();
            this.tabBackupInfoCtrl.ResumeLayout(false);
            this.tabPageLatest.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Controls created in InitializeComponent; the chart and list-view fields are filled by
        /// the constructor and the chart builders.
        /// </summary>
        private WizardSync_v2.UserControls.WizardPanel wp;
        private ZedGraphControl zedGraphChart;
        private ZedGraphControl zedGraphRound;
        private TabControl tabBackupInfoCtrl;
        private TabPage tabPageLatest;
        private TabPage tabPageChanged;
        private ListView lvLatest;
        private ColumnHeader columnHeader1;
        private Label labelChartTitle;
        private Label label1;
        /// <summary>
        /// One history entry. The file count is stored as a double so it can be used directly as a
        /// curve Y value.
        /// </summary>
        private struct PlanData
        {
            public XDate dateTime;
            public double dSize;
            public double filesCopied;
            public PlanData(DateTime dateTime, double size, int files)
            {
                // Converted to XDate once here, so the graph code can turn it straight into an X
                // value.
                this.dateTime = new XDate(dateTime);
                this.dSize = size;
                this.filesCopied = files;
            }
        }
    }
}
