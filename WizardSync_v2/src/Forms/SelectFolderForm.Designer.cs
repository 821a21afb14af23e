namespace WizardSync_v2.Forms
{
    partial class SelectFolderForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectFolderForm));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.CustomPanel4 = new WizardSync_v2.UserControls.CustomPanel();
            this.wizardPanel1 = new WizardSync_v2.UserControls.WizardPanel();
            this.tv_Main = new System.Windows.Forms.TreeView();
            this.customPanel5 = new WizardSync_v2.UserControls.CustomPanel();
            this.wizardPanel4 = new WizardSync_v2.UserControls.WizardPanel();
            this.btn_SaveCredentials = new System.Windows.Forms.Button();
            this.btn_NewFolder = new System.Windows.Forms.Button();
            this.customPanel1 = new WizardSync_v2.UserControls.CustomPanel();
            this.customPanel2 = new WizardSync_v2.UserControls.CustomPanel();
            this.wizardPanel2 = new WizardSync_v2.UserControls.WizardPanel();
            this.btn_CLOUD = new WizardSync_v2.UserControls.CustomButton();
            this.btn_FTP = new WizardSync_v2.UserControls.CustomButton();
            this.customButton6 = new WizardSync_v2.UserControls.CustomButton();
            this.customButton1 = new WizardSync_v2.UserControls.CustomButton();
            this.customButton5 = new WizardSync_v2.UserControls.CustomButton();
            this.btn_MyDocuments = new WizardSync_v2.UserControls.CustomButton();
            this.customButton4 = new WizardSync_v2.UserControls.CustomButton();
            this.customButton3 = new WizardSync_v2.UserControls.CustomButton();
            this.customPanel3 = new WizardSync_v2.UserControls.CustomPanel();
            this.wizardPanel3 = new WizardSync_v2.UserControls.WizardPanel();
            this.pathBox = new PathBoxAlh.PathBoxAlhCtrl();
            this.label1 = new System.Windows.Forms.Label();
            this.tv_MainCloud = new FileBrowserAlh.FileBrowserAlh();
            this.rightClickMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.createFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CustomPanel4.SuspendLayout();
            this.wizardPanel1.SuspendLayout();
            this.wizardPanel4.SuspendLayout();
            this.customPanel1.SuspendLayout();
            this.wizardPanel2.SuspendLayout();
            this.wizardPanel3.SuspendLayout();
            this.rightClickMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "folder.png");
            this.imageList1.Images.SetKeyName(1, "folder_movie.png");
            this.imageList1.Images.SetKeyName(2, "document_plain.png");
            this.imageList1.Images.SetKeyName(3, "FOLDER.ICO");
            this.imageList1.Images.SetKeyName(4, "workstation1.png");
            this.imageList1.Images.SetKeyName(5, "folder_network.png");
            this.imageList1.Images.SetKeyName(6, "workstation_network.png");
            this.imageList1.Images.SetKeyName(7, "cd.png");
            this.imageList1.Images.SetKeyName(8, "diskdrive.png");
            this.imageList1.Images.SetKeyName(9, "desktop.png");
            this.imageList1.Images.SetKeyName(10, "folder.png");
            this.imageList1.Images.SetKeyName(11, "folder.png");
            this.imageList1.Images.SetKeyName(12, "desktop.png");
            this.imageList1.Images.SetKeyName(13, "cd.png");
            this.imageList1.Images.SetKeyName(14, "workstation1.png");
            this.imageList1.Images.SetKeyName(15, "workstation_network.png");
            this.imageList1.Images.SetKeyName(16, "DOCL.ICO");
            this.imageList1.Images.SetKeyName(17, "DVDFolderXP.ico");
            this.imageList1.Images.SetKeyName(18, "diskdrive.png");
            this.imageList1.Images.SetKeyName(19, "folder_network.png");
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(284, 9);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 1;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(365, 9);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 0;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // CustomPanel4
            // 
            this.CustomPanel4.BackColor = System.Drawing.Color.Transparent;
            this.CustomPanel4.Controls.Add(this.wizardPanel1);
            this.CustomPanel4.Controls.Add(this.customPanel5);
            this.CustomPanel4.Controls.Add(this.wizardPanel4);
            this.CustomPanel4.Controls.Add(this.customPanel1);
            this.CustomPanel4.Controls.Add(this.wizardPanel2);
            this.CustomPanel4.Controls.Add(this.customPanel3);
            this.CustomPanel4.Controls.Add(this.wizardPanel3);
            this.CustomPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomPanel4.Location = new System.Drawing.Point(5, 5);
            this.CustomPanel4.Name = "CustomPanel4";
            this.CustomPanel4.Size = new System.Drawing.Size(760, 497);
            this.CustomPanel4.TabIndex = 3;
            // 
            // wizardPanel1
            // 
            this.wizardPanel1.bBlack = false;
            this.wizardPanel1.bMono = false;
            this.wizardPanel1.Controls.Add(this.tv_Main);
            this.wizardPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPanel1.InverseColors = false;
            this.wizardPanel1.Location = new System.Drawing.Point(213, 54);
            this.wizardPanel1.Name = "wizardPanel1";
            this.wizardPanel1.Padding = new System.Windows.Forms.Padding(13);
            this.wizardPanel1.Size = new System.Drawing.Size(547, 395);
            this.wizardPanel1.TabIndex = 2;
            // 
            // tv_Main
            // 
            this.tv_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv_Main.ImageIndex = 0;
            this.tv_Main.ImageList = this.imageList1;
            this.tv_Main.Location = new System.Drawing.Point(13, 13);
            this.tv_Main.Margin = new System.Windows.Forms.Padding(6);
            this.tv_Main.Name = "tv_Main";
            this.tv_Main.SelectedImageIndex = 0;
            this.tv_Main.Size = new System.Drawing.Size(521, 369);
            this.tv_Main.TabIndex = 0;
            this.tv_Main.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tv_Main_BeforeExpand);
            this.tv_Main.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tv_Main_AfterSelect);
            this.tv_Main.DoubleClick += new System.EventHandler(this.tv_Main_DoubleClick);
            this.tv_Main.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tv_Main_MouseUp);
            // 
            // customPanel5
            // 
            this.customPanel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.customPanel5.Location = new System.Drawing.Point(213, 449);
            this.customPanel5.Name = "customPanel5";
            this.customPanel5.Size = new System.Drawing.Size(547, 5);
            this.customPanel5.TabIndex = 9;
            // 
            // wizardPanel4
            // 
            this.wizardPanel4.bBlack = false;
            this.wizardPanel4.bMono = false;
            this.wizardPanel4.Controls.Add(this.btn_SaveCredentials);
            this.wizardPanel4.Controls.Add(this.btn_NewFolder);
            this.wizardPanel4.Controls.Add(this.btn_OK);
            this.wizardPanel4.Controls.Add(this.btn_Cancel);
            this.wizardPanel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.wizardPanel4.InverseColors = false;
            this.wizardPanel4.Location = new System.Drawing.Point(213, 454);
            this.wizardPanel4.Name = "wizardPanel4";
            this.wizardPanel4.Size = new System.Drawing.Size(547, 43);
            this.wizardPanel4.TabIndex = 5;
            // 
            // btn_SaveCredentials
            // 
            this.btn_SaveCredentials.Location = new System.Drawing.Point(122, 9);
            this.btn_SaveCredentials.Name = "btn_SaveCredentials";
            this.btn_SaveCredentials.Size = new System.Drawing.Size(156, 23);
            this.btn_SaveCredentials.TabIndex = 3;
            this.btn_SaveCredentials.Text = "Edit Username/Password...";
            this.btn_SaveCredentials.UseVisualStyleBackColor = true;
            this.btn_SaveCredentials.Click += new System.EventHandler(this.btn_SaveCredentials_Click);
            // 
            // btn_NewFolder
            // 
            this.btn_NewFolder.Location = new System.Drawing.Point(10, 9);
            this.btn_NewFolder.Name = "btn_NewFolder";
            this.btn_NewFolder.Size = new System.Drawing.Size(106, 23);
            this.btn_NewFolder.TabIndex = 2;
            this.btn_NewFolder.Text = "Create Folder";
            this.btn_NewFolder.UseVisualStyleBackColor = true;
            this.btn_NewFolder.Click += new System.EventHandler(this.btn_NewFolder_Click);
            // 
            // customPanel1
            // 
            this.customPanel1.Controls.Add(this.customPanel2);
            this.customPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.customPanel1.Location = new System.Drawing.Point(208, 54);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Size = new System.Drawing.Size(5, 443);
            this.customPanel1.TabIndex = 6;
            // 
            // customPanel2
            // 
            this.customPanel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.customPanel2.Location = new System.Drawing.Point(0, 0);
            this.customPanel2.Name = "customPanel2";
            this.customPanel2.Size = new System.Drawing.Size(10, 443);
            this.customPanel2.TabIndex = 7;
            // 
            // wizardPanel2
            // 
            this.wizardPanel2.bBlack = false;
            this.wizardPanel2.bMono = false;
            this.wizardPanel2.Controls.Add(this.btn_CLOUD);
            this.wizardPanel2.Controls.Add(this.btn_FTP);
            this.wizardPanel2.Controls.Add(this.customButton6);
            this.wizardPanel2.Controls.Add(this.customButton1);
            this.wizardPanel2.Controls.Add(this.customButton5);
            this.wizardPanel2.Controls.Add(this.btn_MyDocuments);
            this.wizardPanel2.Controls.Add(this.customButton4);
            this.wizardPanel2.Controls.Add(this.customButton3);
            this.wizardPanel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.wizardPanel2.InverseColors = false;
            this.wizardPanel2.Location = new System.Drawing.Point(0, 54);
            this.wizardPanel2.Name = "wizardPanel2";
            this.wizardPanel2.Size = new System.Drawing.Size(208, 443);
            this.wizardPanel2.TabIndex = 3;
            // 
            // btn_CLOUD
            // 
            this.btn_CLOUD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_CLOUD.ButtonColor = System.Drawing.Color.White;
            this.btn_CLOUD.ButtonImage = global::WizardSync_v2.Properties.Resources.cloud_folder_mini_t;
            this.btn_CLOUD.ButtonText = "Cloud storage";
            this.btn_CLOUD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_CLOUD.Location = new System.Drawing.Point(111, 261);
            this.btn_CLOUD.Name = "btn_CLOUD";
            this.btn_CLOUD.Size = new System.Drawing.Size(81, 63);
            this.btn_CLOUD.TabIndex = 7;
            this.btn_CLOUD.Click += new System.EventHandler(this.btn_CLOUD_Click);
            // 
            // btn_FTP
            // 
            this.btn_FTP.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_FTP.ButtonColor = System.Drawing.Color.White;
            this.btn_FTP.ButtonImage = global::WizardSync_v2.Properties.Resources.server_connection;
            this.btn_FTP.ButtonText = "FTP";
            this.btn_FTP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_FTP.Location = new System.Drawing.Point(12, 261);
            this.btn_FTP.Name = "btn_FTP";
            this.btn_FTP.Size = new System.Drawing.Size(81, 63);
            this.btn_FTP.TabIndex = 6;
            this.btn_FTP.Click += new System.EventHandler(this.btn_FTP_Click);
            // 
            // customButton6
            // 
            this.customButton6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.customButton6.ButtonColor = System.Drawing.Color.White;
            this.customButton6.ButtonImage = global::WizardSync_v2.Properties.Resources.folder_network;
            this.customButton6.ButtonText = "Network";
            this.customButton6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.customButton6.Location = new System.Drawing.Point(111, 179);
            this.customButton6.Name = "customButton6";
            this.customButton6.Size = new System.Drawing.Size(81, 63);
            this.customButton6.TabIndex = 5;
            this.customButton6.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LocationButton_MouseClick);
            // 
            // customButton1
            // 
            this.customButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.customButton1.ButtonColor = System.Drawing.Color.White;
            this.customButton1.ButtonImage = global::WizardSync_v2.Properties.Resources.workstation1;
            this.customButton1.ButtonText = "My Computer";
            this.customButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.customButton1.Location = new System.Drawing.Point(12, 15);
            this.customButton1.Name = "customButton1";
            this.customButton1.Size = new System.Drawing.Size(81, 63);
            this.customButton1.TabIndex = 0;
            this.customButton1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LocationButton_MouseClick);
            // 
            // customButton5
            // 
            this.customButton5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.customButton5.ButtonColor = System.Drawing.Color.White;
            this.customButton5.ButtonImage = global::WizardSync_v2.Properties.Resources.folder_movie;
            this.customButton5.ButtonText = "My Videos";
            this.customButton5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.customButton5.Location = new System.Drawing.Point(12, 179);
            this.customButton5.Name = "customButton5";
            this.customButton5.Size = new System.Drawing.Size(81, 63);
            this.customButton5.TabIndex = 4;
            this.customButton5.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LocationButton_MouseClick);
            // 
            // btn_MyDocuments
            // 
            this.btn_MyDocuments.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_MyDocuments.ButtonColor = System.Drawing.Color.White;
            this.btn_MyDocuments.ButtonImage = global::WizardSync_v2.Properties.Resources.folder_document;
            this.btn_MyDocuments.ButtonText = "My Documents";
            this.btn_MyDocuments.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_MyDocuments.Location = new System.Drawing.Point(111, 15);
            this.btn_MyDocuments.Name = "btn_MyDocuments";
            this.btn_MyDocuments.Size = new System.Drawing.Size(81, 63);
            this.btn_MyDocuments.TabIndex = 1;
            this.btn_MyDocuments.Load += new System.EventHandler(this.btn_MyDocuments_Load);
            this.btn_MyDocuments.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LocationButton_MouseClick);
            // 
            // customButton4
            // 
            this.customButton4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.customButton4.ButtonColor = System.Drawing.Color.White;
            this.customButton4.ButtonImage = global::WizardSync_v2.Properties.Resources.folder_music;
            this.customButton4.ButtonText = "My Music";
            this.customButton4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.customButton4.Location = new System.Drawing.Point(111, 97);
            this.customButton4.Name = "customButton4";
            this.customButton4.Size = new System.Drawing.Size(81, 63);
            this.customButton4.TabIndex = 3;
            this.customButton4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LocationButton_MouseClick);
            // 
            // customButton3
            // 
            this.customButton3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.customButton3.ButtonColor = System.Drawing.Color.White;
            this.customButton3.ButtonImage = global::WizardSync_v2.Properties.Resources.folder_photo2;
            this.customButton3.ButtonText = "My Pictures";
            this.customButton3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.customButton3.Location = new System.Drawing.Point(12, 97);
            this.customButton3.Name = "customButton3";
            this.customButton3.Size = new System.Drawing.Size(81, 63);
            this.customButton3.TabIndex = 2;
            this.customButton3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LocationButton_MouseClick);
            // 
            // customPanel3
            // 
            this.customPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.customPanel3.Location = new System.Drawing.Point(0, 49);
            this.customPanel3.Name = "customPanel3";
            this.customPanel3.Size = new System.Drawing.Size(760, 5);
            this.customPanel3.TabIndex = 8;
            // 
            // wizardPanel3
            // 
            this.wizardPanel3.bBlack = false;
            this.wizardPanel3.bMono = false;
            this.wizardPanel3.Controls.Add(this.pathBox);
            this.wizardPanel3.Controls.Add(this.label1);
            this.wizardPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.wizardPanel3.InverseColors = false;
            this.wizardPanel3.Location = new System.Drawing.Point(0, 0);
            this.wizardPanel3.Name = "wizardPanel3";
            this.wizardPanel3.Size = new System.Drawing.Size(760, 49);
            this.wizardPanel3.TabIndex = 4;
            // 
            // pathBox
            // 
            this.pathBox.AccType = null;
            this.pathBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pathBox.AutoSize = true;
            this.pathBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pathBox.Location = new System.Drawing.Point(121, 10);
            this.pathBox.Margin = new System.Windows.Forms.Padding(0);
            this.pathBox.Name = "pathBox";
            this.pathBox.Padding = new System.Windows.Forms.Padding(3);
            this.pathBox.Path = null;
            this.pathBox.Size = new System.Drawing.Size(629, 28);
            this.pathBox.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Selected Path:";
            // 
            // tv_MainCloud
            // 
            this.tv_MainCloud.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv_MainCloud.Location = new System.Drawing.Point(5, 5);
            this.tv_MainCloud.Margin = new System.Windows.Forms.Padding(0);
            this.tv_MainCloud.Name = "tv_MainCloud";
            this.tv_MainCloud.SelectedAccount = null;
            this.tv_MainCloud.SelectedPath = null;
            this.tv_MainCloud.Size = new System.Drawing.Size(393, 344);
            this.tv_MainCloud.TabIndex = 0;
            this.tv_MainCloud.Visible = false;
            // 
            // rightClickMenu
            // 
            this.rightClickMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createFolderToolStripMenuItem});
            this.rightClickMenu.Name = "rightClickMenu";
            this.rightClickMenu.Size = new System.Drawing.Size(153, 48);
            // 
            // createFolderToolStripMenuItem
            // 
            this.createFolderToolStripMenuItem.Name = "createFolderToolStripMenuItem";
            this.createFolderToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.createFolderToolStripMenuItem.Text = "Create Folder";
            this.createFolderToolStripMenuItem.Click += new System.EventHandler(this.createFolderToolStripMenuItem_Click);
            // 
            // SelectFolderForm
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(770, 507);
            this.Controls.Add(this.CustomPanel4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectFolderForm";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Text = "Select Location";
            this.Load += new System.EventHandler(this.SelectFolderForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SelectFolderForm_Paint);
            this.CustomPanel4.ResumeLayout(false);
            this.wizardPanel1.ResumeLayout(false);
            this.wizardPanel4.ResumeLayout(false);
            this.customPanel1.ResumeLayout(false);
            this.wizardPanel2.ResumeLayout(false);
            this.wizardPanel3.ResumeLayout(false);
            this.wizardPanel3.PerformLayout();
            this.rightClickMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private WizardSync_v2.UserControls.CustomPanel CustomPanel4;
        private WizardSync_v2.UserControls.CustomButton customButton1;
        private WizardSync_v2.UserControls.CustomButton btn_MyDocuments;
        private WizardSync_v2.UserControls.CustomButton customButton3;
        private WizardSync_v2.UserControls.CustomButton customButton5;
        private WizardSync_v2.UserControls.CustomButton customButton4;
        private WizardSync_v2.UserControls.CustomButton customButton6;
        private System.Windows.Forms.TreeView tv_Main;
        private FileBrowserAlh.FileBrowserAlh tv_MainCloud;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_NewFolder;
        private PathBoxAlh.PathBoxAlhCtrl pathBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ImageList imageList1;
        private WizardSync_v2.UserControls.WizardPanel wizardPanel1;
        private WizardSync_v2.UserControls.CustomPanel customPanel3;
        private WizardSync_v2.UserControls.CustomPanel customPanel1;
        private WizardSync_v2.UserControls.CustomPanel customPanel2;
        private WizardSync_v2.UserControls.WizardPanel wizardPanel3;
        private WizardSync_v2.UserControls.WizardPanel wizardPanel4;
        private WizardSync_v2.UserControls.WizardPanel wizardPanel2;
        private WizardSync_v2.UserControls.CustomPanel customPanel5;
        private System.Windows.Forms.Button btn_SaveCredentials;
        private WizardSync_v2.UserControls.CustomButton btn_FTP;
        private WizardSync_v2.UserControls.CustomButton btn_CLOUD;
        private System.Windows.Forms.ContextMenuStrip rightClickMenu;
        private System.Windows.Forms.ToolStripMenuItem createFolderToolStripMenuItem;
    }
}
