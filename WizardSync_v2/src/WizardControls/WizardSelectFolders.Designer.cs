namespace WizardSync_v2.WizardControls
{
	partial class WizardSelectFolders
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
			if (disposing && (components != null)) {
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardSelectFolders));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tab_Basic = new System.Windows.Forms.TabPage();
			this.CustomPanel1 = new WizardSync_v2.UserControls.CustomPanel();
			this.CustomPanel6 = new WizardSync_v2.UserControls.CustomPanel();
			this.pnl_Direction = new WizardSync_v2.UserControls.CustomPanel();
			this.CustomPanel7 = new WizardSync_v2.UserControls.CustomPanel();
			this.CustomPanel5 = new WizardSync_v2.UserControls.CustomPanel();
			this.txt_Location2 = new System.Windows.Forms.TextBox();
			this.btn_Select2 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.CustomPanel4 = new WizardSync_v2.UserControls.CustomPanel();
			this.txt_Location1 = new System.Windows.Forms.TextBox();
			this.btn_Select1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.tab_Advanced = new System.Windows.Forms.TabPage();
			this.dg_Locations = new System.Windows.Forms.DataGridView();
			this.col_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_Direction = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.customPanel2 = new WizardSync_v2.UserControls.CustomPanel();
			this.btn_EditCreds = new System.Windows.Forms.Button();
			this.btn_Delete = new System.Windows.Forms.Button();
			this.btn_Add = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.customPanel8 = new WizardSync_v2.UserControls.CustomPanel();
			this.obj_Diagram = new WizardSync_v2.UserControls.SyncDiagramView();
			this.img_Main = new System.Windows.Forms.ImageList(this.components);
			this.tabControl1.SuspendLayout();
			this.tab_Basic.SuspendLayout();
			this.CustomPanel1.SuspendLayout();
			this.CustomPanel6.SuspendLayout();
			this.CustomPanel5.SuspendLayout();
			this.CustomPanel4.SuspendLayout();
			this.tab_Advanced.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dg_Locations)).BeginInit();
			this.customPanel2.SuspendLayout();
			this.customPanel8.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tab_Basic);
			this.tabControl1.Controls.Add(this.tab_Advanced);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(5, 5);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(420, 132);
			this.tabControl1.TabIndex = 3;
			// 
			// tab_Basic
			// 
			this.tab_Basic.Controls.Add(this.CustomPanel1);
			this.tab_Basic.Location = new System.Drawing.Point(4, 22);
			this.tab_Basic.Name = "tab_Basic";
			this.tab_Basic.Padding = new System.Windows.Forms.Padding(3);
			this.tab_Basic.Size = new System.Drawing.Size(412, 106);
			this.tab_Basic.TabIndex = 0;
			this.tab_Basic.Text = "Basic";
			this.tab_Basic.UseVisualStyleBackColor = true;
			// 
			// CustomPanel1
			// 
			this.CustomPanel1.Controls.Add(this.CustomPanel6);
			this.CustomPanel1.Controls.Add(this.CustomPanel5);
			this.CustomPanel1.Controls.Add(this.CustomPanel4);
			this.CustomPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CustomPanel1.Location = new System.Drawing.Point(3, 3);
			this.CustomPanel1.Name = "CustomPanel1";
			this.CustomPanel1.Size = new System.Drawing.Size(406, 100);
			this.CustomPanel1.TabIndex = 0;
			// 
			// CustomPanel6
			// 
			this.CustomPanel6.Controls.Add(this.pnl_Direction);
			this.CustomPanel6.Controls.Add(this.CustomPanel7);
			this.CustomPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CustomPanel6.Location = new System.Drawing.Point(165, 0);
			this.CustomPanel6.Name = "CustomPanel6";
			this.CustomPanel6.Size = new System.Drawing.Size(73, 100);
			this.CustomPanel6.TabIndex = 2;
			// 
			// pnl_Direction
			// 
			this.pnl_Direction.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnl_Direction.Location = new System.Drawing.Point(0, 65);
			this.pnl_Direction.Name = "pnl_Direction";
			this.pnl_Direction.Size = new System.Drawing.Size(73, 28);
			this.pnl_Direction.TabIndex = 0;
			this.pnl_Direction.Paint += new System.Windows.Forms.PaintEventHandler(this.pnl_Direction_Paint);
			// 
			// CustomPanel7
			// 
			this.CustomPanel7.Dock = System.Windows.Forms.DockStyle.Top;
			this.CustomPanel7.Location = new System.Drawing.Point(0, 0);
			this.CustomPanel7.Name = "CustomPanel7";
			this.CustomPanel7.Size = new System.Drawing.Size(73, 65);
			this.CustomPanel7.TabIndex = 1;
			// 
			// CustomPanel5
			// 
			this.CustomPanel5.Controls.Add(this.txt_Location2);
			this.CustomPanel5.Controls.Add(this.btn_Select2);
			this.CustomPanel5.Controls.Add(this.label2);
			this.CustomPanel5.Dock = System.Windows.Forms.DockStyle.Right;
			this.CustomPanel5.Location = new System.Drawing.Point(238, 0);
			this.CustomPanel5.Name = "CustomPanel5";
			this.CustomPanel5.Size = new System.Drawing.Size(168, 100);
			this.CustomPanel5.TabIndex = 1;
			// 
			// txt_Location2
			// 
			this.txt_Location2.Location = new System.Drawing.Point(6, 71);
			this.txt_Location2.Name = "txt_Location2";
			this.txt_Location2.ReadOnly = false;
			this.txt_Location2.Size = new System.Drawing.Size(152, 20);
			this.txt_Location2.TabIndex = 1;
			this.txt_Location2.Leave += new System.EventHandler(this.txt_Location2_Leave);
			// 
			// btn_Select2
			// 
			this.btn_Select2.Location = new System.Drawing.Point(6, 42);
			this.btn_Select2.Name = "btn_Select2";
			this.btn_Select2.Size = new System.Drawing.Size(152, 23);
			this.btn_Select2.TabIndex = 2;
			this.btn_Select2.Text = "Select...";
			this.btn_Select2.UseVisualStyleBackColor = true;
			this.btn_Select2.Click += new System.EventHandler(this.btn_Select1_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(3, 15);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(67, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Location 2";
			// 
			// CustomPanel4
			// 
			this.CustomPanel4.Controls.Add(this.txt_Location1);
			this.CustomPanel4.Controls.Add(this.btn_Select1);
			this.CustomPanel4.Controls.Add(this.label1);
			this.CustomPanel4.Dock = System.Windows.Forms.DockStyle.Left;
			this.CustomPanel4.Location = new System.Drawing.Point(0, 0);
			this.CustomPanel4.Name = "CustomPanel4";
			this.CustomPanel4.Size = new System.Drawing.Size(165, 100);
			this.CustomPanel4.TabIndex = 0;
			// 
			// txt_Location1
			// 
			this.txt_Location1.Location = new System.Drawing.Point(7, 71);
			this.txt_Location1.Name = "txt_Location1";
			this.txt_Location1.ReadOnly = false;
			this.txt_Location1.Size = new System.Drawing.Size(152, 20);
			this.txt_Location1.TabIndex = 0;
			this.txt_Location1.Leave += new System.EventHandler(this.txt_Location1_Leave);
			// 
			// btn_Select1
			// 
			this.btn_Select1.Location = new System.Drawing.Point(7, 42);
			this.btn_Select1.Name = "btn_Select1";
			this.btn_Select1.Size = new System.Drawing.Size(152, 23);
			this.btn_Select1.TabIndex = 1;
			this.btn_Select1.Text = "Select...";
			this.btn_Select1.UseVisualStyleBackColor = true;
			this.btn_Select1.Click += new System.EventHandler(this.btn_Select1_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(4, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(67, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Location 1";
			// 
			// tab_Advanced
			// 
			this.tab_Advanced.Controls.Add(this.dg_Locations);
			this.tab_Advanced.Controls.Add(this.customPanel2);
			this.tab_Advanced.Location = new System.Drawing.Point(4, 22);
			this.tab_Advanced.Name = "tab_Advanced";
			this.tab_Advanced.Padding = new System.Windows.Forms.Padding(3);
			this.tab_Advanced.Size = new System.Drawing.Size(412, 106);
			this.tab_Advanced.TabIndex = 1;
			this.tab_Advanced.Text = "Advanced";
			this.tab_Advanced.UseVisualStyleBackColor = true;
			// 
			// dg_Locations
			// 
			this.dg_Locations.AllowUserToAddRows = false;
			this.dg_Locations.AllowUserToDeleteRows = false;
			this.dg_Locations.AllowUserToResizeRows = false;
			this.dg_Locations.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dg_Locations.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dg_Locations.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_ID,
            this.col_Name,
            this.col_Direction});
			this.dg_Locations.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dg_Locations.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.dg_Locations.Location = new System.Drawing.Point(3, 3);
			this.dg_Locations.MultiSelect = false;
			this.dg_Locations.Name = "dg_Locations";
			this.dg_Locations.RowHeadersVisible = false;
			this.dg_Locations.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dg_Locations.Size = new System.Drawing.Size(369, 100);
			this.dg_Locations.TabIndex = 0;
			this.dg_Locations.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dg_Locations_CellValueChanged);
			this.dg_Locations.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dg_Locations_CellEndEdit);
			this.dg_Locations.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dg_Locations_CellClick);
			this.dg_Locations.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dg_Locations_EditingControlShowing);
			this.dg_Locations.CurrentCellChanged += new System.EventHandler(this.dg_Locations_CurrentCellChanged);
			// 
			// col_ID
			// 
			this.col_ID.HeaderText = "ID";
			this.col_ID.Name = "col_ID";
			this.col_ID.Visible = false;
			// 
			// col_Name
			// 
			this.col_Name.HeaderText = "Name";
			this.col_Name.Name = "col_Name";
			// 
			// col_Direction
			// 
			this.col_Direction.HeaderText = "Direction";
			this.col_Direction.Items.AddRange(new object[] {
            "To",
            "From",
            "Sync"});
			this.col_Direction.Name = "col_Direction";
			// 
			// customPanel2
			// 
			this.customPanel2.Controls.Add(this.btn_EditCreds);
			this.customPanel2.Controls.Add(this.btn_Delete);
			this.customPanel2.Controls.Add(this.btn_Add);
			this.customPanel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.customPanel2.Location = new System.Drawing.Point(372, 3);
			this.customPanel2.Name = "customPanel2";
			this.customPanel2.Size = new System.Drawing.Size(37, 100);
			this.customPanel2.TabIndex = 0;
			// 
			// btn_EditCreds
			// 
			this.btn_EditCreds.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btn_EditCreds.Image = global::WizardSync_v2.Properties.Resources.key1;
			this.btn_EditCreds.Location = new System.Drawing.Point(5, 60);
			this.btn_EditCreds.Name = "btn_EditCreds";
			this.btn_EditCreds.Size = new System.Drawing.Size(28, 25);
			this.btn_EditCreds.TabIndex = 2;
			this.toolTip1.SetToolTip(this.btn_EditCreds, "Edit Location Credentials");
			this.btn_EditCreds.UseVisualStyleBackColor = true;
			this.btn_EditCreds.Click += new System.EventHandler(this.btn_EditCreds_Click);
			// 
			// btn_Delete
			// 
			this.btn_Delete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btn_Delete.Image = global::WizardSync_v2.Properties.Resources.data_delete;
			this.btn_Delete.Location = new System.Drawing.Point(5, 31);
			this.btn_Delete.Name = "btn_Delete";
			this.btn_Delete.Size = new System.Drawing.Size(28, 25);
			this.btn_Delete.TabIndex = 1;
			this.toolTip1.SetToolTip(this.btn_Delete, "Delete Selected Location");
			this.btn_Delete.UseVisualStyleBackColor = true;
			this.btn_Delete.Click += new System.EventHandler(this.btn_Delete_Click);
			// 
			// btn_Add
			// 
			this.btn_Add.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btn_Add.Image = global::WizardSync_v2.Properties.Resources.data_add;
			this.btn_Add.Location = new System.Drawing.Point(5, 3);
			this.btn_Add.Name = "btn_Add";
			this.btn_Add.Size = new System.Drawing.Size(28, 26);
			this.btn_Add.TabIndex = 0;
			this.toolTip1.SetToolTip(this.btn_Add, "Add Location");
			this.btn_Add.UseVisualStyleBackColor = true;
			this.btn_Add.Click += new System.EventHandler(this.btn_Add_Click);
			// 
			// customPanel8
			// 
			this.customPanel8.Controls.Add(this.obj_Diagram);
			this.customPanel8.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.customPanel8.Location = new System.Drawing.Point(5, 137);
			this.customPanel8.Name = "customPanel8";
			this.customPanel8.Padding = new System.Windows.Forms.Padding(100, 5, 100, 5);
			this.customPanel8.Size = new System.Drawing.Size(420, 139);
			this.customPanel8.TabIndex = 4;
			// 
			// obj_Diagram
			// 
			this.obj_Diagram.Dock = System.Windows.Forms.DockStyle.Fill;
			this.obj_Diagram.Location = new System.Drawing.Point(100, 5);
			this.obj_Diagram.Name = "obj_Diagram";
			this.obj_Diagram.Size = new System.Drawing.Size(220, 129);
			this.obj_Diagram.TabIndex = 0;
			// 
			// img_Main
			// 
			this.img_Main.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img_Main.ImageStream")));
			this.img_Main.TransparentColor = System.Drawing.Color.Transparent;
			this.img_Main.Images.SetKeyName(0, "data_into.png");
			this.img_Main.Images.SetKeyName(1, "data_replace.png");
			this.img_Main.Images.SetKeyName(2, "data_down.png");
			// 
			// WizardSelectFolders
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.customPanel8);
			this.Name = "WizardSelectFolders";
			this.Padding = new System.Windows.Forms.Padding(5);
			this.Size = new System.Drawing.Size(430, 281);
			this.Load += new System.EventHandler(this.WizardSelectFolders_Load);
			this.tabControl1.ResumeLayout(false);
			this.tab_Basic.ResumeLayout(false);
			this.CustomPanel1.ResumeLayout(false);
			this.CustomPanel6.ResumeLayout(false);
			this.CustomPanel5.ResumeLayout(false);
			this.CustomPanel5.PerformLayout();
			this.CustomPanel4.ResumeLayout(false);
			this.CustomPanel4.PerformLayout();
			this.tab_Advanced.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dg_Locations)).EndInit();
			this.customPanel2.ResumeLayout(false);
			this.customPanel8.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
		private System.Windows.Forms.Button btn_Delete;
		private System.Windows.Forms.Button btn_Add;
		public System.Windows.Forms.TabControl tabControl1;
		public System.Windows.Forms.TabPage tab_Basic;
		public System.Windows.Forms.TabPage tab_Advanced;
		private UserControls.CustomPanel CustomPanel1;
		private UserControls.CustomPanel CustomPanel6;
		private UserControls.CustomPanel CustomPanel5;
		private UserControls.CustomPanel CustomPanel4;
		private UserControls.CustomPanel pnl_Direction;
		private System.Windows.Forms.TextBox txt_Location2;
		private System.Windows.Forms.Button btn_Select2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txt_Location1;
		private System.Windows.Forms.Button btn_Select1;
		private System.Windows.Forms.Label label1;
		private UserControls.CustomPanel CustomPanel7;
		private System.Windows.Forms.ToolTip toolTip1;
		private UserControls.CustomPanel customPanel8;
		public UserControls.SyncDiagramView obj_Diagram;
		private System.Windows.Forms.DataGridView dg_Locations;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_ID;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_Name;
		private System.Windows.Forms.DataGridViewComboBoxColumn col_Direction;
		private UserControls.CustomPanel customPanel2;
		private System.Windows.Forms.ImageList img_Main;
		private System.Windows.Forms.Button btn_EditCreds;
	}
}
