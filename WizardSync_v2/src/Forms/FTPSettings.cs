/*
 * Edits the FTP sites stored in Globals.obj_Project and turns one of them into a sync location.
 * Selecting a site copies it into the boxes. Save writes the boxes back into the project, saves it
 * to disk and refills the list. Use Folder saves the site as well, then probes the folder through
 * an FTPGateway; if the folder exists, it attaches the gateway to the parent form's location and
 * passes the folder to SelectFolder.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SyncHelper;
using SyncHelper.Utilities;

namespace WizardSync_v2.Forms
{
    /// <summary>
    /// The FTP view of the location picker: the FTP sites kept in the project, with Save and
    /// Delete, and "Use Folder", which checks the folder on the site, hands the location an
    /// FTPGateway to the site and puts the folder in the picker's path box as an "FTP" location.
    /// </summary>
    public class FTPSettings : UserControl
    {
        /// <summary>
        /// Must be set by the owner before Use Folder is clicked, since that handler reads and
        /// writes its obj_Location and calls SelectFolder.
        /// </summary>
        public SelectFolderForm frm_Parent;
        private ListBox lst_Sites;
        private TextBox txt_Name, txt_Host, txt_Port, txt_Username, txt_Password, txt_Folder;
        private Label lbl_Status;

        public FTPSettings()
        {
            this.lst_Sites = new ListBox { Location = new Point(10, 10), Size = new Size(150, 220) };
            this.lst_Sites.SelectedIndexChanged += new EventHandler(this.lst_Sites_SelectedIndexChanged);
            Panel pnl_Site = new Panel { Location = new Point(170, 5), Size = new Size(350, 260) };
            this.txt_Name = InputForm.AddField(pnl_Site, "Site name:", 5);
            this.txt_Host = InputForm.AddField(pnl_Site, "Host:", 35);
            this.txt_Port = InputForm.AddField(pnl_Site, "Port:", 65);
            this.txt_Port.Text = "21";
            this.txt_Username = InputForm.AddField(pnl_Site, "Username:", 95);
            this.txt_Password = InputForm.AddField(pnl_Site, "Password:", 125);
            this.txt_Password.UseSystemPasswordChar = true;
            this.txt_Folder = InputForm.AddField(pnl_Site, "Folder:", 155);
            this.txt_Folder.Text = "/";
            Button btn_Save = new Button { Text = "Save Site", Location = new Point(10, 190) };
            btn_Save.Click += new EventHandler(this.btn_Save_Click);
            Button btn_Delete = new Button { Text = "Delete Site", Location = new Point(90, 190) };
            btn_Delete.Click += new EventHandler(this.btn_Delete_Click);
            Button btn_Use = new Button { Text = "Use Folder", Location = new Point(230, 190), Width = 100 };
            btn_Use.Click += new EventHandler(this.btn_Use_Click);
            this.lbl_Status = new Label { Location = new Point(10, 225), Size = new Size(335, 30) };
            pnl_Site.Controls.AddRange(new Control[] { btn_Save, btn_Delete, btn_Use, this.lbl_Status });
            this.Controls.Add(this.lst_Sites);
            this.Controls.Add(pnl_Site);
            // The list is filled from Globals.obj_Project during construction, so the project must
            // be loaded before this control is created.
            this.FillSites();
        }

        private void FillSites()
        {
            this.lst_Sites.Items.Clear();
            foreach (FTPSite obj_Site in Globals.obj_Project.FTPConfigSites)
            {
                this.lst_Sites.Items.Add(obj_Site.Name);
            }
        }

        private void lst_Sites_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list holds only names, so the site is looked up by name. The folder box is left
            // as typed.
            FTPSite obj_Site = this.lst_Sites.SelectedItem == null ? null : Globals.obj_Project.GetFTPSiteByName((string)this.lst_Sites.SelectedItem);
            if (obj_Site != null)
            {
                this.txt_Name.Text = obj_Site.Name;
                this.txt_Host.Text = obj_Site.Host;
                this.txt_Port.Text = obj_Site.Port;
                this.txt_Username.Text = obj_Site.Username;
                this.txt_Password.Text = obj_Site.Password;
            }
        }

        /// <summary>
        /// The site on screen, written into the project's site of that name or a new one.
        /// </summary>
        private FTPSite SaveSite()
        {
            // An empty site name falls back to the host, and an existing site with that name is
            // updated rather than duplicated.
            string str_Name = this.txt_Name.Text.Trim() == "" ? this.txt_Host.Text.Trim() : this.txt_Name.Text.Trim();
            FTPSite obj_Site = Globals.obj_Project.GetFTPSiteByName(str_Name);
            if (obj_Site == null)
            {
                // Protocol is set only when a site is first created.
                obj_Site = new FTPSite { Name = str_Name, Protocol = "FTP" };
                Globals.obj_Project.AddFTPSite(obj_Site);
            }
            obj_Site.Host = this.txt_Host.Text.Trim();
            obj_Site.Port = this.txt_Port.Text.Trim();
            obj_Site.Username = this.txt_Username.Text.Trim();
            // Unlike the other fields, the password is kept untrimmed.
            obj_Site.Password = this.txt_Password.Text;
            obj_Site.LogOnType = obj_Site.Username == "" ? "Anonymous" : "Normal";
            // Every save writes the whole project to disk and refills the list, which also clears
            // the current selection.
            FileSystem.SaveProject();
            this.FillSites();
            return obj_Site;
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            // Save does nothing while the host box is empty.
            if (this.txt_Host.Text.Trim() != "")
            {
                this.SaveSite();
            }
        }

        private void btn_Delete_Click(object sender, EventArgs e)
        {
            Globals.obj_Project.RemoveFTPSite(this.txt_Name.Text.Trim());
            FileSystem.SaveProject();
            this.FillSites();
        }

        private void btn_Use_Click(object sender, EventArgs e)
        {
            if (this.txt_Host.Text.Trim() == "")
            {
                return;
            }
            // Using a folder also saves the site on screen, so the gateway works with the stored
            // site.
            FTPGateway obj_Gateway = new FTPGateway(this.SaveSite());
            string str_Folder = this.txt_Folder.Text.Trim();
            try
            {
                // False only for a 550 reply; other failures, such as a bad login, are caught
                // below and shown as a connection error.
                if (!obj_Gateway.DirectoryExists(str_Folder))
                {
                    this.lbl_Status.Text = "The folder " + str_Folder + " was not found on the site.";
                    return;
                }
            }
            catch (Exception ex)
            {
                this.lbl_Status.Text = "Could not connect: " + ex.Message;
                return;
            }
            this.lbl_Status.Text = "";
            // An existing location on the parent is reused and keeps its other settings; otherwise
            // a new one is made.
            if (this.frm_Parent.obj_Location == null)
            {
                this.frm_Parent.obj_Location = new SyncLocation();
            }
            // The gateway is attached before SelectFolder runs, so the location already carries it
            // when the folder is taken up as an "FTP" path.
            this.frm_Parent.obj_Location.FTPAccount = obj_Gateway;
            this.frm_Parent.SelectFolder(str_Folder, "FTP");
        }
    }
}
