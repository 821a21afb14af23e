namespace WizardSync_v2.UserControls
{
    partial class WizardSummary
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardSummary));
            this.tmr_Refresh = new System.Windows.Forms.Timer(this.components);
            this.pnl_FolderBorder = new WizardPanel();
            this.folderView1 = new WizardSync_v2.FolderControls.FolderView();
            this.customSplitter1 = new CustomSplitter();
            this.pnl_Summary = new CustomPanel();
            this.wizardPanel1 = new WizardPanel();
            this.pnl_LocationSummary = new CustomPanel();
            this.pnl_LocationList = new CustomPanel();
            this.syncLocationRow1 = new SyncLocationRow();
            this.imageButton2 = new ImageButton();
            this.split_Summary = new CustomSplitter();
            this.pnl_Diagram = new CustomPanel();
            this.obj_Diagram = new SyncDiagramView();
            this.imageButton1 = new ImageButton();
            this.customPanel1 = new CustomPanel();
            this.customPanel5 = new CustomPanel();
            this.panelExpand = new System.Windows.Forms.Panel();
            this.panelTotalProgres = new System.Windows.Forms.Panel();
            this.labelStatus = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelTimeleft = new System.Windows.Forms.Label();
            this.obj_TotalProgress = new CustomProgressBar();
            this.btn_CollapseAll = new ImageButton();
            this.grp_Filter = new System.Windows.Forms.GroupBox();
            this.rb_Updates = new System.Windows.Forms.RadioButton();
            this.rb_All = new System.Windows.Forms.RadioButton();
            this.rb_New = new System.Windows.Forms.RadioButton();
            this.btn_ExpandAll = new ImageButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbl_Subtitle = new System.Windows.Forms.Label();
            this.lbl_Title = new System.Windows.Forms.Label();
            this.customPanel2 = new CustomPanel();
            this.lbl_LastScan = new System.Windows.Forms.Label();
            this.customPanel3 = new CustomPanel();
            this.lbl_Status = new System.Windows.Forms.Label();
            this.img_Loading = new System.Windows.Forms.PictureBox();
            this.pnl_FolderBorder.SuspendLayout();
            this.pnl_Summary.SuspendLayout();
            this.wizardPanel1.SuspendLayout();
            this.pnl_LocationSummary.SuspendLayout();
            this.pnl_Diagram.SuspendLayout();
            this.customPanel1.SuspendLayout();
            this.customPanel5.SuspendLayout();
            this.panelExpand.SuspendLayout();
            this.panelTotalProgres.SuspendLayout();
            this.grp_Filter.SuspendLayout();
            this.panel1.SuspendLayout();
            this.customPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.img_Loading)).BeginInit();
            this.SuspendLayout();
            // 
            // tmr_Refresh
            // 
            this.tmr_Refresh.Enabled = true;
            this.tmr_Refresh.Tick += new System.EventHandler(this.tmr_Refresh_Tick);
            // 
            // pnl_FolderBorder
            // 
            this.pnl_FolderBorder.BackColor = System.Drawing.Color.Transparent;
            this.pnl_FolderBorder.bBlack = false;
            this.pnl_FolderBorder.bMono = false;
            this.pnl_FolderBorder.Controls.Add(this.folderView1);
            this.pnl_FolderBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_FolderBorder.InverseColors = false;
            this.pnl_FolderBorder.Location = new System.Drawing.Point(0, 57);
            this.pnl_FolderBorder.Name = "pnl_FolderBorder";
            this.pnl_FolderBorder.Padding = new System.Windows.Forms.Padding(10);
            this.pnl_FolderBorder.Size = new System.Drawing.Size(944, 321);
            this.pnl_FolderBorder.TabIndex = 1;
            this.pnl_FolderBorder.Paint += new System.Windows.Forms.PaintEventHandler(this.pnl_FolderBorder_Paint);
            // 
            // folderView1
            // 
            this.folderView1.BackColor = System.Drawing.Color.Transparent;
            this.folderView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.folderView1.Location = new System.Drawing.Point(10, 10);
            this.folderView1.Name = "folderView1";
            this.folderView1.Padding = new System.Windows.Forms.Padding(5);
            this.folderView1.Size = new System.Drawing.Size(924, 301);
            this.folderView1.TabIndex = 0;
            // 
            // customSplitter1
            // 
            this.customSplitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.customSplitter1.Location = new System.Drawing.Point(0, 378);
            this.customSplitter1.Name = "customSplitter1";
            this.customSplitter1.Size = new System.Drawing.Size(944, 6);
            this.customSplitter1.TabIndex = 4;
            this.customSplitter1.TabStop = false;
            // 
            // pnl_Summary
            // 
            this.pnl_Summary.Controls.Add(this.wizardPanel1);
            this.pnl_Summary.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_Summary.Location = new System.Drawing.Point(0, 384);
            this.pnl_Summary.Name = "pnl_Summary";
            this.pnl_Summary.Size = new System.Drawing.Size(944, 82);
            this.pnl_Summary.TabIndex = 3;
            // 
            // wizardPanel1
            // 
            this.wizardPanel1.bBlack = false;
            this.wizardPanel1.bMono = false;
            this.wizardPanel1.Controls.Add(this.pnl_LocationSummary);
            this.wizardPanel1.Controls.Add(this.split_Summary);
            this.wizardPanel1.Controls.Add(this.pnl_Diagram);
            this.wizardPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPanel1.InverseColors = true;
            this.wizardPanel1.Location = new System.Drawing.Point(0, 0);
            this.wizardPanel1.Name = "wizardPanel1";
            this.wizardPanel1.Padding = new System.Windows.Forms.Padding(5);
            this.wizardPanel1.Size = new System.Drawing.Size(944, 82);
            this.wizardPanel1.TabIndex = 0;
            // 
            // pnl_LocationSummary
            // 
            this.pnl_LocationSummary.Controls.Add(this.pnl_LocationList);
            this.pnl_LocationSummary.Controls.Add(this.syncLocationRow1);
            this.pnl_LocationSummary.Controls.Add(this.imageButton2);
            this.pnl_LocationSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_LocationSummary.Location = new System.Drawing.Point(131, 5);
            this.pnl_LocationSummary.Name = "pnl_LocationSummary";
            this.pnl_LocationSummary.Padding = new System.Windows.Forms.Padding(2);
            this.pnl_LocationSummary.Size = new System.Drawing.Size(808, 72);
            this.pnl_LocationSummary.TabIndex = 8;
            // 
            // pnl_LocationList
            // 
            this.pnl_LocationList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_LocationList.Location = new System.Drawing.Point(2, 20);
            this.pnl_LocationList.Name = "pnl_LocationList";
            this.pnl_LocationList.Size = new System.Drawing.Size(784, 50);
            this.pnl_LocationList.TabIndex = 1;
            // 
            // syncLocationRow1
            // 
            this.syncLocationRow1.BackColor = System.Drawing.Color.Transparent;
            this.syncLocationRow1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.syncLocationRow1.Dock = System.Windows.Forms.DockStyle.Top;
            this.syncLocationRow1.IsHeader = true;
            this.syncLocationRow1.IsSelected = false;
            this.syncLocationRow1.Location = new System.Drawing.Point(2, 2);
            this.syncLocationRow1.Name = "syncLocationRow1";
            this.syncLocationRow1.Size = new System.Drawing.Size(784, 18);
            this.syncLocationRow1.SyncLocation = ((SyncHelper.SyncLocation)(resources.GetObject("syncLocationRow1.SyncLocation")));
            this.syncLocationRow1.TabIndex = 7;
            // 
            // imageButton2
            // 
            this.imageButton2.BackColor = System.Drawing.Color.Transparent;
            this.imageButton2.ButtonImage = global::WizardSync_v2.Properties.Resources.delete2;
            this.imageButton2.ButtonText = "Close Location List";
            this.imageButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imageButton2.Dock = System.Windows.Forms.DockStyle.Right;
            this.imageButton2.Location = new System.Drawing.Point(786, 2);
            this.imageButton2.Name = "imageButton2";
            this.imageButton2.Size = new System.Drawing.Size(20, 68);
            this.imageButton2.SmallButton = true;
            this.imageButton2.TabIndex = 7;
            this.imageButton2.TooltipCaption = "Hide the location list box";
            this.imageButton2.Click += new System.EventHandler(this.imageButton2_Click);
            // 
            // split_Summary
            // 
            this.split_Summary.Location = new System.Drawing.Point(125, 5);
            this.split_Summary.Name = "split_Summary";
            this.split_Summary.Size = new System.Drawing.Size(6, 72);
            this.split_Summary.TabIndex = 5;
            this.split_Summary.TabStop = false;
            // 
            // pnl_Diagram
            // 
            this.pnl_Diagram.Controls.Add(this.obj_Diagram);
            this.pnl_Diagram.Controls.Add(this.imageButton1);
            this.pnl_Diagram.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnl_Diagram.Location = new System.Drawing.Point(5, 5);
            this.pnl_Diagram.Name = "pnl_Diagram";
            this.pnl_Diagram.Padding = new System.Windows.Forms.Padding(2);
            this.pnl_Diagram.Size = new System.Drawing.Size(120, 72);
            this.pnl_Diagram.TabIndex = 9;
            // 
            // obj_Diagram
            // 
            this.obj_Diagram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.obj_Diagram.Location = new System.Drawing.Point(2, 2);
            this.obj_Diagram.Name = "obj_Diagram";
            this.obj_Diagram.Size = new System.Drawing.Size(96, 68);
            this.obj_Diagram.TabIndex = 0;
            // 
            // imageButton1
            // 
            this.imageButton1.BackColor = System.Drawing.Color.Transparent;
            this.imageButton1.ButtonImage = global::WizardSync_v2.Properties.Resources.delete2;
            this.imageButton1.ButtonText = "Close Diagram";
            this.imageButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imageButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.imageButton1.Location = new System.Drawing.Point(98, 2);
            this.imageButton1.Name = "imageButton1";
            this.imageButton1.Size = new System.Drawing.Size(20, 68);
            this.imageButton1.SmallButton = true;
            this.imageButton1.TabIndex = 6;
            this.imageButton1.TooltipCaption = "Hide the plan diagram";
            this.imageButton1.Click += new System.EventHandler(this.imageButton1_Click);
            // 
            // customPanel1
            // 
            this.customPanel1.Controls.Add(this.customPanel5);
            this.customPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.customPanel1.Location = new System.Drawing.Point(0, 0);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Padding = new System.Windows.Forms.Padding(5);
            this.customPanel1.Size = new System.Drawing.Size(944, 57);
            this.customPanel1.TabIndex = 1;
            // 
            // customPanel5
            // 
            this.customPanel5.Controls.Add(this.panelExpand);
            this.customPanel5.Controls.Add(this.panel1);
            this.customPanel5.Controls.Add(this.lbl_LastScan);
            this.customPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customPanel5.Location = new System.Drawing.Point(5, 5);
            this.customPanel5.Name = "customPanel5";
            this.customPanel5.Size = new System.Drawing.Size(934, 47);
            this.customPanel5.TabIndex = 5;
            // 
            // panelExpand
            // 
            this.panelExpand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelExpand.Controls.Add(this.panelTotalProgres);
            this.panelExpand.Controls.Add(this.btn_CollapseAll);
            this.panelExpand.Controls.Add(this.grp_Filter);
            this.panelExpand.Controls.Add(this.btn_ExpandAll);
            this.panelExpand.Location = new System.Drawing.Point(525, 0);
            this.panelExpand.Name = "panelExpand";
            this.panelExpand.Size = new System.Drawing.Size(409, 52);
            this.panelExpand.TabIndex = 1;
            // 
            // panelTotalProgres
            // 
            this.panelTotalProgres.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTotalProgres.Controls.Add(this.labelStatus);
            this.panelTotalProgres.Controls.Add(this.label1);
            this.panelTotalProgres.Controls.Add(this.labelTimeleft);
            this.panelTotalProgres.Controls.Add(this.obj_TotalProgress);
            this.panelTotalProgres.Location = new System.Drawing.Point(0, 0);
            this.panelTotalProgres.Name = "panelTotalProgres";
            this.panelTotalProgres.Size = new System.Drawing.Size(409, 52);
            this.panelTotalProgres.TabIndex = 2;
            this.panelTotalProgres.Visible = false;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStatus.ForeColor = System.Drawing.Color.ForestGreen;
            this.labelStatus.Location = new System.Drawing.Point(53, 26);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(69, 18);
            this.labelStatus.TabIndex = 8;
            this.labelStatus.Text = "Running";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Location = new System.Drawing.Point(62, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 18);
            this.label1.TabIndex = 7;
            this.label1.Text = "Status";
            // 
            // labelTimeleft
            // 
            this.labelTimeleft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTimeleft.AutoSize = true;
            this.labelTimeleft.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTimeleft.ForeColor = System.Drawing.Color.Black;
            this.labelTimeleft.Location = new System.Drawing.Point(252, 32);
            this.labelTimeleft.Name = "labelTimeleft";
            this.labelTimeleft.Size = new System.Drawing.Size(86, 15);
            this.labelTimeleft.TabIndex = 6;
            this.labelTimeleft.Text = "estimating...";
            // 
            // obj_TotalProgress
            // 
            this.obj_TotalProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.obj_TotalProgress.BackColor = System.Drawing.Color.Transparent;
            this.obj_TotalProgress.backgr = System.Drawing.Color.Lime;
            this.obj_TotalProgress.Location = new System.Drawing.Point(187, 3);
            this.obj_TotalProgress.Name = "obj_TotalProgress";
            this.obj_TotalProgress.Size = new System.Drawing.Size(216, 26);
            this.obj_TotalProgress.TabIndex = 5;
            this.obj_TotalProgress.Value = 0D;
            // 
            // btn_CollapseAll
            // 
            this.btn_CollapseAll.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btn_CollapseAll.BackColor = System.Drawing.Color.Transparent;
            this.btn_CollapseAll.ButtonImage = global::WizardSync_v2.Properties.Resources.up_minus1;
            this.btn_CollapseAll.ButtonText = "Collapse All";
            this.btn_CollapseAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_CollapseAll.Location = new System.Drawing.Point(290, 4);
            this.btn_CollapseAll.Name = "btn_CollapseAll";
            this.btn_CollapseAll.Size = new System.Drawing.Size(112, 47);
            this.btn_CollapseAll.SmallButton = false;
            this.btn_CollapseAll.TabIndex = 1;
            this.btn_CollapseAll.TooltipCaption = "Collapse all folders in the current Sync Plan view";
            this.btn_CollapseAll.Click += new System.EventHandler(this.btn_CollapseAll_Click);
            // 
            // grp_Filter
            // 
            this.grp_Filter.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.grp_Filter.Controls.Add(this.rb_Updates);
            this.grp_Filter.Controls.Add(this.rb_All);
            this.grp_Filter.Controls.Add(this.rb_New);
            this.grp_Filter.Location = new System.Drawing.Point(5, 0);
            this.grp_Filter.Name = "grp_Filter";
            this.grp_Filter.Size = new System.Drawing.Size(167, 47);
            this.grp_Filter.TabIndex = 4;
            this.grp_Filter.TabStop = false;
            this.grp_Filter.Text = "File Filter";
            // 
            // rb_Updates
            // 
            this.rb_Updates.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rb_Updates.AutoSize = true;
            this.rb_Updates.Location = new System.Drawing.Point(98, 17);
            this.rb_Updates.Name = "rb_Updates";
            this.rb_Updates.Size = new System.Drawing.Size(65, 17);
            this.rb_Updates.TabIndex = 2;
            this.rb_Updates.Text = "Updates";
            this.rb_Updates.UseVisualStyleBackColor = true;
            this.rb_Updates.CheckedChanged += new System.EventHandler(this.rb_All_CheckedChanged);
            // 
            // rb_All
            // 
            this.rb_All.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rb_All.AutoSize = true;
            this.rb_All.Checked = true;
            this.rb_All.Location = new System.Drawing.Point(6, 17);
            this.rb_All.Name = "rb_All";
            this.rb_All.Size = new System.Drawing.Size(36, 17);
            this.rb_All.TabIndex = 0;
            this.rb_All.TabStop = true;
            this.rb_All.Text = "All";
            this.rb_All.UseVisualStyleBackColor = true;
            this.rb_All.CheckedChanged += new System.EventHandler(this.rb_All_CheckedChanged);
            // 
            // rb_New
            // 
            this.rb_New.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rb_New.AutoSize = true;
            this.rb_New.Location = new System.Drawing.Point(48, 17);
            this.rb_New.Name = "rb_New";
            this.rb_New.Size = new System.Drawing.Size(47, 17);
            this.rb_New.TabIndex = 1;
            this.rb_New.TabStop = true;
            this.rb_New.Text = "New";
            this.rb_New.UseVisualStyleBackColor = true;
            this.rb_New.CheckedChanged += new System.EventHandler(this.rb_All_CheckedChanged);
            // 
            // btn_ExpandAll
            // 
            this.btn_ExpandAll.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btn_ExpandAll.BackColor = System.Drawing.Color.Transparent;
            this.btn_ExpandAll.ButtonImage = global::WizardSync_v2.Properties.Resources.down_plus1;
            this.btn_ExpandAll.ButtonText = "Expand All";
            this.btn_ExpandAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ExpandAll.Location = new System.Drawing.Point(178, 4);
            this.btn_ExpandAll.Name = "btn_ExpandAll";
            this.btn_ExpandAll.Size = new System.Drawing.Size(106, 47);
            this.btn_ExpandAll.SmallButton = false;
            this.btn_ExpandAll.TabIndex = 2;
            this.btn_ExpandAll.TooltipCaption = "Expand all folders in the current Sync Plan view";
            this.btn_ExpandAll.Click += new System.EventHandler(this.btn_ExpandAll_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_Subtitle);
            this.panel1.Controls.Add(this.lbl_Title);
            this.panel1.Controls.Add(this.customPanel2);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(444, 50);
            this.panel1.TabIndex = 1;
            // 
            // lbl_Subtitle
            // 
            this.lbl_Subtitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Subtitle.AutoSize = true;
            this.lbl_Subtitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Subtitle.Location = new System.Drawing.Point(54, 28);
            this.lbl_Subtitle.Name = "lbl_Subtitle";
            this.lbl_Subtitle.Size = new System.Drawing.Size(70, 15);
            this.lbl_Subtitle.TabIndex = 4;
            this.lbl_Subtitle.Text = "(Last Run: )";
            this.lbl_Subtitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_Subtitle.Visible = false;
            // 
            // lbl_Title
            // 
            this.lbl_Title.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Title.AutoSize = true;
            this.lbl_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Title.Location = new System.Drawing.Point(54, 3);
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Size = new System.Drawing.Size(203, 20);
            this.lbl_Title.TabIndex = 3;
            this.lbl_Title.Text = "(No Sync Plan Selected)";
            this.lbl_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // customPanel2
            // 
            this.customPanel2.BackgroundImage = global::WizardSync_v2.Properties.Resources.wizard_backupsync;
            this.customPanel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.customPanel2.Location = new System.Drawing.Point(0, 0);
            this.customPanel2.Name = "customPanel2";
            this.customPanel2.Size = new System.Drawing.Size(48, 47);
            this.customPanel2.TabIndex = 0;
            // 
            // lbl_LastScan
            // 
            this.lbl_LastScan.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbl_LastScan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_LastScan.Location = new System.Drawing.Point(0, 32);
            this.lbl_LastScan.Name = "lbl_LastScan";
            this.lbl_LastScan.Size = new System.Drawing.Size(934, 15);
            this.lbl_LastScan.TabIndex = 4;
            this.lbl_LastScan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // customPanel3
            // 
            this.customPanel3.Controls.Add(this.lbl_Status);
            this.customPanel3.Controls.Add(this.img_Loading);
            this.customPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.customPanel3.Location = new System.Drawing.Point(0, 466);
            this.customPanel3.Name = "customPanel3";
            this.customPanel3.Padding = new System.Windows.Forms.Padding(5);
            this.customPanel3.Size = new System.Drawing.Size(944, 34);
            this.customPanel3.TabIndex = 2;
            // 
            // lbl_Status
            // 
            this.lbl_Status.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Status.Location = new System.Drawing.Point(33, 5);
            this.lbl_Status.Name = "lbl_Status";
            this.lbl_Status.Size = new System.Drawing.Size(906, 24);
            this.lbl_Status.TabIndex = 0;
            this.lbl_Status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // img_Loading
            // 
            this.img_Loading.Dock = System.Windows.Forms.DockStyle.Left;
            this.img_Loading.Image = global::WizardSync_v2.Properties.Resources.loadinfo;
            this.img_Loading.Location = new System.Drawing.Point(5, 5);
            this.img_Loading.Name = "img_Loading";
            this.img_Loading.Size = new System.Drawing.Size(28, 24);
            this.img_Loading.TabIndex = 1;
            this.img_Loading.TabStop = false;
            // 
            // WizardSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnl_FolderBorder);
            this.Controls.Add(this.customSplitter1);
            this.Controls.Add(this.pnl_Summary);
            this.Controls.Add(this.customPanel1);
            this.Controls.Add(this.customPanel3);
            this.Name = "WizardSummary";
            this.Size = new System.Drawing.Size(944, 500);
            this.Load += new System.EventHandler(this.WizardSummary_Load);
            this.pnl_FolderBorder.ResumeLayout(false);
            this.pnl_Summary.ResumeLayout(false);
            this.wizardPanel1.ResumeLayout(false);
            this.pnl_LocationSummary.ResumeLayout(false);
            this.pnl_Diagram.ResumeLayout(false);
            this.customPanel1.ResumeLayout(false);
            this.customPanel5.ResumeLayout(false);
            this.panelExpand.ResumeLayout(false);
            this.panelTotalProgres.ResumeLayout(false);
            this.panelTotalProgres.PerformLayout();
            this.grp_Filter.ResumeLayout(false);
            this.grp_Filter.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.customPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.img_Loading)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer tmr_Refresh;
        private WizardSync_v2.FolderControls.FolderView folderView1;
        private WizardPanel pnl_FolderBorder;
        private CustomPanel customPanel1;
        private CustomPanel customPanel2;
        private ImageButton btn_CollapseAll;
        private ImageButton btn_ExpandAll;
        private System.Windows.Forms.Label lbl_Title;
        private CustomPanel customPanel3;
        private System.Windows.Forms.Label lbl_Status;
        private System.Windows.Forms.PictureBox img_Loading;
        private CustomPanel pnl_Summary;
        private WizardPanel wizardPanel1;
        private CustomPanel pnl_LocationList;
        private SyncDiagramView obj_Diagram;
        private System.Windows.Forms.GroupBox grp_Filter;
        private System.Windows.Forms.RadioButton rb_Updates;
        private System.Windows.Forms.RadioButton rb_New;
        private System.Windows.Forms.RadioButton rb_All;
        private CustomPanel customPanel5;
        private System.Windows.Forms.Label lbl_LastScan;
        private CustomSplitter split_Summary;
        private CustomSplitter customSplitter1;
        private ImageButton imageButton1;
        private ImageButton imageButton2;
        private CustomPanel pnl_LocationSummary;
        private SyncLocationRow syncLocationRow1;
        private CustomPanel pnl_Diagram;
        private System.Windows.Forms.Panel panelExpand;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelTotalProgres;
        private CustomProgressBar obj_TotalProgress;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelTimeleft;
        private System.Windows.Forms.Label lbl_Subtitle;
    }
}
