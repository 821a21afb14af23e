using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CloudCopyModel;

namespace FileBrowserAlh
{
    public delegate void FolderSelectedHandler(IFileInfo fileInfo);
    public delegate void ItemNameChangedHandler(IFileInfo fileInfo, string sNewName);

    /// <summary>
    /// Browses the folders of one account at a time: "My Computer" (the local drives and folders)
    /// or an Amazon S3 or Azure account (containers, folders and objects, listed through
    /// CloudWrap). Picking a folder raises DoFolderSelected; the host creates and renames items
    /// when DoNewFolderSelected and ListItemNameChanged are raised, bracketed by OnActionStarted and
    /// OnActionCompleted, after which the list is read again.
    /// </summary>
    public class FileBrowserAlh : UserControl
    {
        public event FolderSelectedHandler DoFolderSelected;
        public event FolderSelectedHandler DoNewFolderSelected;
        public event ItemNameChangedHandler ListItemNameChanged;

        private Accounts obj_Accounts = new Accounts();
        private FileBrowserState obj_State = new FileBrowserState();
        private readonly ComboBox cmb_Accounts = new ComboBox();
        private readonly ListView lv_Items = new ListView();
        private readonly Label lbl_Status = new Label();

        public FileBrowserAlh()
        {
            this.cmb_Accounts.Dock = DockStyle.Top;
            this.cmb_Accounts.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_Accounts.SelectedIndexChanged += new EventHandler(this.cmb_Accounts_SelectedIndexChanged);
            this.lv_Items.Dock = DockStyle.Fill;
            this.lv_Items.View = View.Details;
            this.lv_Items.FullRowSelect = true;
            this.lv_Items.MultiSelect = false;
            this.lv_Items.LabelEdit = true;
            this.lv_Items.Columns.Add("Name", 260);
            this.lv_Items.Columns.Add("Size", 80);
            this.lv_Items.Columns.Add("Modified", 130);
            this.lv_Items.SelectedIndexChanged += new EventHandler(this.lv_Items_SelectedIndexChanged);
            this.lv_Items.DoubleClick += new EventHandler(this.lv_Items_DoubleClick);
            this.lv_Items.BeforeLabelEdit += new LabelEditEventHandler(this.lv_Items_BeforeLabelEdit);
            this.lv_Items.AfterLabelEdit += new LabelEditEventHandler(this.lv_Items_AfterLabelEdit);
            this.lbl_Status.Dock = DockStyle.Bottom;
            this.Controls.Add(this.lv_Items);
            this.Controls.Add(this.cmb_Accounts);
            this.Controls.Add(this.lbl_Status);
        }

        /// <summary>
        /// Display name of the account being browsed.
        /// </summary>
        public string SelectedAccount
        {
            get { return this.obj_State.SelectedAccount; }
            set { this.obj_State.SelectedAccount = value; }
        }

        /// <summary>
        /// The folder being shown: a local path, or "container/folder" in the cloud; empty for the
        /// top level (drives, or the account's containers).
        /// </summary>
        public string SelectedPath
        {
            get { return this.obj_State.SelectedPath; }
            set { this.obj_State.SelectedPath = value; }
        }

        /// <summary>
        /// Lists the accounts and opens the account and folder the state remembers; the state is
        /// kept up to date while browsing.
        /// </summary>
        public void InitMe(Accounts accounts, FileBrowserState state)
        {
            this.obj_Accounts.AccountsChanged -= this.Accounts_Changed;
            this.obj_Accounts = accounts;
            this.obj_State = state;
            // An account added, renamed or removed in the accounts dialog shows in the list at once.
            accounts.AccountsChanged += this.Accounts_Changed;
            string str_Account = this.SelectedAccount;
            string str_Path = this.SelectedPath;
            this.cmb_Accounts.Items.Clear();
            foreach (IAccount obj_Account in accounts)
            {
                this.cmb_Accounts.Items.Add(obj_Account.DisplayName);
            }
            int int_Index = this.cmb_Accounts.Items.IndexOf(str_Account ?? "");
            this.cmb_Accounts.SelectedIndexChanged -= new EventHandler(this.cmb_Accounts_SelectedIndexChanged);
            this.cmb_Accounts.SelectedIndex = int_Index < 0 ? 0 : int_Index;
            this.cmb_Accounts.SelectedIndexChanged += new EventHandler(this.cmb_Accounts_SelectedIndexChanged);
            this.SelectedAccount = (string)this.cmb_Accounts.SelectedItem;
            this.ShowPath(int_Index < 0 ? "" : str_Path);
        }

        private void Accounts_Changed()
        {
            this.InitMe(this.obj_Accounts, this.obj_State);
        }

        public void OnActionStarted()
        {
            this.lv_Items.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
        }

        public void OnActionCompleted()
        {
            this.Cursor = Cursors.Default;
            this.lv_Items.Enabled = true;
            this.ShowPath(this.SelectedPath);
        }

        /// <summary>
        /// Asks the host to make "New Folder" in the folder being shown (at the top level of a cloud
        /// account that is a new container, whose name must be lower case).
        /// </summary>
        public void OnNewFolder()
        {
            IAccount obj_Account = this.CurrentAccount();
            string str_Path = this.SelectedPath ?? "";
            IFileInfo fi;
            if (obj_Account.AccountType == EAccountType.eLocal)
            {
                fi = new LocalFileInfo(str_Path, true);
            }
            else
            {
                fi = CloudFileInfo.FromPath(obj_Account, str_Path, 0, "", true);
            }
            fi.Account = obj_Account;
            fi.newName = str_Path == "" ? "new-folder" : "New Folder";
            if (this.DoNewFolderSelected != null)
                this.DoNewFolderSelected(fi);
        }

        private IAccount CurrentAccount()
        {
            return this.obj_Accounts.GetAccount(this.SelectedAccount ?? "") ?? this.obj_Accounts.MyDesktop;
        }

        /// <summary>
        /// The folders (and, in the cloud, the objects) in a folder, each carrying its account.
        /// </summary>
        private List<IFileInfo> ListFolder(IAccount obj_Account, string str_Path)
        {
            List<IFileInfo> arr_Items = new List<IFileInfo>();
            if (obj_Account.AccountType == EAccountType.eLocal)
            {
                if (str_Path == "")
                {
                    foreach (DriveInfo obj_Drive in DriveInfo.GetDrives())
                        arr_Items.Add(new LocalFileInfo(obj_Drive.Name, true));
                }
                else
                {
                    string[] arr_Dirs = Directory.GetDirectories(str_Path);
                    Array.Sort(arr_Dirs, StringComparer.OrdinalIgnoreCase);
                    foreach (string str_Dir in arr_Dirs)
                        arr_Items.Add(new LocalFileInfo(str_Dir, true));
                }
            }
            else
            {
                using (CloudWrap obj_Wrap = CloudWrap.CreateCloudWrap(obj_Account, null))
                {
                    arr_Items = obj_Wrap.GetFileListForPath(str_Path);
                }
            }
            foreach (IFileInfo fi in arr_Items)
                fi.Account = obj_Account;
            return arr_Items;
        }

        private void ShowPath(string str_Path)
        {
            str_Path = str_Path ?? "";
            IAccount obj_Account = this.CurrentAccount();
            this.lv_Items.Items.Clear();
            this.lbl_Status.Text = obj_Account.DisplayName + (str_Path == "" ? "" : ": " + str_Path);
            this.SelectedPath = str_Path;
            try
            {
                if (str_Path != "")
                    this.lv_Items.Items.Add("..");
                foreach (IFileInfo fi in this.ListFolder(obj_Account, str_Path))
                {
                    ListViewItem obj_Item = new ListViewItem(new string[] { fi.Name == "" ? fi.FullPath : fi.Name,
                        fi.IsFolder ? "" : fi.Size.ToString(), fi.LastModifyed ?? "" });
                    obj_Item.Tag = fi;
                    this.lv_Items.Items.Add(obj_Item);
                }
            }
            catch (Exception ex)
            {
                this.lbl_Status.Text = ex.Message;
            }
        }

        private void cmb_Accounts_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SelectedAccount = (string)this.cmb_Accounts.SelectedItem;
            this.ShowPath("");
        }

        private IFileInfo SelectedItem()
        {
            return this.lv_Items.SelectedItems.Count > 0 ? this.lv_Items.SelectedItems[0].Tag as IFileInfo : null;
        }

        private void lv_Items_SelectedIndexChanged(object sender, EventArgs e)
        {
            IFileInfo fi = this.SelectedItem();
            if (fi != null && fi.IsFolder && this.DoFolderSelected != null)
                this.DoFolderSelected(fi);
        }

        private void lv_Items_DoubleClick(object sender, EventArgs e)
        {
            if (this.lv_Items.SelectedItems.Count == 0)
                return;
            IFileInfo fi = this.SelectedItem();
            if (fi == null)
            {
                // ".." goes up one folder: "C:\a\b" to "C:\a", "box/a/b" to "box/a", a drive or
                // container to the top level.
                string str_Path = this.SelectedPath.TrimEnd('/', '\\');
                int int_Cut = str_Path.LastIndexOfAny(new char[] { '/', '\\' });
                string str_Parent = this.CurrentAccount().AccountType == EAccountType.eLocal
                    ? Path.GetDirectoryName(this.SelectedPath) : (int_Cut < 0 ? "" : str_Path.Substring(0, int_Cut));
                this.ShowPath(str_Parent);
            }
            else if (fi.IsFolder)
            {
                this.ShowPath(fi.FullPath);
            }
        }

        private void lv_Items_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            e.CancelEdit = this.lv_Items.Items[e.Item].Tag == null;
        }

        private void lv_Items_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            IFileInfo fi = this.lv_Items.Items[e.Item].Tag as IFileInfo;
            // The list shows the new name when it is read again after the rename.
            e.CancelEdit = true;
            if (fi != null && !string.IsNullOrEmpty(e.Label) && e.Label != fi.Name && this.ListItemNameChanged != null)
                this.ListItemNameChanged(fi, e.Label);
        }
    }
}
