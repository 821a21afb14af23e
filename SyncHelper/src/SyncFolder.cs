/*
 * Holds one folder's full path and gives its path relative to a sync root, using the same rule
 * SyncFile uses for files.
 */
using System;

using SyncHelper.Utilities;

namespace SyncHelper
{
    [Serializable()]
    public class SyncFolder
    {
        private String str_Path = "";

        public String Path
        {
            get { return str_Path; }
            set { str_Path = value; }
        }

        public String GetRelativePath(String RootFolder)
        {
            if (RootFolder.Length <= 5)
                return "\\" + str_Path.Replace(RootFolder, "");
            else
                return str_Path.Replace(RootFolder, "");
        }
    }
}
