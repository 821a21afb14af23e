/*
 * Builds a plain-text diagnostic report once, when the form loads, and shows it in a read-only
 * monospaced box. RunTests adds one line per check in order: program version, operating system and
 * bitness, runtime, edition, a write test on the data folder, the project file and loaded plan
 * count, and then one line per usable drive. Nothing is cached, so each new form runs the checks
 * again.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WizardSync_v2.Utilities;

namespace WizardSync_v2.Forms
{
    /// <summary>
    /// Diagnostics for support: the program and system versions, the edition, whether the data
    /// folder can be written, the saved project and the free space of each drive.
    /// </summary>
    public class SystemTestForm : Form
    {
        public TextBox txt_Results;

        public SystemTestForm()
        {
            this.Text = "System Test";
            this.ClientSize = new Size(520, 360);
            this.txt_Results = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9f) };
            this.Controls.Add(this.txt_Results);
            // Select(0, 0) leaves the caret at the start with no text selected.
            this.Load += delegate { this.txt_Results.Text = RunTests(); this.txt_Results.Select(0, 0); };
        }

        private static string RunTests()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Version: " + Assembly.GetExecutingAssembly().GetName().Version);
            sb.AppendLine("Operating system: " + Environment.OSVersion.VersionString + (Environment.Is64BitProcess ? " (64-bit)" : ""));
            sb.AppendLine("Runtime: " + Environment.Version);
            sb.AppendLine("Edition: " + Edition.Determine());
            string str_Dir = SyncHelper.Utilities.Globals.ProjectDirectory;
            string str_Result = "OK";
            // Writes and deletes a small file; any exception's message replaces OK on the result
            // line. If the write succeeds but the delete fails, the message still shows and the
            // file stays behind.
            try
            {
                string str_Test = Path.Combine(str_Dir, "systemtest.tmp");
                File.WriteAllText(str_Test, "test");
                File.Delete(str_Test);
            }
            catch (Exception ex)
            {
                str_Result = ex.Message;
            }
            sb.AppendLine("Data folder: " + str_Dir + ": " + str_Result);
            // The file test is on disk while the count comes from the project in memory, so a line
            // such as "none, 0 plan(s) loaded" is possible.
            sb.AppendLine("Project file: " + (File.Exists(SyncHelper.Utilities.Globals.ProjectLocation) ? "present" : "none")
                + ", " + SyncHelper.Utilities.Globals.obj_Project.Plans.Count + " plan(s) loaded");
            foreach (DriveInfo obj_Drive in DriveInfo.GetDrives())
            {
                // IsReady skips drives without media, and TotalSize > 0 skips empty ones; each
                // size is passed to GetDiskSizeText as the byte count in decimal text.
                if (obj_Drive.IsReady && obj_Drive.TotalSize > 0)
                    sb.AppendLine("Drive " + obj_Drive.Name + ": " + Globals.GetDiskSizeText(obj_Drive.AvailableFreeSpace.ToString()) + " free of "
                        + Globals.GetDiskSizeText(obj_Drive.TotalSize.ToString()));
            }
            return sb.ToString();
        }
    }
}
