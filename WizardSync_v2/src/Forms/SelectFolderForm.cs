/*
 * Runs a modal picker for a sync location. The caller sets SelectedFolder, and optionally
 * obj_Location through SetLocation, shows the form, and on OK reads back SelectedFolder and
 * SelectedFolderType. The left-hand buttons swap what wizardPanel1 shows between the local tree
 * tv_Main, an FTPSettings control and the cloud browser tv_MainCloud. ajustBtnSaveCred rewires the
 * credentials button to match the current view. Every selection, whether a tree node or a cloud
 * folder, reaches pathBox through SelectFolder(path, type), and OK turns pathBox's path and
 * account type into the results. Creating and renaming work directly on disk for local accounts,
 * while Amazon S3 and Azure work is queued on the thread pool.
 */
#region

using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CloudCopy;
using CloudCopyModel;
using PathBoxAlh;
using SyncHelper;
using utils;
using WizardSync_v2.UserControls;
using WizardSync_v2.Utilities;

#endregion

namespace WizardSync_v2.Forms
{
    public partial class SelectFolderForm : Form, IOnActionReceiver
    {
        #region Global Variables Declaration

        /// <summary>
        /// Builds and lazily fills tv_Main. It is shared by Load, CreateInitialTree,
        /// CreateNewFolder and the expand handlers.
        /// </summary>
        private readonly FileExplorer fe = new FileExplorer();
        /// <summary>
        /// Holds the network credentials for the location. It may be null, and Load then skips the
        /// login. EditCredentials writes its edits straight back into this same object.
        /// </summary>
        public SyncLocation obj_Location;
        /// <summary>
        /// Used as both input and output. Before showing the form, the caller may put a path here
        /// to preselect it. After OK it holds pathBox's path. It must not be null, because Load
        /// calls Contains on it.
        /// </summary>
        public string SelectedFolder = "";
        /// <summary>
        /// Set only by the parameterless SelectFolder, on OK. It holds either a drive label such as
        /// "Local Drive" or "USB", or the account type string from pathBox.
        /// </summary>
        public string SelectedFolderType = "";
        /// <summary>
        /// Starts as the My Computer root. CreateInitialTree updates these two fields each time a
        /// location button is clicked.
        /// </summary>
        private string str_LastName = "My Computer";
        private string str_LastPath = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);
        /// <summary>
        /// Set by OnActionStarted. OnActionCompleted does nothing until it is true.
        /// </summary>
        private bool isProcessing;

        /// <summary>
        /// Starts empty. btn_CLOUD_Click replaces it with the settings loaded from XML, and
        /// CloudAccount_Click saves it back.
        /// </summary>
        private Settings _settings = new Settings();
        /// <summary>
        /// True only while the cloud browser is shown. It makes CreateNewFolder hand new-folder
        /// requests to tv_MainCloud instead of creating them in the local tree.
        /// </summary>
        private bool bCloudActive = false;

        #endregion

        #region Functions

        public SelectFolderForm()
        {
            InitializeComponent();

            // Double buffering, with all painting done in WM_PAINT and a full redraw on resize,
            // reduces flicker when the custom panels repaint.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Builds the initial tree around the preselected folder, then expands the tree down to it.
        /// </summary>
        private void SelectFolderForm_Load(object sender, EventArgs e)
        {
            try
            {
                label1.ForeColor = Properties.Settings.Default.FontColor;

                btn_NewFolder.Enabled = true;
                IsNewFolderButtonVisible = true;
                IsSaveCredentialButtonVisible = true;

                // Logs in to the share only when the location asks for credentials and a folder
                // was passed in. This happens before the tree is built.
                if (obj_Location != null && obj_Location.UseNetworkCredentials && !string.IsNullOrEmpty(SelectedFolder))
                {
                    RemoteCredentials.Login(obj_Location.NetworkUsername, obj_Location.NetworkDomain,
                                            obj_Location.NetworkPassword, SelectedFolder);
                }

                // A path containing a doubled backslash, as in a UNC path "\\server\share", gets a
                // Network tree with an empty root path and type "Network". Any other path gets the
                // My Computer tree with type "eLocal".
                if (SelectedFolder.Contains(@"\\"))
                {
                    fe.CreateTree(tv_Main, "", "Network");
                    SelectFolder(SelectedFolder, "Network");
                }
                else
                {
                    fe.CreateTree(tv_Main, Environment.GetFolderPath(Environment.SpecialFolder.MyComputer),
                                  "My Computer");
                    SelectFolder(SelectedFolder, "eLocal");
                }

                // Each root is searched. When a node's tag equals the folder, ExpandToNode selects
                // it, and AfterSelect then puts its path into pathBox.
                if (SelectedFolder != "")
                {
                    foreach (TreeNode rootnode in tv_Main.Nodes)
                    {
                        ExpandToNode(rootnode, SelectedFolder);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.ThrowError(ex, MethodBase.GetCurrentMethod().Name, true);
            }
        }

        /// <summary>
        /// Children are enumerated only when the first child node has empty text. A node whose
        /// first child already has text expands as it stands.
        /// </summary>
        private void tv_Main_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                if (e.Node.Nodes[0].Text == "")
                {
                    fe.EnumerateDirectory(e.Node);
                }
            }
            catch (Exception ex)
            {
                Globals.ThrowError(ex, MethodBase.GetCurrentMethod().Name, true);
            }
        }

        /// <summary>
        /// Maps a location button's text to a root folder. "Network", or any text not listed,
        /// leaves strPath empty, which is the same empty root Load uses for network paths.
        /// </summary>
        private void CreateInitialTree(string Name)
        {
            string strPath = "";

            switch (Name)
            {
                case "My Computer":
                    strPath = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);
                    break;
                case "My Documents":
                    strPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    break;
                case "My Pictures":
                    strPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                    break;
                case "My Music":
                    strPath = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
                    break;
                case "My Videos":
                    strPath = FolderBrowserDialogEx.GetFolderPath(FolderBrowserDialogEx.CsIdl.MyVideo);
                    break;
            }

            fe.CreateTree(tv_Main, strPath, Name);
            // Only "Network" keeps its own type. Every other button selects its root with type
            // "eLocal", so OK resolves it to a drive label.
            SelectFolder(strPath, Name == "Network" ? Name : "eLocal");
            // Remembered so that CreateNewFolder can rebuild the tree under the same root and name.
            str_LastName = Name;
            str_LastPath = strPath;
        }

        /// <summary>
        /// Brings tv_Main back into wizardPanel1 in place of the FTP or cloud view, then rebuilds
        /// the tree for the clicked button.
        /// </summary>
        private void LocationButton_MouseClick(object sender, MouseEventArgs e)
        {
            CustomButton btn = (CustomButton) sender;
            IsNewFolderButtonVisible = true;
            IsSaveCredentialButtonVisible = true;

            try
            {
                // Called with no argument, this resets the credentials button to network
                // credential editing and clears bCloudActive.
                ajustBtnSaveCred();

                wizardPanel1.Controls.Clear();
                wizardPanel1.Controls.Add(tv_Main);
                tv_Main.Dock = DockStyle.Fill;
                tv_Main.Visible = true;
                CreateInitialTree(btn.ButtonText);
            }
            catch (Exception ex)
            {
                Globals.ThrowError(ex, MethodBase.GetCurrentMethod().Name, true);
            }
        }

        private void SelectFolderForm_Paint(object sender, PaintEventArgs e)
        {
        }

        #endregion

        #region Navigate Controls

        #region Navigate Controls    

        //Expands tree view to inputted node
        private void ExpandToNode(TreeNode node_Parent, string str_File)
        {
            // The parent's children are walked. A child whose tag equals the target, ignoring
            // case, is selected. A child whose tag is contained in the target is enumerated,
            // expanded and searched in turn. Example: for the target "C:\Data\Reports", the node
            // "C:\" matches by containment, then "C:\Data" does, and finally "C:\Data\Reports" is
            // selected.
            string str_TempLocation = str_File;
            // Every doubled backslash collapses to one before any comparison, and this includes a
            // leading UNC prefix.
            str_File = str_File.Replace(@"\\", @"\");

            if (str_TempLocation.Substring(0, 2).Contains(@"\"))
            {
                str_TempLocation = @"\" + str_File;
            }

            try
            {
                foreach (TreeNode node_Dir in node_Parent.Nodes)
                {
                    if (node_Dir.Tag.ToString().ToLower() == str_File.ToLower())
                    {
                        tv_Main.Select();
                        tv_Main.SelectedNode = node_Dir;
                    }
                    else if (str_File.ToLower().Contains(node_Dir.Tag.ToString().ToLower()))
                    {
                        // Enumerates before expanding, so that the recursive call finds the real
                        // child nodes.
                        fe.EnumerateDirectory(node_Dir);
                        node_Dir.Expand();
                        ExpandToNode(node_Dir, str_File);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.ThrowError(ex, MethodBase.GetCurrentMethod().Name, true);
            }
        }
        #endregion

        #region Buttons
        private void btn_NewFolder_Click(object sender, EventArgs e)
        {
            CreateNewFolder(); 
        }
        #endregion
        #endregion

        #region General Functions

        /// <summary>
        /// A null type keeps pathBox's current account type. Tree selections pass null, so they
        /// keep the type that was set when the tree was built.
        /// </summary>
        public void SelectFolder(string path, string type)
        {
            this.pathBox.Path = path;
            if (type != null) this.pathBox.AccType = type;
            
        }

        /// <summary>
        /// Runs for the OK button. It turns pathBox's path and type into SelectedFolder and
        /// SelectedFolderType and closes with OK. An empty path shows a message and leaves the form
        /// open.
        /// </summary>
        private void SelectFolder()
        {
            try
            {
                if (this.pathBox.Path != "")
                {
                    // Only "eLocal" leads to a drive lookup. The Network button passes "Network",
                    // the other location buttons "eLocal", and the cloud browser passes the account type
                    // name (e.g. "eAmazonS3"; its "eLocal" takes the drive lookup). The others are returned unchanged as
                    // SelectedFolderType.
                    switch (this.pathBox.AccType)
                    {
                        case "eLocal":
                            // Only the path's drive matters here. For example, a path on a fixed
                            // disk gives "Local Drive" and one on a removable drive gives "USB".
                            DriveInfo drive = new DriveInfo(this.pathBox.Path);
                            switch (drive.DriveType)
                            {
                                case DriveType.Fixed:
                                    SelectedFolderType = "Local Drive";
                                    break;
                                case DriveType.CDRom:
                                    SelectedFolderType = "CD Rom";
                                    break;
                                case DriveType.Network:
                                    SelectedFolderType = "Network";
                                    break;
                                case DriveType.Removable:
                                    SelectedFolderType = "USB";
                                    break;
                                default:
                                    SelectedFolderType = "Unknown";
                                    break;
                            }
                            break;
                        default:
                            SelectedFolderType = this.pathBox.AccType;
                            break;
                    }

                    // Set before DialogResult and Close, so the caller can read it as soon as
                    // ShowDialog returns.
                    SelectedFolder = this.pathBox.Path;
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    MessageBox.Show("Please select a folder.", "No folder selected", MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                Globals.ThrowError(ex, MethodBase.GetCurrentMethod().Name, true);
            }
        }
        #endregion
        #region Navigate Controls
        private void btn_OK_Click(object sender, EventArgs e)
        {
            SelectFolder();
        }

        /// <summary>
        /// Cancel leaves SelectedFolder and SelectedFolderType unchanged.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion
        #region TreeView Events
        private void tv_Main_DoubleClick(object sender, EventArgs e)
        {
        }

        private void tv_Main_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Copies the selected node's tag into pathBox without changing the account type.
                // This runs for clicks, for ExpandToNode and for right-click selection.
                if (tv_Main.SelectedNode != null && tv_Main.SelectedNode.Tag != null)
                {
                    SelectFolder(tv_Main.SelectedNode.Tag.ToString(), null);
                }
            }
            catch (Exception ex)
            {
                Globals.ThrowError(ex, MethodBase.GetCurrentMethod().Name, true);
            }
        }
        #endregion

        private void txt_Path_TextChanged(object sender, EventArgs e)
        {
            btn_NewFolder.Enabled = true;
        }

        public void SetLocation(SyncLocation obj_Location)
        {
            this.obj_Location = obj_Location;
        }

        #region Credentials
        /// <summary>
        /// Opens CredentialsForm filled from the location. On OK it writes the edited values back
        /// into the same SyncLocation and logs in again if credentials are switched on.
        /// </summary>
        private void EditCredentials(SyncLocation obj_Location)
        {
            CredentialsForm frm_Creds = new CredentialsForm();
            frm_Creds.StartPosition = FormStartPosition.CenterScreen;
            frm_Creds.chk_UseCredentials.Checked = obj_Location.UseNetworkCredentials;
            frm_Creds.txt_Username.Text = obj_Location.NetworkUsername;
            frm_Creds.txt_Password.Text = obj_Location.NetworkPassword;
            frm_Creds.txt_Domain.Text = obj_Location.NetworkDomain;

            if (obj_Location.NetworkDomain == "")
            {
                //Parse to see if this is a network folder - in which case, try to get the domain
                //for this user.
                string str_Path = this.pathBox.Path;
                if (str_Path.Contains(@"\\"))
                {
                    // The server name becomes the suggested domain. For example,
                    // "\\fileserver\share\docs" becomes "fileserver\share\docs" after the leading
                    // two characters are removed, and splitting on the backslash yields
                    // "fileserver".
                    str_Path = str_Path.Substring(2, (str_Path.Length - 2));
                    str_Path = str_Path.Split('\\')[0];
                    frm_Creds.txt_Domain.Text = str_Path;
                }
            }

            if (frm_Creds.ShowDialog() == DialogResult.OK)
            {
                // Nothing changes on the location when the dialog is cancelled.
                obj_Location.UseNetworkCredentials = frm_Creds.chk_UseCredentials.Checked;
                obj_Location.NetworkUsername = frm_Creds.txt_Username.Text;
                obj_Location.NetworkPassword = frm_Creds.txt_Password.Text;
                obj_Location.NetworkDomain = frm_Creds.txt_Domain.Text;

                if (obj_Location.UseNetworkCredentials)
                {
                    // The share browsed to is in the path box; SelectedFolder changes only on OK.
                    RemoteCredentials.Login(obj_Location.NetworkUsername, obj_Location.NetworkDomain,
                                            obj_Location.NetworkPassword, this.pathBox.Path);
                }
            }
        }
        #endregion Credentials
        /// <summary>
        /// Thin wrappers over the buttons' Visible flags. Load and every location button set both
        /// of them to true.
        /// </summary>
        public bool IsNewFolderButtonVisible
        {
            get { return btn_NewFolder.Visible; }

            set { btn_NewFolder.Visible = value; }
        }

        public bool IsSaveCredentialButtonVisible
        {
            get { return btn_SaveCredentials.Visible; }

            set { btn_SaveCredentials.Visible = value; }
        }

        private void btn_SaveCredentials_Click(object sender, EventArgs e)
        {
            EditCredentials(obj_Location);
        }

        /// <summary>
        /// Replaces the panel content with a new FTPSettings control on every click. The control
        /// gets this form as its parent, and the credentials button is switched back to network
        /// mode.
        /// </summary>
        private void btn_FTP_Click(object sender, EventArgs e)
        {
            FTPSettings ftp = new FTPSettings();
            ftp.frm_Parent = this;

            wizardPanel1.Controls.Clear();
            wizardPanel1.Controls.Add(ftp);
            ftp.Dock = DockStyle.Fill;
            ftp.Visible = true;

            ajustBtnSaveCred();
        }

        #region CloudAccounts
        #region IOnActionReceiver Members
        /// <summary>
        /// This form is handed to the S3 and Azure wrappers as their IOnActionReceiver, and it also
        /// brackets local create and rename work. It shows the wait cursor and forwards the call to
        /// the cloud browser.
        /// </summary>
        public void OnActionStarted()
        {
            Cursor = Cursors.WaitCursor;

            tv_MainCloud.OnActionStarted();

            isProcessing = true;
        }

        public void OnActionCompleted()
        {
            try
            {
                // A completion that arrives without a matching start is ignored, so the cursor and
                // browser state are left as they are.
                if (!isProcessing) return;

                tv_MainCloud.OnActionCompleted();

                Cursor = Cursors.Default;
                return;
            }
            catch (SystemException exc)
            {
                MessageBox.Show(exc.Message, "error in completed action", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Runs synchronously on the calling thread. For a folder it creates a child named "New
        /// Folder" unless one exists. For a file it creates an empty file and releases its handle
        /// at once.
        /// </summary>
        private void CreateLocal(IFileInfo fi)
        {
            try
            {
                OnActionStarted();
                if (fi.IsFolder)
                {
                    // A blank path means a level above any drive. The early return still runs the
                    // finally block, so OnActionCompleted is called.
                    if (String.IsNullOrEmpty(fi.FullPath) || String.IsNullOrWhiteSpace(fi.FullPath))
                    {
                        MessageBox.Show("You can't to create folder at this level, please select device");
                        return;
                    }
                    String path = fi.FullPath + "\\New Folder";
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                }
                else
                {
                    File.Create(fi.FullPath).Dispose();
                }
            }
            finally
            {
                OnActionCompleted();
            }
        }

        /// <summary>
        /// Dispatches on account type. Local creation finishes before the method returns, while S3
        /// and Azure work is queued with fi as the thread-pool state, so it completes later. Any
        /// other account type does nothing.
        /// </summary>
        private void CreateObject(IFileInfo fi)
        {
            if (fi.Account.AccountType == EAccountType.eLocal)
            {
                CreateLocal(fi);
            }

            if (fi.Account.AccountType == EAccountType.eAmazonS3)
            {
                AmazonS3Account acc = (AmazonS3Account) fi.Account;
                CloudCopy.AmazonS3.AmazonS3Wrap wrap = new CloudCopy.AmazonS3.AmazonS3Wrap(acc, this);
                if (fi.IsFolder)
                {
                    System.Threading.ThreadPool.QueueUserWorkItem(wrap.threadedCreateDirectory, fi);
                }
                else
                {
                    System.Threading.ThreadPool.QueueUserWorkItem(wrap.threadedCreateObject, fi);
                }
            }

            if (fi.Account.AccountType == EAccountType.eWindowsAzure)
            {
                AzureStorageWrap wrap = new AzureStorageWrap(fi.Account, this);
                if (fi.IsFolder)
                {
                    System.Threading.ThreadPool.QueueUserWorkItem(wrap.threadedCreateDirectory, fi);
                }
                else
                {
                    System.Threading.ThreadPool.QueueUserWorkItem(wrap.threadedCreateObject, fi);
                }
            }
        }
        private void fileBrowser_DoNewFolderSelected(IFileInfo fileInfo)
        {
            CreateObject(fileInfo);
        }

        /// <summary>
        /// Uses the account type's name as pathBox's type, so an eLocal cloud folder gets a drive
        /// lookup on OK and any other type is returned as it stands.
        /// </summary>
        private void fileBrowser_DoFolderSelected(IFileInfo fileInfo)
        {
            SelectFolder(fileInfo.FullPath, fileInfo.Account.AccountType.ToString());
        }

        /// <summary>
        /// Reloads the accounts from XML on every click. If loading fails or returns null, the
        /// previously held settings are kept, which on first use is a new Settings.
        /// </summary>
        private void btn_CLOUD_Click(object sender, EventArgs e)
        {
            IsNewFolderButtonVisible = true;
            IsSaveCredentialButtonVisible = true;
            Cursor = Cursors.WaitCursor;
            Settings loadedSettings = null;
            try
            {
                loadedSettings = SettingsBase.DeserializeFromXML<Settings>();
            }
            catch (Exception ex)
            {
            }
            if (loadedSettings != null)
                _settings = loadedSettings;
            tv_MainCloud.InitMe(_settings.Accounts, _settings.RightBrowserState);
            wizardPanel1.Controls.Clear();
            wizardPanel1.Controls.Add(tv_MainCloud);
            tv_MainCloud.Visible = true;
            ajustBtnSaveCred(true);
            // Removing each handler before adding it keeps one subscription per event, however
            // often the cloud button is clicked.
            tv_MainCloud.DoNewFolderSelected -= fileBrowser_DoNewFolderSelected;
            tv_MainCloud.DoFolderSelected -= fileBrowser_DoFolderSelected;
            tv_MainCloud.ListItemNameChanged -= fileBrowser_ListItemNameChanged;
            tv_MainCloud.DoNewFolderSelected += fileBrowser_DoNewFolderSelected;
            tv_MainCloud.DoFolderSelected += fileBrowser_DoFolderSelected;
            tv_MainCloud.ListItemNameChanged += fileBrowser_ListItemNameChanged;
            btn_NewFolder.Enabled = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Sets bCloudActive and keeps exactly one Click handler on the credentials button. In
        /// cloud mode it opens the account editor, and otherwise it opens the network credentials
        /// dialog.
        /// </summary>
        private void ajustBtnSaveCred(bool bCloud = false)
        {
            bCloudActive = bCloud;
            if (bCloud)
            {
                btn_SaveCredentials.Text = "Add/Edit Cloud Account";
                btn_SaveCredentials.Click -= CloudAccount_Click;
                btn_SaveCredentials.Click += CloudAccount_Click;
                // Removes the handler the designer attached, so a click in cloud mode opens only
                // the account editor.
                btn_SaveCredentials.Click -= btn_SaveCredentials_Click;
            }
            else
            {
                btn_SaveCredentials.Text = "Edit Username/Password...";
                // Both handlers are removed before the network one is added back, so repeated
                // calls never stack handlers.
                btn_SaveCredentials.Click -= CloudAccount_Click;
                btn_SaveCredentials.Click -= btn_SaveCredentials_Click;
                btn_SaveCredentials.Click += btn_SaveCredentials_Click;
            }
        }

        /// <summary>
        /// AccountsForm works on the live account list in _settings. Only OK writes the whole
        /// settings object back to XML.
        /// </summary>
        private void CloudAccount_Click(object sender, EventArgs e)
        {
            AccountsForm form = new AccountsForm(_settings.Accounts);
            form.StartPosition = FormStartPosition.CenterParent;
            if (form.ShowDialog() == DialogResult.OK)
            {
                SettingsBase.SerializeToXML(_settings);
            }
        }

        private void fileBrowser_ListItemNameChanged(IFileInfo fileInfo, string sNewName)
        {
            RenameObject(fileInfo, sNewName);
        }

        #region Amazon
        /// <summary>
        /// For local accounts the name is passed straight to RenameLocal. S3 and Azure get the name
        /// through fi.newName, which is set before the rename is queued, because the queued work
        /// receives only fi.
        /// </summary>
        private void RenameObject(IFileInfo fi, string sNewName)
        {
            if (fi.Account.AccountType == EAccountType.eLocal)
            {
                RenameLocal(fi, sNewName);
            }

            if (fi.Account.AccountType == EAccountType.eAmazonS3)
            {
                fi.newName = sNewName;
                AmazonS3Account acc = (AmazonS3Account)fi.Account;
                CloudCopy.AmazonS3.AmazonS3Wrap wrap = new CloudCopy.AmazonS3.AmazonS3Wrap(acc, this);
                if (fi.IsFolder)
                {
                    System.Threading.ThreadPool.QueueUserWorkItem(wrap.threadedRenameDirectory, fi);
                }
                else
                {
                    System.Threading.ThreadPool.QueueUserWorkItem(wrap.threadedRenameObject, fi);
                }
            }

            if (fi.Account.AccountType == EAccountType.eWindowsAzure)
            {
                fi.newName = sNewName;
                AzureStorageWrap wrap = new AzureStorageWrap(fi.Account, this);
                if (fi.IsFolder)
                {
                    System.Threading.ThreadPool.QueueUserWorkItem(wrap.threadedRenameDirectory, fi);
                }
                else
                {
                    System.Threading.ThreadPool.QueueUserWorkItem(wrap.threadedRenameObject, fi);
                }
            }
        }

        /// <summary>
        /// Renames within the same parent folder. For example, "C:\Data\Old" with "New" becomes
        /// "C:\Data\New". No move happens when a directory with the new name already exists.
        /// </summary>
        private void RenameLocal(IFileInfo fi, string sNewName)
        {
            try
            {
                OnActionStarted();
                // A blank source path or blank new name shows an error. The finally block still
                // calls OnActionCompleted.
                if (String.IsNullOrEmpty(fi.FullPath) || String.IsNullOrWhiteSpace(fi.FullPath) ||
                    String.IsNullOrEmpty(sNewName) || String.IsNullOrWhiteSpace(sNewName))
                {
                    MessageBox.Show("Error during rename the object!");
                    return;
                }
                String newpath = Path.Combine(Path.GetDirectoryName(fi.FullPath), sNewName);
                if (!Directory.Exists(newpath))
                {
                    Directory.Move(fi.FullPath, newpath);
                }
            }
            finally
            {
                OnActionCompleted();
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Returns whatever account the cloud browser currently has selected, which can be null, as
        /// the designer sets it.
        /// </summary>
        public string GetCloudAccount()
        {
            return tv_MainCloud.SelectedAccount;
        }

        private void btn_MyDocuments_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// A right-click first selects the node under the pointer, which updates pathBox through
        /// AfterSelect, and then opens the menu at that same point on the tree.
        /// </summary>
        private void tv_Main_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Point p = new Point(e.X, e.Y);
                TreeNode nodeAt = this.tv_Main.GetNodeAt(p);
                if (nodeAt != null)
                {
                    this.tv_Main.SelectedNode = nodeAt;
                    rightClickMenu.Show(this.tv_Main, p);
                }
            }
        }

        private void createFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateNewFolder();
        }

        /// <summary>
        /// Shared by the Create Folder button and the context menu. In cloud mode it delegates to
        /// the browser. Otherwise it asks for a name and creates that folder under the selected
        /// node's path.
        /// </summary>
        private void CreateNewFolder()
        {
            try
            {
                if (bCloudActive == true)
                {
                    tv_MainCloud.OnNewFolder();
                    return;
                }
                if (this.tv_Main.SelectedNode != null)
                {
                    InputForm inputForm = new InputForm("New Folder", "Folder Name:");
                    inputForm.StartPosition = FormStartPosition.CenterScreen;
                    // A name that is empty or only spaces is ignored without any message.
                    if (inputForm.ShowDialog() == DialogResult.OK && inputForm.textBox1.Text.Trim() != "")
                    {
                        string text = inputForm.textBox1.Text;
                        DirectoryInfo directoryInfo = new DirectoryInfo(this.tv_Main.SelectedNode.Tag.ToString());
                        if (Directory.Exists(directoryInfo.FullName + "\\" + text))
                        {
                            MessageBox.Show("Folder already exists.", "Folder Exists", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            Directory.CreateDirectory(directoryInfo.FullName + "\\" + text);
                            // Rebuilds the whole tree from the root last chosen with a location
                            // button, or My Computer by default. The new folder is then found
                            // again from the top.
                            this.fe.CreateTree(this.tv_Main, this.str_LastPath, this.str_LastName);
                            foreach (TreeNode node_Parent in this.tv_Main.Nodes)
                            {
                                // Expands down to the new folder and selects it. For example,
                                // selecting "C:\Data" and entering "Reports" leaves
                                // "C:\Data\Reports" selected and shown in pathBox.
                                ExpandToNode(node_Parent, Path.Combine(directoryInfo.FullName, text));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.ThrowError(ex, MethodBase.GetCurrentMethod().Name, true);
            }
        }
    }
}
