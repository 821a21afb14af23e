using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CloudCopyModel;

namespace CloudCopy
{
    /// <summary>
    /// Lists the Amazon S3 accounts on tab 0 and the Windows Azure accounts on tab 1. Add, Edit and
    /// Delete always act on the selected tab.
    /// </summary>
    public class AccountsForm : Form
    {
        private IContainer components;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private TabControl tabControl_Accounts;
        private TabPage tabPage_Amazon;
        private ListView lvAccounts;
        private TabPage tabPage_Azure;
        private Button button_add;
        private ImageList imageList1;
        private Button button_delete;
        private Button button_edit;
        private ListView lstAzures;
        private Button but_OK;
        private Accounts _accts;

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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            components = new Container();
            splitContainer1 = new SplitContainer();
            splitContainer2 = new SplitContainer();
            tabControl_Accounts = new TabControl();
            tabPage_Amazon = new TabPage();
            lvAccounts = new ListView();
            imageList1 = new ImageList(components);
            tabPage_Azure = new TabPage();
            lstAzures = new ListView();
            button_delete = new Button();
            button_edit = new Button();
            button_add = new Button();
            but_OK = new Button();
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainer2)).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            tabControl_Accounts.SuspendLayout();
            tabPage_Amazon.SuspendLayout();
            tabPage_Azure.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(but_OK);
            splitContainer1.Size = new Size(481, 297);
            splitContainer1.SplitterDistance = 252;
            splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.Location = new Point(0, 0);
            splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            splitContainer2.Panel1.Controls.Add(tabControl_Accounts);
            // 
            // splitContainer2.Panel2
            // 
            splitContainer2.Panel2.Controls.Add(button_delete);
            splitContainer2.Panel2.Controls.Add(button_edit);
            splitContainer2.Panel2.Controls.Add(button_add);
            splitContainer2.Size = new Size(481, 252);
            splitContainer2.SplitterDistance = 381;
            splitContainer2.TabIndex = 0;
            // 
            // tabControl_Accounts
            // 
            tabControl_Accounts.Controls.Add(tabPage_Amazon);
            tabControl_Accounts.Controls.Add(tabPage_Azure);
            tabControl_Accounts.Dock = DockStyle.Fill;
            tabControl_Accounts.Location = new Point(0, 0);
            tabControl_Accounts.Name = "tabControl_Accounts";
            tabControl_Accounts.SelectedIndex = 0;
            tabControl_Accounts.Size = new Size(381, 252);
            tabControl_Accounts.TabIndex = 0;
            tabControl_Accounts.SelectedIndexChanged += tabControl_Accounts_SelectedIndexChanged;
            // 
            // tabPage_Amazon
            // 
            tabPage_Amazon.Controls.Add(lvAccounts);
            tabPage_Amazon.Location = new Point(4, 22);
            tabPage_Amazon.Name = "tabPage_Amazon";
            tabPage_Amazon.Padding = new Padding(3);
            tabPage_Amazon.Size = new Size(373, 226);
            tabPage_Amazon.TabIndex = 0;
            tabPage_Amazon.Text = "Amazon S3";
            tabPage_Amazon.UseVisualStyleBackColor = true;
            // 
            // lvAccounts
            // 
            lvAccounts.Dock = DockStyle.Fill;
            lvAccounts.LargeImageList = imageList1;
            lvAccounts.Location = new Point(3, 3);
            lvAccounts.MultiSelect = false;
            lvAccounts.Name = "lvAccounts";
            lvAccounts.Size = new Size(367, 220);
            lvAccounts.SmallImageList = imageList1;
            lvAccounts.TabIndex = 0;
            lvAccounts.UseCompatibleStateImageBehavior = false;
            lvAccounts.ItemSelectionChanged += lvAccounts_ItemSelectionChanged;
            // 
            // imageList1
            // 
            imageList1.ColorDepth = ColorDepth.Depth8Bit;
            imageList1.ImageSize = new Size(32, 32);
            imageList1.TransparentColor = Color.Transparent;
            // 
            // tabPage_Azure
            // 
            tabPage_Azure.Controls.Add(lstAzures);
            tabPage_Azure.Location = new Point(4, 22);
            tabPage_Azure.Name = "tabPage_Azure";
            tabPage_Azure.Padding = new Padding(3);
            tabPage_Azure.Size = new Size(373, 226);
            tabPage_Azure.TabIndex = 1;
            tabPage_Azure.Text = "Windows Azure";
            tabPage_Azure.UseVisualStyleBackColor = true;
            // 
            // lstAzures
            // 
            lstAzures.Dock = DockStyle.Fill;
            lstAzures.LargeImageList = imageList1;
            lstAzures.Location = new Point(3, 3);
            lstAzures.MultiSelect = false;
            lstAzures.Name = "lstAzures";
            lstAzures.Size = new Size(367, 220);
            lstAzures.SmallImageList = imageList1;
            lstAzures.TabIndex = 1;
            lstAzures.UseCompatibleStateImageBehavior = false;
            lstAzures.ItemSelectionChanged += lstAzures_ItemSelectionChanged;
            // 
            // button_delete
            // 
            button_delete.Location = new Point(9, 85);
            button_delete.Name = "button_delete";
            button_delete.Size = new Size(75, 23);
            button_delete.TabIndex = 2;
            button_delete.Text = "Delete";
            button_delete.UseVisualStyleBackColor = true;
            button_delete.Click += button_delete_Click;
            // 
            // button_edit
            // 
            button_edit.Location = new Point(9, 55);
            button_edit.Name = "button_edit";
            button_edit.Size = new Size(75, 23);
            button_edit.TabIndex = 1;
            button_edit.Text = "Edit";
            button_edit.UseVisualStyleBackColor = true;
            button_edit.Click += button_edit_Click;
            // 
            // button_add
            // 
            button_add.Location = new Point(9, 25);
            button_add.Name = "button_add";
            button_add.Size = new Size(75, 23);
            button_add.TabIndex = 0;
            button_add.Text = "Add";
            button_add.UseVisualStyleBackColor = true;
            button_add.Click += button_add_Click;
            // 
            // but_OK
            // 
            but_OK.Location = new Point(396, 8);
            but_OK.Name = "but_OK";
            but_OK.Size = new Size(75, 23);
            but_OK.TabIndex = 1;
            but_OK.Text = "OK";
            but_OK.UseVisualStyleBackColor = true;
            but_OK.Click += but_OK_Click;
            // 
            // AccountsForm
            // 
            AcceptButton = but_OK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(481, 297);
            Controls.Add(splitContainer1);
            Name = "AccountsForm";
            Text = "Cloud Accounts";
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).EndInit();
            splitContainer1.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer2)).EndInit();
            splitContainer2.ResumeLayout(false);
            tabControl_Accounts.ResumeLayout(false);
            tabPage_Amazon.ResumeLayout(false);
            tabPage_Azure.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// InitializeComponent must run before the lists are filled, because it creates them. Both
        /// lists show every item with image index 0, the S3 image added last. That index is only
        /// looked up when the list is drawn.
        /// </summary>
        public AccountsForm(Accounts accts)
        {
            this._accts = accts;
            InitializeComponent();
            ResetAccountsList();
            UpdateListAmazon();
            UpdateListAzure();
            // The lists start with no selection, so Edit and Delete start disabled.
            ToggleButtonsStatus();
            imageList1.Images.Add(Properties.Resources.AmazonS3AccountImage);
        }

        private void ResetAccountsList()
        {
            lstAzures.Items.Clear();
            lvAccounts.Items.Clear();
        }

        /// <summary>
        /// Tab index 0 is Amazon; any other index is taken as Azure.
        /// </summary>
        private void button_add_Click(object sender, System.EventArgs e)
        {
            // Add AWS account
            if (tabControl_Accounts.SelectedIndex == 0)
            {
                var frm = new AddAmazonS3AccountForm(_accts);
                frm.ShowDialog(this);
                // A form shown with ShowDialog is only hidden when it closes, so it is disposed
                // here.
                frm.Dispose();
                // The list is rebuilt whether the dialog ended with OK or Cancel.
                UpdateListAmazon();
            }
            // Add Azure account
            else
            {
                AddAzureStorageAccount frm = new AddAzureStorageAccount(_accts);
                frm.ShowDialog(this);
                frm.Dispose();
                UpdateListAzure();
            }
            // A rebuilt list has no selection, so this disables Edit and Delete again.
            ToggleButtonsStatus();
        }

        private void UpdateListAmazon()
        {
            lvAccounts.Clear();
            foreach (AmazonS3Account account in _accts.AmazonS3accounts)
            {
                // Accounts of any other type in this collection are left out of the list.
                if (account.AccountType == EAccountType.eAmazonS3)
                {
                    // The item text is the display name. Edit and Delete find the account again by
                    // this text, which relies on AccountFields.Check keeping display names unique.
                    lvAccounts.Items.Add(account.DisplayName, 0);
                }
            }
        }

        private void UpdateListAzure()
        {
            lstAzures.Clear();
            foreach (AzureAccount account in _accts.AzureAccounts)
            {
                if (account.AccountType == EAccountType.eWindowsAzure)
                {
                    lstAzures.Items.Add(account.DisplayName, 0);
                }
            }
        }

        private void button_closeAccounts_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Removes the account named by the first selected item. MultiSelect is off, so there is at
        /// most one.
        /// </summary>
        private void button_delete_Click(object sender, System.EventArgs e)
        {
            // Delete button clicked with Amazon items selected
            if (tabControl_Accounts.SelectedIndex == 0)
            {
                if (lvAccounts.SelectedItems != null && lvAccounts.SelectedItems.Count > 0)
                {
                    var name = lvAccounts.SelectedItems[0].Text;
                    _accts.Remove(name);
                    UpdateListAmazon();
                }
            }
            // Delete button clicked with Azure items selected
            else
            {
                if (lstAzures.SelectedItems != null && lstAzures.SelectedItems.Count > 0)
                {
                    var name = lstAzures.SelectedItems[0].Text;
                    _accts.Remove(name);
                    UpdateListAzure();
                }
            }
            
            ToggleButtonsStatus();
        }

        private void button_edit_Click(object sender, System.EventArgs e)
        {
            // Edit button clicked with Amazon items selected
            if (tabControl_Accounts.SelectedIndex == 0)
            {
                if (lvAccounts.SelectedItems != null && lvAccounts.SelectedItems.Count > 0)
                {
                    var name = lvAccounts.SelectedItems[0].Text;
                    var acc = _accts.GetAccount(name);
                    // A name that no longer matches any account leaves the dialog unopened.
                    if (acc != null)
                    {
                        var frm = new AddAmazonS3AccountForm(_accts, acc.DisplayName);
                        frm.ShowDialog(this);
                        frm.Dispose();
                        UpdateListAmazon();
                    }
                }
            }
            // Edit button clicked with Azure items selected
            else
            {
                if (lstAzures.SelectedItems != null && lstAzures.SelectedItems.Count > 0)
                {
                    var name = lstAzures.SelectedItems[0].Text;
                    var acc = _accts.GetAccount(name);
                    if (acc != null)
                    {
                        AddAzureStorageAccount frm = new AddAzureStorageAccount(_accts, acc.DisplayName);
                        frm.ShowDialog(this);
                        frm.Dispose();
                        UpdateListAzure();
                    }
                }
            }
        }

        private void but_OK_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void tabControl_Accounts_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ToggleButtonsStatus();
        }

        /// <summary>
        /// Edit and Delete are enabled only while the list of the selected tab has a selection; Add
        /// is always enabled.
        /// </summary>
        private void ToggleButtonsStatus()
        {
            // For Amazon tab ...
            if (tabControl_Accounts.SelectedIndex == 0)
            {
                button_edit.Enabled = button_delete.Enabled = lvAccounts.SelectedItems.Count > 0;
            }
            // For Azure tab ...
            else
            {
                button_edit.Enabled = button_delete.Enabled = lstAzures.SelectedItems.Count > 0;
            }
        }

        private void lstAzures_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            ToggleButtonsStatus();
        }

        private void lvAccounts_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            ToggleButtonsStatus();
        }
    }
}
