/*
 * Describes one file found under a sync root: its full name, folder, last update time and two size
 * values, neither of which is set from the other.
 */
using System;

using SyncHelper.Utilities;

namespace SyncHelper
{
    [Serializable()]
    public class SyncFile
    {
        private String str_FileName = "";
        private String str_RelativeFolder = "";
        private DateTime dt_LastUpdate;
        private long int_Size = 0;
        private decimal _Size = 0;

        public String FileName
        {
            get { return str_FileName; }
            set { str_FileName = value; }
        }

        public DateTime LastUpdated
        {
            get { return dt_LastUpdate; }
            set { dt_LastUpdate = value; }
        }

        public String RelativeFolder
        {
            get { return str_RelativeFolder; }
            set { str_RelativeFolder = value; }
        }

        public long Size
        {
            get { return int_Size; }
            set { int_Size = value; }
        }

        public decimal RealSize
        {
            get { return _Size; }
            set { _Size = value; }
        }

        /// <summary>
        /// Strips every occurrence of the root from the full name. A root of five characters or
        /// fewer gets a backslash put in front of the result, so root C:\ with C:\docs\a.txt gives
        /// \docs\a.txt, the same shape that root C:\Data gives for C:\Data\a.txt.
        /// </summary>
        public String GetRelativePath(String RootFolder)
        {
            if (RootFolder.Length <= 5)
                return "\\" + str_FileName.Replace(RootFolder, "");
            else
                return str_FileName.Replace(RootFolder, "");
        }
    }
}
