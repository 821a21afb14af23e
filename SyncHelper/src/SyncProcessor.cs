/*
 * Runs one copy pass of a SyncPlan and exposes its progress. Run checks free space and the plan
 * password, then walks the plan's locations three times. The first walk gathers the relative
 * folder paths and the total size. The second creates those folders in every location whose
 * Direction is not "From". The third copies each location's new and updated files through a cloud
 * wrapper, FTP or a local copy with a progress callback. A copy that throws is retried from a
 * volume shadow snapshot. Properties expose the counters while Run works, and the outcome goes to
 * Plan.LastStatus and Result.
 */
using System;
using System.Collections;
using System.Linq;
using System.IO;
using System.Security.AccessControl;
using System.Windows.Forms;
using System.Threading;
using System.Runtime;
using SyncHelper.Utilities;
using SyncHelper.Objects;
using CloudCopyModel;
using VolumeShadowCopy;
namespace SyncHelper
{
	[Serializable()]
	public class SyncProcessor 
	{
        /// <summary>
        /// Set to the failure message on an early return from Run, otherwise to Plan.LastStatus
        /// when Run finishes.
        /// </summary>
        private string str_Result = "";

        private SyncPlan obj_Plan;
        /// <summary>
        /// Each location replaces this as the copy pass reaches it; it starts as an empty location,
        /// so CurrentLocation is not null before Run.
        /// </summary>
        private SyncLocation obj_CurrentLocation = new SyncLocation();
        private bool bln_FreeVersion;
        /// <summary>
        /// Static, so every processor in the process shares it and it survives between runs; it
        /// counts how often a free run hit the file limit.
        /// </summary>
        private static int UpgradeShowTimes;
        private const int MaxFreeFiles = 500; //Copy the 1st 500 files in the free version
        /// <summary>
        /// Run never resets int_LocationCount or int_TotalFilesCopied, so repeated runs on one
        /// instance keep adding to them; int_LocationFilesCopied restarts at 0 for each location.
        /// </summary>
        private int int_LocationCount = 0, int_TotalFilesCopied, int_LocationFilesCopied;
        /// <summary>
        /// dbl_SizeCopied grows by byte deltas from the copy callback and by whole f.Size values
        /// for FTP and shadow copies, and Run does not reset it; dbl_TotalSizeToCopy is zeroed at
        /// the start of each Run.
        /// </summary>
        private double dbl_SizeCopied = 0, dbl_TotalSizeToCopy = 0;
        private DateTime dt_Started;

        /// <summary>
        /// Holds the byte total from the previous callback for the current file, so the callback
        /// adds only the new bytes; it is reset to 0 before each file.
        /// </summary>
        private double lastBytesTransfered = 0;
        /// <summary>
        /// Fraction from 0 to 1 of the current file copied; for FTP it jumps from 0 to 1 after the
        /// transfer attempt.
        /// </summary>
        private double currentFileProgressValue = 0;

        /// <summary>
        /// ShadowCopy reuses this snapshot while files come from the same volume; Run clears it
        /// once all locations are done.
        /// </summary>
        private Snapshot obj_VSSSnapshot;
        private string str_VSSVolume;
        #region Properties
        /// <summary>
        /// Get/Set the Plan
        /// </summary>
		public SyncPlan Plan
		{
			get{ return obj_Plan;}
			set{ obj_Plan = value;}
		}

		/// <summary>
		/// The result of synchroniztion
		/// </summary>
		public string Result
		{
			get{ return str_Result;}
		}

        /// <summary>
        /// Current location we are processing
        /// </summary>
        public SyncLocation CurrentLocation
        {
            get { return obj_CurrentLocation; }
        }

        /// <summary>
        /// Number of locations in the plan
        /// </summary>
        public int LocationCount
        {
            get { return int_LocationCount; }
        }

        /// <summary>
        /// Number of files copied total
        /// </summary>
        public int TotalFilesCopied
        {
            get { return int_TotalFilesCopied; }
        }

        /// <summary>
        /// Progress of the current file being copied
        /// </summary>
        public System.Double CurrentFileProgressValue
        {
            get { return currentFileProgressValue; }
        }

        /// <summary>
        /// How many files were copied for the current location
        /// </summary>
        public int LocationFilesCopied
        {
            get { return int_LocationFilesCopied; }
        }

        /// <summary>
        /// Get the total size of files to copy
        /// </summary>
        public double TotalFileSizeToCopy
        {
            get { return dbl_TotalSizeToCopy; }
        }

        /// <summary>
        /// Total amount of MB copied
        /// </summary>
        public double SizeCopied
        {
            get { return dbl_SizeCopied; }
        }

        /// <summary>
        /// Get the time the report started
        /// </summary>
        public DateTime Started
        {
            get { return dt_Started; }
        }
        #endregion

        /// <summary>
        /// Copies the specified source file to the specified destination file via the Volumn Shadow Copy process.
        /// This process occurs during the copy process only for copy file that are currently locked by another process.
        /// </summary>
        /// <param name="SourceFile"></param>
        /// <param name="DestinationFile"></param>
        private void ShadowCopy(string SourceFile, string DestinationFile)
        {
            FileInfo fInfo = new FileInfo(SourceFile);
            // The volume is the first two characters and the rest is the path inside it, so
            // "C:\data\a.txt" gives "C:" and "\data\a.txt"; this split expects a path that starts
            // with a drive letter.
            string Volume = SourceFile.Substring(0, 2);
            string Filename = SourceFile.Substring(2, SourceFile.Length - 2);

            // One snapshot is kept at a time. It is taken of the volume of the first file that
            // needed it, later files of that volume reuse it, and a file of another volume takes a
            // new one.
            if (obj_VSSSnapshot == null || str_VSSVolume != Volume)
            {
                obj_VSSSnapshot = new Snapshot(Volume + "\\");
                str_VSSVolume = Volume;
            }

            // The source is read from the snapshot's device path plus the in-volume path, so the
            // snapshot content is copied instead of the live, locked file.
            FileManagement fileManager = new FileManagement();
            fileManager.CopySpecificFile(obj_VSSSnapshot.DeviceName + Filename, DestinationFile);
        }

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="FreeVersion"></param>
		public SyncProcessor(bool FreeVersion)
		{
            // FreeVersion turns on the 500-file limit in Run.
            bln_FreeVersion = FreeVersion;
		}

        /// <summary>
        /// Starts the sync process
        /// </summary>
		public void Run(string authorisationPassword)
		{
            //Reset error variable
            Plan.bln_Error = false;

            // Checked before anything else; on failure the plan is marked not in progress and in
            // error, and nothing is copied.
            if (!Plan.CheckSizeAvailable())
            {
                Plan.bln_InProgress = false;
                Plan.bln_Error = true;
                Plan.str_LastStatus = str_Result = "Couldn't run the plan because of low space";
                return;
            }

            // The password is checked only when the plan has one; a null or different password,
            // compared case-sensitively by Equals, ends the run the same way.
            if (!string.IsNullOrEmpty(Plan.PlanPassword))
            {
                if (authorisationPassword == null || !authorisationPassword.Equals(Plan.PlanPassword))
                {
                    Plan.bln_InProgress = false;
                    Plan.bln_Error = true;
                    Plan.str_LastStatus = str_Result = "Wrong Password!";
                    return;
                }
            }
            
			// bln_Stop collects stop reasons (missing root, free limit, failed shadow copy, FTP
			// error) and str_Err holds the message; MaxFiles counts files copied in this run
			// across all locations.
			bool bln_Stop = false;
			string str_Err = "", str_PathName = "", str_File="";
            int MaxFiles = 0;
            dt_Started = DateTime.Now;
            dbl_TotalSizeToCopy = 0;            
			try
			{
				SyncLogging.Log("Starting copy process of plan '" + obj_Plan.Name + "'...", "INFO");

                CallGC();
                // Union of every location's folder paths, each relative to its own root, so every
                // receiving location gets the same folder tree.
                ArrayList arr_AllRelativeDirs = new ArrayList();
                
                string relativeDir = "";
                string direction = "";
                string cloudAccount = "";
                foreach (SyncLocation loc in obj_Plan.Locations)
                {
                    foreach (object O in loc.Folders.Keys)
                    {
                        SyncFolder f = (SyncFolder)loc.Folders[O];
                        // FTP folder paths are plain strings, so the root text is cut off the front.
                        // This is skipped when the root is "/", where the path is already relative.
                        if (loc.FTPAccount != null)
                        {
                            str_File = f.Path;
                            if (loc.RootFolder != "/")
                            {
                                str_File = f.Path.Substring(loc.RootFolder.Length);
                            }
                        }
                        else
                        {
                            // Local and cloud locations use SyncFolder's own relative path logic.
                            str_File = f.GetRelativePath(loc.RootFolder);
                        }

                        // The root itself gives an empty relative path and is skipped, as are
                        // folders listed in the plan's ExcludedFiles.
                        if (str_File != "" && !Plan.ExcludedFiles.Contains(f.Path))
                        {
                            bool alreadyListed = false;
                            foreach (object i in arr_AllRelativeDirs)
                            {
                                if (i == ("\\" + str_File) || str_File == (@"\" + i))
                                    alreadyListed = true;
                            }
                            if (!alreadyListed)
                                arr_AllRelativeDirs.Add(str_File);
                        }
                    }
                    // Full size of the new and updated files over all locations, exposed as
                    // TotalFileSizeToCopy.
                    dbl_TotalSizeToCopy += loc.GetSizeOfFilesToCopy();

                    // If several locations have a cloud account, the last one wins; these two
                    // values then drive the copy of every location in the pass below.
                    if (!string.IsNullOrEmpty(loc.CloudAccount))
                    {
                        direction = loc.Direction;
                        cloudAccount = loc.CloudAccount;
                    }
                }

                // Sorting puts a folder before its subfolders, since a path sorts before any
                // longer path it is a prefix of, so parents are created first.
                arr_AllRelativeDirs.Sort();

                foreach (SyncLocation loc in obj_Plan.Locations)
                {
                    // Only local locations are checked for a missing root. All locations are
                    // checked here before any copying, so one missing root blocks copying for the
                    // whole plan, though folder creation below still runs.
                    if (string.IsNullOrEmpty(loc.CloudAccount) && loc.FTPAccount == null && !Directory.Exists(loc.RootFolder))
                    {
                        if (loc.GetFolderType().ToLower().Contains("usb"))
                        {
                            str_Err = "Could not find USB: " + loc.RootFolder;
                        }
                        else if (loc.GetFolderType().ToLower().Contains("network"))
                        {
                            str_Err = "Could not find network location: " + loc.RootFolder;
                        }
                        else
                        {
                            str_Err = "Could not find directory: " + loc.RootFolder;
                        }

                        bln_Stop = true;
                    }

                    // Folders are created in every location that can receive files; "From"
                    // locations only act as sources.
                    if (loc.Direction != "From")
                    {
                        //Create All relative directories
                        for (int i = 0; i < arr_AllRelativeDirs.Count; i++)
                        {
                            relativeDir = arr_AllRelativeDirs[i].ToString();
                            if (relativeDir != "")
                            {                                
                                if (loc.FTPAccount != null)
                                {
                                    // FTP wants forward slashes and no leading slash, so
                                    // root "/backup" and "\docs\old" become "backup//docs/old".
                                    string ftpDir = (loc.RootFolder + "/" + relativeDir).Replace(@"\", "/");
                                    if (ftpDir.StartsWith("/"))
                                        ftpDir = ftpDir.Substring(1);

                                    // Each FTP folder is checked on the server before it is
                                    // created, so existing folders are left alone.
                                    if (ftpDir != "" && loc.FTPAccount.DirectoryExists(ftpDir) == false)
                                    {
                                        loc.FTPAccount.CreateDirectory(ftpDir);
                                    }
                                }
                                else if (loc.CloudAccount == "")
                                {
                                    // A leading "//" is dropped before the path is joined to the
                                    // root with a backslash.
                                    if (relativeDir.StartsWith(@"//"))
                                        relativeDir = relativeDir.Substring(2, relativeDir.Length - 2);

                                    // Directory.CreateDirectory also creates any missing parent
                                    // folders.
                                    if (!Directory.Exists(loc.RootFolder + @"\" + relativeDir))
                                    {
                                        //Make the directory
                                        Directory.CreateDirectory(loc.RootFolder + @"\" + relativeDir);
                                    }
                                }
                                else
                                {
                                    IAccount selectedCloudAccount = obj_Plan.GetCloudAccount(loc.CloudAccount);

                                    // A cloud connection is opened and disposed for each folder.
                                    // The cloud code makes the folder newName inside FullPath, so
                                    // "bucket/docs/old" is passed as "bucket/docs" and "old".
                                    using (CloudWrap cloud = CloudWrap.CreateCloudWrap(selectedCloudAccount, Globals.frm_Main))
                                    {
                                        string cloudDir = loc.RootFolder + "/" + relativeDir.Replace(@"\", "/").TrimStart('/');
                                        IFileInfo cloudDirInfo = obj_Plan.GetFileInfo(cloudDir.Substring(0, cloudDir.LastIndexOf('/')), loc.CloudAccount);
                                        cloudDirInfo.newName = cloudDir.Substring(cloudDir.LastIndexOf('/') + 1);
                                        cloud.threadedCreateDirectory(cloudDirInfo);
                                    }
                                }
                            }
                        }
                    }
                }

                // ftpLoc, set below, is the first location with an FTP account. FTP failures only
                // set ftpError and ftpErrorMessage, which are reported after all locations.
                bool isFromFTP = false;
                string FTPFromLoc = "";
                ///////////////////////////////////////////////////////////////////////
                // Copy All the files
                bool ftpError = false;
                bool isToFTP = false;
                string ftpErrorMessage = "";
                string targetFile = "";
                SyncLocation ftpLoc = null;
                foreach (SyncLocation loc in obj_Plan.Locations)
                {
                    isToFTP = false;
                    isFromFTP = false;
                    // Published through CurrentLocation and read in the cloud branch to tell
                    // uploads from downloads.
                    obj_CurrentLocation = loc;
                    int_LocationFilesCopied = 0;

                    // isToFTP is true for a location that has an FTP account, and files are
                    // uploaded to it. Every other location in a plan with an FTP location
                    // downloads from that FTP location.
                    if (loc.FTPAccount != null)
                    {
                        isToFTP = true;
                    }
                    else if (obj_Plan.Locations.Find(m => m.FTPAccount != null) != null)
                    {
                        isFromFTP = true;
                        ftpLoc = obj_Plan.Locations.Find(m => m.FTPAccount != null);
                        FTPFromLoc = ftpLoc.RootFolder;
                    }

                    // A stop request leaves the loop before int_LocationCount is incremented for
                    // this location.
                    if (obj_Plan.StopSync)
                    {
                        break;
                    }

                    // Blocks this thread, polling every two seconds, until the pause is lifted;
                    // the same wait runs before each file.
                    while (obj_Plan.InPauseState)
                    {
                        obj_Plan.LastStatus = "Paused Copying of files";
                        SyncLogging.Log("Paused Copying of files", "Info");
                        System.Threading.Thread.Sleep(2000);
                    }

					if (bln_Stop == false)
					{
						// GetCopyPlan gives a Hashtable of SyncCopyFile values; Hashtable
						// enumeration order is not defined, so files are not copied in a set
						// order.
						Hashtable ht_files = loc.GetCopyPlan();
						if (ht_files != null)
						{
							foreach (object O in ht_files.Keys)
							{
                                if (obj_Plan.StopSync)
                                {
                                    break;
                                }

                                while (obj_Plan.InPauseState)
                                {
                                    obj_Plan.LastStatus = "Paused Copying of files";
                                    SyncLogging.Log("Paused Copying of files", "Info");
                                    System.Threading.Thread.Sleep(2000);
                                }


								SyncCopyFile f = (SyncCopyFile)ht_files[O];
								if (f.Status == SyncCopyFile.FileStatus.NewFile || f.Status == SyncCopyFile.FileStatus.UpdateFile)
								{
                                    // A free run stops once it has copied 500 files. The
                                    // counter counts these stops over all runs and resets to 0 at
                                    // every 10th, which shows the upgrade message.
                                    if (MaxFiles >= MaxFreeFiles && bln_FreeVersion)
                                    {//when we stop, we want to show the upgrade message the next start but only on the 10th time
                                        if (++UpgradeShowTimes == 10)
                                        {
                                            UpgradeShowTimes = 0;
                                            obj_Plan.ShowUpgradeMessage = true;
                                        }
                                        SyncLogging.Log("Number of files reached for free version - stopping copy process...", "WARN");
                                        bln_Stop = true;
                                        str_Err = "Free Version";

                                        break;
                                    }

									// Spaces and slashes are trimmed from both ends of the
									// relative path before it is joined to the root.
									char[] charsToTrim = {' ', '/'};

                                    if (isToFTP)
                                    {
                                        // Example: root "/backup" and relative "docs/a.txt" give
                                        // "/backup/docs/a.txt", and dropping the leading slash
                                        // gives "backup/docs/a.txt".
                                        targetFile = loc.RootFolder + "/" + f.RelativeFile.Trim(charsToTrim);
                                        targetFile = targetFile.Replace(@"\", "/");
                                        targetFile = targetFile.Replace("///", "/");
                                        if(targetFile.StartsWith(@"//"))
                                            targetFile = targetFile.Substring(2, targetFile.Length - 2);
                                        else if (targetFile.StartsWith(@"/"))
                                            targetFile = targetFile.Substring(1, targetFile.Length - 1);
                                    }
                                    else
                                    {
                                        // Example: root "D:\Backup" and relative "/docs/a.txt"
                                        // trim to "docs/a.txt" and become "D:\Backup\docs\a.txt"
                                        // once forward slashes are turned into backslashes.
                                        targetFile = loc.RootFolder + "\\" + f.RelativeFile.Trim(charsToTrim);
                                        targetFile = targetFile.Replace("/", @"\");
                                    }
                                    obj_Plan.LastStatus = "Copying file: '" + f.SourceFile + "' to '" + targetFile + "'...";

                                    // strFromFolder is the FTP root when downloading from FTP,
                                    // otherwise the folder of the source file.
                                    if (isFromFTP)
                                        obj_Plan.strFromFolder = FTPFromLoc;
                                    else
                                        obj_Plan.strFromFolder = Path.GetDirectoryName(f.SourceFile);

                                    if (isToFTP)
                                    {
                                        try
                                        {
                                            // check if the file exists
                                            var existingFile = loc.FTPAccount.ListDirectoryContents(loc.RootFolder);
                                            // The root listing is searched for a file whose name
                                            // equals the trimmed relative path with "//" removed,
                                            // and a match is deleted before upload. Any error in
                                            // listing or deleting is swallowed, and the upload
                                            // still runs.
                                            if (existingFile.Any(f1 => f1.IsDirectroy == false && f1.Name.Trim().Equals(f.RelativeFile.Trim(charsToTrim).Replace("//", ""))))
                                                loc.FTPAccount.DeleteFile(targetFile);
                                        }
                                        catch
                                        { }
                                    }
                                    else
                                    {
                                        if (File.Exists(targetFile))
                                        {//if the file already exists, is there a way we can get the correct file to process?
                                            // Each copy below overwrites the existing file, which is
                                            // kept until then; a read-only file cannot be overwritten,
                                            // so the attribute is cleared first.
                                            if ((File.GetAttributes(targetFile) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                                            {
                                                File.SetAttributes(targetFile, FileAttributes.Normal);
                                            }
                                        }
                                    }
									// Any exception thrown in this block, from any transfer route,
									// sends the file to the shadow copy attempt in the catch
									// below.
									try
									{
										SyncLogging.Log("Copying '" + f.SourceFile + "' to '" + targetFile + "'...", "DEBUG");
                                        //PERFORMING COPYING HERE
                                        if (!string.IsNullOrEmpty(cloudAccount))
                                        {
                                            // Every direction moves cloud files here; the copy plan
                                            // already holds only what this location receives.
                                            switch (direction)
                                            {
                                                case "From":
                                                case "To":
                                                case "Sync":
                                                    {
                                                        IAccount selectedCloudAccount = obj_Plan.GetCloudAccount(cloudAccount);
                                                        using (CloudWrap cloud = CloudWrap.CreateCloudWrap(selectedCloudAccount, null))
                                                        {
                                                            // A location without its own cloud account receives:
                                                            // the file is downloaded from the cloud into the
                                                            // folder of targetFile. Otherwise the location is
                                                            // the cloud side and a local file is uploaded.
                                                            if (string.IsNullOrEmpty(obj_CurrentLocation.CloudAccount))
                                                            {
                                                                // The leading backslashes (of "\\server" or a
                                                                // Unix root) are kept.
                                                                string dir = targetFile.Substring(0, targetFile.Length - targetFile.TrimStart('\\').Length);
                                                                string[] parts = targetFile.Split('\\');
                                                                // Example: for "C:\x\a.txt" dir starts as "" and the
                                                                // loop walks "C:" then "x". Before "x" is joined,
                                                                // "C:" gets a backslash, since Path.Combine("C:",
                                                                // "x") would give the drive-relative "C:x". The
                                                                // result "C:\x" is the parent folder, created if
                                                                // missing.
                                                                for (int p = 0; p < parts.Length - 1; p++)
                                                                {
                                                                    string d = parts[p];
                                                                    if (string.IsNullOrWhiteSpace(d))
                                                                        continue;
                                                                    if (dir.Length == 2 && dir[1] == ':')
                                                                    {
                                                                        dir += '\\';
                                                                    }

                                                                    dir = Path.Combine(dir, d);
                                                                    if (!Directory.Exists(dir))
                                                                        Directory.CreateDirectory(dir);
                                                                }

                                                                IFileInfo srcFileInfo = obj_Plan.GetFileInfo(f.SourceFile, cloudAccount);
                                                                // The destination passed is the folder dir, not the
                                                                // file path.
                                                                IFileInfo destFileInfo = obj_Plan.GetFileInfo(dir, obj_CurrentLocation.CloudAccount);
                                                                cloud.threadedDownloadFile(new FileTransferInfo(srcFileInfo, destFileInfo));
                                                                // The copy keeps its source's time, as a local copy does, so the next scan finds them alike.
                                                                File.SetLastWriteTime(targetFile, f.LastUpdate);
                                                            }
                                                            else
                                                            {
                                                                // A local file goes into the folder of targetFile.
                                                                IFileInfo srcFileInfo = obj_Plan.GetFileInfo(f.SourceFile, "");
                                                                // Example: targetFile "bucket\docs\a.txt" gives the
                                                                // cloud folder "bucket/docs".
                                                                IFileInfo destFileInfo = obj_Plan.GetFileInfo(targetFile.Substring(0, targetFile.LastIndexOf('\\')).Replace(@"\", "/"), obj_CurrentLocation.CloudAccount);

                                                                cloud.threadedUploadFile(new FileTransferInfo(srcFileInfo, destFileInfo));
                                                                // The source takes the time of the cloud's copy.
                                                                File.SetLastWriteTime(f.SourceFile, Convert.ToDateTime(cloud.GetFileListForPath(destFileInfo.FullPath).Find(i => i.Name == srcFileInfo.Name).LastModifyed));
                                                            }
                                                        }
                                                    }
                                                    break;
                                            }
                                        }
                                        else if (isFromFTP || isToFTP)
                                        {
                                            try
                                            {
                                                try
                                                {
                                                    // FTP transfers report no progress, so progress is
                                                    // reset here and set to 1 after the attempt.
                                                    lastBytesTransfered = 0;
                                                    currentFileProgressValue = 0;
                                                    // download file from ftp                                               
                                                    if (isFromFTP)
                                                    {
                                                        //if sourceFile starts with "//" fix it
                                                        string ftpSourceFile = f.SourceFile;
                                                        // A leading "//" or "/" is cut so the server path is
                                                        // relative, as for targetFile.
                                                        if (ftpSourceFile.StartsWith(@"//"))
                                                            ftpSourceFile = ftpSourceFile.Substring(2, ftpSourceFile.Length - 2);
                                                        else if (ftpSourceFile.StartsWith(@"/"))
                                                            ftpSourceFile = ftpSourceFile.Substring(1, ftpSourceFile.Length - 1);

                                                        // Downloads always come from the first FTP location,
                                                        // ftpLoc.
                                                        ftpLoc.FTPAccount.DownloadFile(ftpSourceFile, targetFile);
                                                        // The copy keeps the server's time, and an upload's source takes it.
                                                        File.SetLastWriteTime(targetFile, f.LastUpdate);
                                                    }
                                                    else //upload file to ftp
                                                    {
                                                        loc.FTPAccount.UploadFile(f.SourceFile, targetFile);
                                                        File.SetLastWriteTime(f.SourceFile, loc.FTPAccount.GetFileDate(targetFile));
                                                    }
                                                }
                                                catch (Exception exFTP)
                                                {
                                                    ftpError = true;
                                                    ftpErrorMessage = exFTP.Message;
                                                }

                                                currentFileProgressValue = 1;
                                                // With no callback, the whole file size is added at
                                                // once.
                                                dbl_SizeCopied += f.Size;
                                            }
                                            catch (PathTooLongException)
                                            {
                                                // When a path is too long for the regular file API,
                                                // the file is copied with the long-path copy
                                                // instead.
                                                System.IO.LongPath.File.CopyFile(f.SourceFile, targetFile, false);
                                            }

                                            System.Threading.Thread.Sleep(5); //little break so the system does not freeze
                                        }
                                        else
                                        {
                                            try
                                            {
                                                lastBytesTransfered = 0;
                                                currentFileProgressValue = 0;
                                                var source = new FileInfo(f.SourceFile);
                                                var destination = new FileInfo(targetFile);

                                                // Copies without OS buffering;
                                                // CopyFileProgressCallBack updates dbl_SizeCopied
                                                // and currentFileProgressValue as bytes arrive, so
                                                // no size is added after this call.
                                                FileRoutines.CopyFile(source, destination, CopyFileOptions.NoBuffering, new CopyFileCallback(CopyFileProgressCallBack));
                                            }
                                            catch (PathTooLongException)
                                            {
                                                System.IO.LongPath.File.CopyFile(f.SourceFile, targetFile, false);
                                            }

                                            System.Threading.Thread.Sleep(5); //little break so the system does not freeze
                                        }

                                        // These counts rise only when the transfer call returned
                                        // without throwing.
                                        MaxFiles++;
                                        int_TotalFilesCopied++;
                                        int_LocationFilesCopied++;

                                        // Every 500 files copied in this run, progress is logged
                                        // and memory is collected.
                                        if (MaxFiles % 500 == 0)
                                        {
                                            SyncLogging.Log("Files copied : " + MaxFiles, "DEBUG");
                                            CallGC();
                                        }
									}
									catch (Exception e)
									{
                                        // The log calls the file locked, but any exception in the
                                        // copy above leads here.
                                        try
                                        {
                                            SyncLogging.Log("File is locked. Attempting ShadowCopy...", "DEBUG");

                                            //Begin ShadowCopy
                                            ShadowCopy(f.SourceFile, targetFile);
                                            // A shadow copy counts like a normal copy, with the
                                            // whole file size added because no callback runs.
                                            MaxFiles++;
                                            int_TotalFilesCopied++;
                                            int_LocationFilesCopied++;
                                            //we need to increment the size copied because to calculate a %
                                            dbl_SizeCopied += f.Size;
                                            SyncLogging.Log("File copied successfully using ShadowCopy", "DEBUG");
                                        }
                                        catch (Exception e2)
                                        {
                                            SyncLogging.Log("Error while processing shadow copy: " + e2.Message, "DEBUG");                                            
                                            str_Err = "Error while processing shadow copy: "+e2.Message;
                                            // bln_Stop is only checked before a location's copy
                                            // plan is read, so the rest of this location's files
                                            // are still tried and only later locations are
                                            // skipped.
                                            bln_Stop = true;
                                        }
									}
								}
							}
						}
					}

					// Counts every location the loop reaches, whether or not its files were
					// copied.
					int_LocationCount++;
				}

                // An FTP error is reported here and replaces any earlier str_Err, so the status
                // names the FTP failure.
                if (ftpError)
                {
                    SyncLogging.Log("Error while processing ", "DEBUG");
                    str_Err = "Error while transferring over FTP: " + ftpErrorMessage;
                    bln_Stop = true;
                }

                // LastRun is stored as local time text, also when nothing was copied.
                obj_Plan.LastRun = DateTime.Now.ToString();

                // With the snapshot dropped, the next run's first shadow copy takes a new one
                // instead of reusing old content.
                if (obj_VSSSnapshot != null)
                {
                    obj_VSSSnapshot = null;
                }

				// With no files copied, the status is success, unless a stop was requested or
				// bln_Stop was set.
				if (MaxFiles > 0)
				{
					// A free-version stop is reported as a partial success with the count; any
					// other stop reason is shown as it stands.
					if (bln_Stop)
					{
                        if (str_Err == "Free Version")
                        {
                            obj_Plan.LastStatus = "Successfully copied " + MaxFiles.ToString() + " files but did not copy all due to free version limitation.";
                        }
                        else
                        {
                            obj_Plan.LastStatus = "Sync process was stopped for the following reason: " + str_Err;
                        }
                    }
					else
					{
						// StopSync is cleared here and when no file was copied. After a stop
						// for another reason it stays set.
						if (obj_Plan.StopSync)
						{
							obj_Plan.StopSync = false;
							obj_Plan.LastStatus = "Plan stopped before the sync was completed";
						}
						else
						{
							obj_Plan.LastStatus = "Successfully copied " + MaxFiles.ToString() + " files.";
						}
					}
                    // Only runs that copied files log their final status here.
                    SyncLogging.Log(obj_Plan.LastStatus, "INFO");
				}
				else if (obj_Plan.StopSync)
				{
					obj_Plan.StopSync = false;
					obj_Plan.LastStatus = "Plan stopped before the sync was completed";
				}
				else if (bln_Stop)
				{
					obj_Plan.LastStatus = "Sync process was stopped for the following reason: " + str_Err;
				}
				else
				{
					obj_Plan.LastStatus = "Finished successfully.";
				}
			}
			catch (Exception e)
			{
                // An unexpected error still gives a status with the number of files copied before
                // it.
                SyncLogging.Log("Copy process encountered an error: " + e.Message + "/r/n" + e.StackTrace, "ERROR");
                obj_Plan.LastStatus = "Finished with an error after copying " + MaxFiles.ToString() + ": " + e.Message;
			}
            // Result copies LastStatus on both the normal path and the error path.
            str_Result = obj_Plan.LastStatus;

            CallGC();
		}

        /// <summary>
        /// FileRoutines.CopyFile calls this with running totals for one file. Example: for a
        /// 16384-byte file, calls at 4096 and 8192 each add 4096 to dbl_SizeCopied and set progress
        /// to 0.25, then 0.5. Returning Continue means no copy is cancelled from here.
        /// </summary>
        private CopyFileCallbackAction CopyFileProgressCallBack(FileInfo source, FileInfo destination, object state, long totalFileSize, long totalBytesTransferred)
        {
            dbl_SizeCopied += (totalBytesTransferred - lastBytesTransfered);
            lastBytesTransfered = totalBytesTransferred;
            currentFileProgressValue = Convert.ToDouble(totalBytesTransferred) / totalFileSize;

            return CopyFileCallbackAction.Continue;
        }

        /// <summary>
        /// Collects, waits for finalizers, then collects again, so objects released by finalizers
        /// are also freed. Run calls it at its start and end and every 500 files.
        /// </summary>
        public static void CallGC()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
	}
}
