/*
 * Holds the program's shared static state and helpers: the per-user data folder with the project
 * and backup file paths inside it, the current project, the main window, error logging, value
 * checks and size text for display.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using SyncHelper.Utilities;

namespace SyncHelper.Utilities
{
    public static class Globals
    {
        /// <summary>
        /// Caches the folder worked out by LocalUserAppDataPath, so it is computed only once.
        /// </summary>
        static String _localUserAppDataPath = null;

        public static String ProjectDirectory = LocalUserAppDataPath();
        /// <summary>
        /// Static fields initialize in textual order, so ProjectDirectory must stay above the paths
        /// built from it. Otherwise they would start from null and read just \current.wsp.
        /// </summary>
        public static String ProjectLocation = ProjectDirectory + @"\current.wsp";
        public static String ProjectBackupLocation = ProjectDirectory + @"\backup.wsp";
        public static SyncProject obj_Project = new SyncProject();
        // The program's window: a run's cloud folder calls show their boxes on its thread.
        public static Form frm_Main = null;

        public static String Version
        {
            get
            {
                var ver = Assembly.GetExecutingAssembly().GetName().Version;
                var major = ver.Major;
                var minor = ver.Minor;
                var build = ver.Build;
                return major.ToString() + "." + minor.ToString() + "." + build;
            }
        }

        public static String GetNewGUID()
        {
            return System.Guid.NewGuid().ToString();
        }

        public static System.Collections.Generic.List<DiskSpace> DiskSpaceList = new System.Collections.Generic.List<DiskSpace>();

        /// <summary>
        /// Logs the module, the exception's source, message and stack trace as an ERROR entry, and
        /// optionally shows them in a box. It doesn't rethrow, so the caller carries on.
        /// </summary>
        public static void ThrowError(Exception err, string Module, bool ShowMessageBox)
        {
            string message = Module + ": " + err.Source + ":" + err.Message + "\r\n\r\n" + err.StackTrace.ToString();
            SyncLogging.Log(message, "ERROR");
            if (ShowMessageBox)
            {
                MessageBox.Show(message, "Wizard Sync 2014 Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static bool IsDate(Object obj)
        {
            // This runs outside the try, so a null argument throws to the caller. Text that parses
            // to DateTime.MinValue or MaxValue counts as not a date.
            string strDate = obj.ToString();
            try
            {
                DateTime dt = DateTime.Parse(strDate);
                if (dt != DateTime.MinValue && dt != DateTime.MaxValue)
                    return true;
                return false;
            }
            catch
            {
                return false;
            }
        }

        public static bool IsNumeric(Object obj)
        {
            double result;

            if (double.TryParse(obj.ToString(), out result))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Divides by 1024 until the value is under 1024 or the unit reaches GB, the largest. So
        /// 1536 gives 1.5 KB, 5 TB stays at 5120 GB, and the 0.## format drops trailing zeros.
        /// </summary>
        public static String GETtxtSize(double len)
        {
            // Convert File size to KB, MB, GB, etc.
            String[] sizes = { "B", "KB", "MB", "GB" };
            int order = 0;
            while (len >= 1024 && order + 1 < sizes.Length)
            {
                order++;
                len /= 1024;
            }
            // Show the size converted
            return String.Format("{0:0.##} {1}", len, sizes[order]);
        }

        /// <summary>
        /// Takes a byte count as text. Each threshold is strictly greater-than, so 1024 reads 1,024
        /// Bytes while 1536 reads 1.5 KB. Text that isn't numeric gives 0 Bytes, and so does a
        /// failure, which is logged without a box.
        /// </summary>
        public static String GetDiskSizeText(String Size)
        {
            try
            {
                if (IsNumeric(Size))
                {
                    double size = Convert.ToDouble(Size);
                    String sizeText = "";
                    if (size > (1024 * 1024 * 1024))
                    {
                        size = size / (1024 * 1024 * 1024);
                        sizeText = "GB";
                    }
                    else if (size > (1024 * 1024))
                    {
                        size = size / (1024 * 1024);
                        sizeText = "MB";
                    }
                    else if (size > 1024)
                    {
                        size = size / 1024;
                        sizeText = "KB";
                    }
                    else
                        sizeText = "Bytes";

                    if (sizeText == "Bytes")
                        return size.ToString("#,##0") + " " + sizeText;
                    return size.ToString("#,##0.0") + " " + sizeText;
                }
                else
                    return "0 Bytes";
            }
            catch (Exception err)
            {
                ThrowError(err, System.Reflection.MethodInfo.GetCurrentMethod().Name, false);
            }

            return "0 Bytes";
        }

        public static String LocalUserAppDataPath()
        {
            if (_localUserAppDataPath == null)
            {
                var ver = Assembly.GetExecutingAssembly().GetName().Version;
                String str_Version = ver.Major + "." + ver.Minor + "." + ver.Build + "." + ver.Revision;
                _localUserAppDataPath = Application.LocalUserAppDataPath.Replace(str_Version, "1.0.0.0");
                // Application made the folder of its own version only; the shared one may be new.
                System.IO.Directory.CreateDirectory(_localUserAppDataPath);
            }
            return _localUserAppDataPath;
        }
    }
}
