/*
 * Checks for a newer release: when the dialog loads it starts an asynchronous WebClient download
 * of the update URL, and the completion handler compares the returned text with this assembly's
 * version. The dialog then shows an error, a "latest version" message, or the newer version
 * together with a download link.
 */
using System;
using System.Drawing;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using WizardSync_v2.Utilities;

namespace WizardSync_v2.Forms
{
    /// <summary>
    /// Asks the update service (Settings.UpdateCheckUrl) for the newest released version and tells
    /// whether it is newer than this one; the answer is the version number as plain text.
    /// </summary>
    public class CheckForUpdateForm : Form
    {
        public Label lbl_Status;
        private LinkLabel lnk_Download;
        private readonly WebClient obj_Client = new WebClient();

        public CheckForUpdateForm()
        {
            this.Text = "Check for Updates";
            this.ClientSize = new Size(360, 110);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.lbl_Status = new Label { Location = new Point(12, 12), Size = new Size(336, 40), Text = "Checking for updates..." };
            this.lnk_Download = new LinkLabel { Location = new Point(12, 55), AutoSize = true, Text = "Download the new version", Visible = false };
            // The link opens Globals.MainPage through the shell, which hands the address to the
            // default handler.
            this.lnk_Download.LinkClicked += delegate { System.Diagnostics.Process.Start(Globals.MainPage); };
            Button btn_Close = new Button { Text = "Close", Location = new Point(273, 78), DialogResult = DialogResult.Cancel };
            this.Controls.AddRange(new Control[] { this.lbl_Status, this.lnk_Download, btn_Close });
            this.CancelButton = btn_Close;
            this.obj_Client.DownloadStringCompleted += new DownloadStringCompletedEventHandler(this.obj_Client_DownloadStringCompleted);
            // The request starts only when the dialog is shown. The completion event is raised
            // back on the UI thread that started it, which is why the handler sets the labels
            // directly.
            this.Load += delegate { this.obj_Client.DownloadStringAsync(new Uri(Properties.Settings.Default.UpdateCheckUrl)); };
        }

        private void obj_Client_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // This is the version of the executing assembly, which has four parts.
            Version obj_Current = Assembly.GetExecutingAssembly().GetName().Version;
            Version obj_Latest;
            if (e.Error != null)
            {
                this.lbl_Status.Text = "Could not check for updates: " + e.Error.Message;
            }
            else if (!Version.TryParse(e.Result.Trim(), out obj_Latest) || obj_Latest <= obj_Current)
            {
                this.lbl_Status.Text = "You have the latest version (" + obj_Current.ToString(3) + ").";
            }
            else
            {
                // ToString(3) shows only major.minor.build of the current version.
                this.lbl_Status.Text = "Version " + obj_Latest + " is available. You have version " + obj_Current.ToString(3) + ".";
                this.lnk_Download.Visible = true;
            }
        }
    }
}
