using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using SyncHelper.Utilities;
using CloudCopyModel;

namespace SyncHelper
{
    /// <summary>
    /// Defines the information pertaining to synchronization location
    /// </summary>
    /// <remarks>
    /// The SyncLocation object holds all the information about a sync location.
    /// This class is frequently used when performing SyncPlan Logic.
    /// </remarks>
    [Serializable]
    public class SyncLocation
    {
        /// <summary>
        /// Copy-plan totals; RefreshNewFileCount resets all four to zero and rebuilds them from the
        /// copy plan.
        /// </summary>
        private int int_NewFiles = 0;
        private int int_UpdateFiles = 0;
        private long int_NewFileSize = 0;
        private long int_UpdateFileSize = 0;
        /// <summary>
        /// Folders are keyed by full path; files are keyed by path relative to the root, or by full
        /// path for FTP and list snapshots.
        /// </summary>
        private Hashtable arr_Folders = new Hashtable();
        private Hashtable arr_Files = new Hashtable();
        /// <summary>
        /// The copy plan is left out of binary serialization, so after deserialization it is null
        /// until InitializeCopyPlan runs; the readers below check for null for this reason.
        /// </summary>
        [NonSerialized]
        private Hashtable arr_CopyPlan = new Hashtable();
        private string str_Name = "";
        private string str_Identifier = "";
        private string str_Root = "";
        private bool bln_Complete = true;
        private string str_Type = "";
        private string str_Direction = "Sync";
        private string str_NetworkUsername = "";
        private string str_NetworkPassword = "";
        private string str_NetworkDomain = "";
        private string str_CloudAccount = "";
        private bool bln_UseNetworkCreds = false;
        private Utilities.FTPGateway ftpAccount = null;

        /// <summary>
        /// Win32 call used by GetAvailableFreeSpace; a directory path is accepted as well as a
        /// drive root.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool GetDiskFreeSpaceEx(string lpDirectoryName,
       out ulong lpFreeBytesAvailable,
       out ulong lpTotalNumberOfBytes,
       out ulong lpTotalNumberOfFreeBytes); 
        #region Properties
        /// <summary>
        /// Gets or sets the name of the project. This is the project
        /// text that will appear in a project node or name of the folder
        /// when in a browse dialog box.
        /// </summary>
        public string Name
        {
            // With a name set, the root's first two characters (the drive letter and colon) are
            // replaced by the name, so "Backup" with root "E:\Docs" gives "Backup\Docs". The name
            // must be set together with a root of at least two characters, or Substring throws.
            get { 
                if (str_Name != "")
                {
                    return str_Name + str_Root.Substring(2, str_Root.Length - 2);
                }
                else
                {
                    return str_Root;
                }
            }
            set { str_Name = value;  }
        }

        /// <summary>
        /// Gets or sets the identifier of the location.
        /// </summary>
        public string Identifier
        {
            get { return str_Identifier; }
            set { str_Identifier = value; }
        }

        /// <summary>
        /// Gets or sets a Boolean value that denotes whether the location completed its snapshot,
        /// true = Complete
        /// false = Not Complete
        /// </summary>
        public bool Complete
        {
            get { return bln_Complete; }
            set { bln_Complete = value; }
        }

        /// <summary>
        /// Gets or sets the collection of files that exist in the project.
        /// </summary>

        public Hashtable Files
        {
            get { return arr_Files; }
            set { arr_Files = value; }
        }

        /// <summary>
        /// Gets or sets the collection of folders that fall into the
        /// the top level root folder.
        /// </summary>
        public Hashtable Folders
        {
            get { return arr_Folders; }
            set { arr_Folders = value; }
        }

        /// <summary>
        /// Gets or sets the top level directory path that will be used for scanning.
        /// </summary>
        public string RootFolder
        {
            get {
                // A USB drive can come back under another letter. When the stored root is gone,
                // the drive is found again by its volume label and the root is rewritten in place,
                // so this getter can change state.
                if (str_Type.Contains("USB") && !Directory.Exists(str_Root))
                {
                    string strDrive = GetUSBLocationByName(str_Name);
                    if (strDrive != "")
                    {
                        str_Root = strDrive;
                    }
                }
                return str_Root;
            }
            set { str_Root = value; }
        }
        /// <summary>
        /// Gets or sets the type of location.
        /// USB Device
        /// Network Location
        /// Local Hard Drive
        /// </summary>
        public string Type
        {
            get { return str_Type; }
            set 
            { 
                // The type must be set after the root, because the USB name and identifier are
                // read from the current root. Setting the type first would read from an empty
                // root, and GetUSBIdentifier would throw on root[0].
                str_Type = value;
                if (str_Type.Contains("USB"))
                {
                    str_Name = GetUSBName(str_Root);
                    str_Identifier = GetUSBIdentifier(str_Root);
                }
            }
        }

        /// <summary>
        /// Determines what direction the location should play when
        /// determining what to copy and delete
        /// </summary>
        public string Direction
        {
            get { return str_Direction; }
            set { str_Direction = value; }
        }

        /// <summary>
        /// Gets the new file count
        /// </summary>
        public int NewFiles
        {
            get { return int_NewFiles; }
            set
            {
                int_NewFiles = value;
                
            }
        }
        /// <summary>
        /// Gets the update file count
        /// </summary>
        public int UpdateFiles
        {
            get { return int_UpdateFiles; }
            set
            {
                int_UpdateFiles = value;
                
            }
        }
        /// <summary>
        /// Gets the total size of all files that will be placed in this folder.
        /// </summary>
        public long NewFileSize
        {
            get { return int_NewFileSize; }
            set
            {
                int_NewFileSize = value;
                
            }
        }

        /// <summary>
        /// Gets the total amount of increase in bytes to update
        /// </summary>
        public long UpdateFileSize
        {
            get { return int_UpdateFileSize; }
            set
            {
                int_UpdateFileSize = value;
                
            }
        }

        public bool UseNetworkCredentials
        {
            get
            {
                return bln_UseNetworkCreds;
            }
            set
            {
                bln_UseNetworkCreds = value;
            }
        }
        public string NetworkUsername
        {
            get { return str_NetworkUsername; }
            set
            {
                str_NetworkUsername = value;
            }
        }
        public string NetworkPassword
        {
            get { return str_NetworkPassword; }
            set
            {
                str_NetworkPassword = value;
            }
        }
        public string NetworkDomain
        {
            get { return str_NetworkDomain; }
            set
            {
                str_NetworkDomain = value;
            }
        }
        public string CloudAccount
        {
            get { return str_CloudAccount; }
            set
            {
                str_CloudAccount = value;
            }
        }

        public Utilities.FTPGateway FTPAccount
        {
            get { return ftpAccount; }
            set
            {
                ftpAccount = value;
            }
        }
        #endregion

        /// <summary>
        /// Empty constructor
        /// </summary>
        public SyncLocation()
        {
             // A deserialized object does not pass through this constructor; see the note on
             // arr_CopyPlan.
             arr_CopyPlan = new Hashtable();
        }

        /// <summary>
        /// Parameter constructor
        /// </summary>
        /// <param name="RootFolder">The top level folder (root) to search</param>
        /// <param name="Direction">The direction the folder location should be labeled for sync.</param>
        public SyncLocation(string RootFolder, string Direction)
        {
            str_Root = RootFolder;
            str_Direction = Direction;

            arr_CopyPlan = new Hashtable();
        }

        #region Public Methods

        /// <summary>
        /// Get the truncated name. Useful for user interfaces with limited
        /// space.
        /// </summary>
        /// <returns></returns>
        /// 
        public string GetNameAbbrev()
        {
            string n;
            if (str_Name != "")
            {
                // This goes through Name, so the abbreviation uses the name plus the root tail,
                // not the bare name.
                n = this.Name;
            }
            else
            {
                n = str_Root;
            }
            // Names of more than 15 characters are cut to 13 plus "...", which gives 16 characters
            // in total.
            if(n.Length > 15)
            {
                return n.Substring(0, 13) + "...";
            }
            else
            {
                return n;
            }
             
        }

        /// <summary>
        /// Clone the location object without all the additional information associate with the file
        /// </summary>
        /// <returns>The SyncLocation with only normal properties set. The Copy plan is not cloned.</returns>
        public SyncLocation CloneLocationInfo()
        {
            // This uses an object initializer, so properties are assigned in listed order.
            // RootFolder comes before Type, so the Type setter sees the root and, for USB, works
            // out the name and identifier again instead of copying str_Name. Snapshot data and
            // counts are not carried over.
            return new SyncLocation()
            {
                Direction = str_Direction,
                RootFolder = str_Root,
                Type = str_Type,
                UseNetworkCredentials = bln_UseNetworkCreds,
                NetworkUsername = str_NetworkUsername,
                NetworkPassword = str_NetworkPassword,
                NetworkDomain = str_NetworkDomain,
                CloudAccount = str_CloudAccount,
                Identifier = this.str_Identifier,
                FTPAccount = ftpAccount
            };
        }

        /// <summary>
        /// Gets the folder type based on network or local path.
        /// </summary>
        /// <returns>Local, Network, USB</returns>
        public string GetFolderType()
        {
            // The type is worked out once from the root and then only refreshed for Network and
            // USB. Each call probes the disk and may overwrite str_Type with a "- Disconnected"
            // variant.
            if (str_Type == "")
            {
                if (str_Root == "")
                {
                    str_Type = "(Please Select)";
                }
                else if (str_Root.Contains(@"\\"))
                {
                    if (Directory.Exists(str_Root))
                    {
                        str_Type = "Network";
                    }
                    else
                    {
                        str_Type = "Network - Disconnected";
                    }
                        
                }
                else
                {
                    str_Type = "Local Drive";
                }
            }else if (str_Type.Contains( "Network"))
            {
                if (Directory.Exists(str_Root))
                {
                    str_Type = "Network";
                }
                else
                {
                    str_Type = "Network - Disconnected";
                }
            }else if (str_Type.Contains( "USB"))
            {
                if (Directory.Exists(str_Root))
                {
                    str_Type = "USB";
                }
                else
                {
                    str_Type = "USB - Disconnected";
                }
            }
            return str_Type;
        }

        /// <summary>
        /// Creates a new Copy Plan collection
        /// </summary>
        public void InitializeCopyPlan()
        {
            arr_CopyPlan = new Hashtable();
        }
        /// <summary>
        /// Add to copy plan a new file that needs to be copied
        /// </summary>
        /// <param name="obj_File">The copy file object</param>
        public void AddToCopyPlan(SyncCopyFile obj_File)
        {
            // Hashtable.Add throws on a duplicate SourceFile, so each source file may enter the
            // plan only once per InitializeCopyPlan.
            arr_CopyPlan.Add(obj_File.SourceFile, obj_File);
        }

        /// <summary>
        /// Returns the hashtable collection of copy files respectively
        /// </summary>
        /// <returns>A hashtable collection of files that denote the copy plan</returns>
        public Hashtable GetCopyPlan()
        {
            return arr_CopyPlan;
        }

        #endregion


        /// <summary>
        /// Returns the location of a flash drive when passed the volume name of the drive to search.
        /// NOTE: It is not necessary for a USB drive to have a volume name. A blank return string
        /// signifies that no volume name has been assigned to the drive and no root folder can be determined.
        /// </summary>
        /// <param name="DriveName"></param>
        /// <returns></returns>
        private static string GetUSBLocationByName(string DriveName)
        {
            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo drive in drives)
            {
                try
                {
                    // An empty label returns at once, so an unlabelled drive can never be found
                    // again.
                    if (DriveName == "")
                    {
                        return "";
                    }
                    else if (drive.VolumeLabel == DriveName)
                    {
                        return drive.RootDirectory.FullName;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("SyncLocation::GetUSBLocationByName ERROR: {0}", ex.Message);
                }
            }
            return "";
        }

        private static string GetUSBIdentifier(string root)
        {
            SyncUSBHelper usbHelper = new SyncUSBHelper();
            // Only the first character of the root, the drive letter, is passed on, and an empty
            // root throws here.
            var sn = usbHelper.getSerialNumberFromDriveLetter(root[0].ToString());
            return sn;
          
        }
        /// <summary>
        /// Gets the name of the flash disk.
        /// </summary>
        /// <param name="Root"></param>
        /// <returns></returns>
        private static string GetUSBName(string Root)
        {

            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo drive in drives)
            {
                // Only removable drives are matched, by checking whether the root path contains
                // the drive root such as "E:\".
                if (drive.DriveType == DriveType.Removable && Root.Contains(drive.RootDirectory.FullName))
                {
                    return drive.VolumeLabel;
                }
            }
            return "";
        }

        
        
        /// <summary>
        /// Adds the folders.
        /// </summary>
        /// <param name="SourceFolder">The source folder.</param>
        private void AddFolders(string SourceFolder)
        {
            try
            {
                if (Directory.Exists(SourceFolder))
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(SourceFolder);
                    SyncFolder syncFolder = new SyncFolder();
                    syncFolder.Path = SourceFolder;

                    // The root and each subfolder are added before recursion. An access or
                    // path-length failure drops only the subtree below that point.
                    if (arr_Folders.Contains(SourceFolder) == false)
                    {
                        arr_Folders.Add(SourceFolder, syncFolder);
                    }

                    foreach (DirectoryInfo folder in dirInfo.GetDirectories())
                    {
                        AddFolders(folder.FullName);
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                // NOTE: Intentionally ignore folders with unauthorized access
            }
            catch (PathTooLongException)
            {
                // NOTE: Ignore folders that have too long of a path to re-create in the destination area.
            }
        }

        private void AddFTPFolders(string SourceFolder)
        {
            try
            {
                
                if(!this.FTPAccount.DirectoryExists(SourceFolder))
                    return;
                
                    SyncFolder syncFolder = new SyncFolder();
                    syncFolder.Path = SourceFolder;

                    if (arr_Folders.Contains(SourceFolder) == false)
                    {
                        arr_Folders.Add(SourceFolder, syncFolder);
                    }

                    foreach (var item in FTPAccount.ListDirectoryContents(SourceFolder))
                    {
                        if (item.IsDirectroy)
                        {
                            // FTP paths are joined with "/", and files are collected during this
                            // same walk, so AddAllFolderFiles is not run for FTP.
                            AddFTPFolders(SourceFolder + "/" + item.Name);
                        }
                        else 
                        {
                            SyncFile objSyncFile = new SyncFile();
                            objSyncFile.FileName = SourceFolder + "/" + item.Name;
                            DateTime dt = FTPAccount.GetFileDate(objSyncFile.FileName);
                            if (!TimeZone.CurrentTimeZone.IsDaylightSavingTime(dt))
                            {
                                objSyncFile.LastUpdated = dt.AddHours(1);
                            }
                            else
                            {
                                objSyncFile.LastUpdated = dt;
                            }
                            objSyncFile.LastUpdated = dt;
                            objSyncFile.Size = item.Size;
                            // The root is cut off the front; for a root of "/" the full path, with
                            // its leading slash, is the relative key instead. For example, root
                            // "/data" and file "/data/a/b.txt" give "/a/b.txt".
                            if (str_Root != "/")
                            {
                                objSyncFile.RelativeFolder = SourceFolder.Substring(str_Root.Length) + "/" + item.Name;
                            }
                            else
                            {
                                objSyncFile.RelativeFolder = SourceFolder + "/" + item.Name;
                            }
                            // The first entry for a relative path wins; later duplicates are
                            // ignored.
                            if (arr_Files.Contains(objSyncFile.RelativeFolder) == false)
                            {
                                arr_Files.Add(objSyncFile.RelativeFolder, objSyncFile);
                            }
                        }
                        
                    }

            }
            catch (UnauthorizedAccessException)
            {
                // NOTE: Intentionally ignore folders with unauthorized access
            }
            catch (PathTooLongException)
            {
                // NOTE: Ignore folders that have too long of a path to re-create in the destination area.
            }
        }

        /// <summary>
        /// Gets the files in all collected folders.
        /// </summary>
        private void AddAllFolderFiles()
        {
            foreach (SyncFolder folderToProcess in arr_Folders.Values)
            {
                AddFolderFiles(folderToProcess);
            }
        }
        private void AddFolderFiles(SyncFolder folderToProcess)
        {
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(folderToProcess.Path);
                string str_truncFolder;
                foreach (FileInfo fileInfo in dirInfo.GetFiles())
                {
                    str_truncFolder = this.str_Root;
                    // For a short root such as "C:\", the backslash is dropped so that Replace
                    // strips only "C:". This leaves keys like "\dir\f.txt", which start with a
                    // separator.
                    if (this.str_Root.Length <= 5)
                    { 
                        str_truncFolder = this.str_Root.Replace("\\", "");
                    }
                    SyncFile objSyncFile = new SyncFile();
                    objSyncFile.FileName = fileInfo.FullName;
                    if (!TimeZone.CurrentTimeZone.IsDaylightSavingTime(fileInfo.LastWriteTime))
                    {
                        objSyncFile.LastUpdated = fileInfo.LastWriteTime.AddHours(1);
                    }
                    else
                    {
                        objSyncFile.LastUpdated = fileInfo.LastWriteTime;
                    }
                    objSyncFile.LastUpdated = fileInfo.LastWriteTime;
                    objSyncFile.Size = fileInfo.Length;
                    // The key and RelativeFolder are made by Replace, which removes every
                    // occurrence of the root text in the path, not just the leading one.
                    objSyncFile.RelativeFolder = dirInfo.FullName.Replace(str_truncFolder, "");
                    if (arr_Files.Contains(fileInfo.FullName.Replace(str_truncFolder, "")) == false)
                    {
                        arr_Files.Add(fileInfo.FullName.Replace(str_truncFolder, ""), objSyncFile);
                    }
                }

            }

            catch (UnauthorizedAccessException)
            {
                // NOTE: Intentionally ignore folders with unauthorized access
            }
            catch (PathTooLongException)
            {
                // NOTE: Ignore folders that have too long of a path to re-create in the destination area.
            }


        }

        /// <summary>
        /// Refreshes the new files count
        /// </summary>
        public void RefreshNewFileCount()
        {
            // Gives other ready threads a chance to run before the plan is walked.
            Thread.Yield();
            int_NewFiles = 0;
            int_UpdateFiles = 0;
            int_NewFileSize = 0;
            int_UpdateFileSize = 0;

            // The plan is null after deserialization, and then all totals stay at zero.
            if (arr_CopyPlan != null)
            {
               SyncCopyFile c;
               foreach (object o in arr_CopyPlan.Keys)
                {
                    c = (SyncCopyFile)arr_CopyPlan[o];
                    if (c.Status == SyncCopyFile.FileStatus.NewFile)
                    {
                        int_NewFiles++;
                        int_NewFileSize += c.Size;
                    }
                    else if (c.Status == SyncCopyFile.FileStatus.UpdateFile)
                    {
                        int_UpdateFiles++;
                        // This reads the existing destination file from disk, so it throws if the
                        // file is missing. The value is the difference in size and can be negative
                        // when the update shrinks the file. For example, 5000 new bytes over 7000
                        // existing adds -2000. An FTP or cloud file is not on disk: it adds the full size.
                        FileInfo copiedFile = new FileInfo(c.FileName);
                        int_UpdateFileSize += (c.Size - (ftpAccount == null && string.IsNullOrEmpty(str_CloudAccount) ? copiedFile.Length : 0));
                    }
                
                }
                
            }
        }
        /// <summary>
        /// Gets the number of copy files by status.
        /// </summary>
        /// <param name="Status">The status.</param>
        /// <returns></returns>
        public int GetCopyFiles(SyncCopyFile.FileStatus Status)
        {
            SyncCopyFile c;
            int int_Count = 0;
            if (arr_CopyPlan != null)
            {
                foreach (object o in arr_CopyPlan.Keys)
                {
                    c = (SyncCopyFile)arr_CopyPlan[o];
                    if (c.Status == Status)
                    {
                        int_Count += 1;
                    }
                }
            }
            return int_Count;
        }

        /// <summary>
        /// Takes a snapshot of the folder and gets a list of all the files in the directory while including
        /// any sub-directories.
        /// </summary>
        public void GetSnapshot()
        {
            // The snapshot is rebuilt from scratch, so files that have gone away drop out.
            arr_Folders = new Hashtable();
            arr_Files = new Hashtable();
            if (bln_UseNetworkCreds == true)
            {
                // Network credentials are used before any path under the root is touched.
                RemoteCredentials.Login(str_NetworkUsername, str_NetworkDomain, str_NetworkPassword, str_Root);
            }
            // An FTP account takes precedence over the file-system walk, whatever the type.
            if (FTPAccount != null)
            {
                AddFTPFolders(str_Root);
            }
            else
            {
                AddFolders(str_Root);
                AddAllFolderFiles();
            }
            // Always marked complete, even when subtrees were skipped because of errors.
            bln_Complete = true;
            
                
           
        }

        /// <summary>
        /// Adds a list of files to the Sync Location object to be scaned.
        /// </summary>
        /// <param name="lfi">A list of files in the format Drive:\path\to\file</param>
        public void GetSnapshot(List<IFileInfo> lfi)
        {
            arr_Folders = new Hashtable();
            arr_Files = new Hashtable();
            
            // The disk walk runs first, and the given list adds to it. An existing key from the
            // walk keeps its entry.
            AddFolders(str_Root);
            AddAllFolderFiles();
            try 
            {
                // An empty list leaves the result of the disk walk as it is.
                if (lfi.Count > 0)
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(str_Root);
                    SyncFolder syncFolder = new SyncFolder();
                    syncFolder.Path = str_Root;

                    if (arr_Folders.Contains(str_Root) == false)
                    {
                        arr_Folders.Add(str_Root, syncFolder);
                    }

                    foreach (IFileInfo objFileInfo in lfi)
                    {
                        if (objFileInfo.IsFolder)
                        {
                            syncFolder = new SyncFolder();
                            syncFolder.Path = objFileInfo.FullPath;

                            if (arr_Folders.Contains(objFileInfo.FullPath) == false)
                            {
                                arr_Folders.Add(objFileInfo.FullPath, syncFolder);
                            }
                        }
                        else
                        {
                            SyncFile objSyncFile = new SyncFile();
                            objSyncFile.FileName = objFileInfo.FullPath;
                            objSyncFile.Size = objFileInfo.Size;
                            // Bytes to MiB as a decimal; for example, 1572864 gives 1.5.
                            objSyncFile.RealSize = (decimal)objFileInfo.Size / 1024 / 1024;
                            // LastModifyed is parsed with the current culture's date format.
                            DateTime dt = Convert.ToDateTime(objFileInfo.LastModifyed);
                            if (!TimeZone.CurrentTimeZone.IsDaylightSavingTime(dt))
                            {
                                objSyncFile.LastUpdated = dt.AddHours(1);
                            }
                            else
                            {
                                objSyncFile.LastUpdated = dt;
                            }
                            objSyncFile.LastUpdated = dt;
                            objSyncFile.RelativeFolder = "";
                            // The key is the full path with the root cut off the front, and
                            // RelativeFolder is left empty for these entries.
                            if (arr_Files.Contains(objFileInfo.FullPath.Substring(str_Root.Length)) == false)
                            {
                                arr_Files.Add(objFileInfo.FullPath.Substring(str_Root.Length), objSyncFile);
                            }
                        }
                    }
                }

            }

            catch (UnauthorizedAccessException)
            {
                // NOTE: Intentionally ignore folders with unauthorized access
            }
            catch (PathTooLongException)
            {
                // NOTE: Ignore folders that have too long of a path to re-create in the destination area.
            }
            bln_Complete = true;
        }

        /// <summary>
        /// Computes the total size of all files to be copied in the copy plan.
        /// </summary>
        /// <returns>Size of the files to copy or a zero if the copy plan does not exist</returns>
        public long GetSizeOfFilesToCopy()
        {
            // Counts the full source size for updates too, unlike UpdateFileSize, which holds only
            // the difference.
            long int_FileSize = 0;
            SyncCopyFile c;
            if (arr_CopyPlan != null)
            {
                foreach (object o in arr_CopyPlan.Keys)
                {

                    c = (SyncCopyFile)arr_CopyPlan[o];
                    if (c.Status == SyncCopyFile.FileStatus.NewFile || c.Status == SyncCopyFile.FileStatus.UpdateFile)
                    {
                        int_FileSize += c.Size;
                    }
                }
            }
            return int_FileSize;
        }

        public ulong GetAvailableFreeSpace()
        {
            ulong FreeBytesAvailable;
            ulong TotalNumberOfBytes;
            ulong TotalNumberOfFreeBytes;
            // The call's result is not used. On failure the out value is whatever the API left
            // there. This goes through RootFolder, so a moved USB drive is found again first.
            bool success = GetDiskFreeSpaceEx(this.RootFolder, out FreeBytesAvailable, out TotalNumberOfBytes, out TotalNumberOfFreeBytes);
            return FreeBytesAvailable;
        }
    }
}
