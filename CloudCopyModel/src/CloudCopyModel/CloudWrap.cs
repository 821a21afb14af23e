/*
 * Defines a base for cloud storage back ends. A static factory picks an Amazon S3 or Azure
 * implementation from the account type, and derived classes supply listing and the create, delete,
 * rename, upload and download primitives. The public threaded methods take a single object state,
 * so they fit a thread or thread-pool entry point. Each one raises ActionStarted, runs one
 * primitive, then in a finally block disposes the instance and raises ActionCompleted, so an
 * instance serves one operation. Event raises and message boxes are queued to the owner form's UI
 * thread with BeginInvoke; without an owner they are written to the console instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.Runtime.InteropServices;


namespace CloudCopyModel
{
    public abstract class CloudWrap : IDisposable
    {
        /// <summary>
        /// 1000 ms × 60 × 5 = 300,000 ms.
        /// </summary>
        public const int FIVE_MINUTES = (1000 * 60 * 5); // milliseconds

        /// <summary>
        /// A null owner switches every user notification to console output and leaves the events
        /// unsubscribed.
        /// </summary>
        protected readonly System.Windows.Forms.Form _owner;
        
        /// <summary>
        /// Only the two directory-transfer wrappers use this logger, to record failures in a file.
        /// </summary>
        private logger csLogger = new logger();

        public delegate void OnActionCompleted();
        public delegate void OnActionStarted();

        /// <summary>
        /// Both events are raised only through ActionStartedRaise and ActionCompletedRaise, on the
        /// owner's UI thread.
        /// </summary>
        public event OnActionCompleted ActionCompleted;
        public event OnActionStarted ActionStarted;

        protected readonly IAccount _account;

        protected int m_nTotalFilesForTransfer = 0;
        protected int m_nCurNumTransferFile = 0;

        /// <summary>
        /// Managed mirror of the native find-data record. Field order, sequential layout and the
        /// fixed 260 and 14 character buffers must match the native layout, or the marshaller fills
        /// the wrong fields.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct WIN32_FIND_DATA
        {
            public FileAttributes dwFileAttributes;
            public System.Runtime.InteropServices.ComTypes.FILETIME ftCreationTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME ftLastAccessTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME ftLastWriteTime;
            public Int32 nFileSizeHigh;
            public Int32 nFileSizeLow;
            public Int32 dwReserved0;
            public Int32 dwReserved1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public String cFileName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
            public String cAlternate;
        }

        /// <summary>
        /// Control.BeginInvoke needs a concrete delegate type, so these types wrap the anonymous
        /// methods that are queued to the UI thread.
        /// </summary>
        protected delegate void ActionCompletedInvoker();
        protected delegate void ActionStartedInvoker();

        protected delegate void MessageBoxInvoker(Form owner, String message1, string caption1, MessageBoxButtons button1, MessageBoxIcon image1);

        #region Instance methods

        /// <summary>
        /// FindFirstFile returns INVALID_HANDLE_VALUE (-1) when nothing can be enumerated.
        /// </summary>
        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Auto)]
        static extern IntPtr FindFirstFile(string lpFileName, out WIN32_FIND_DATA lpFindFileData);

        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Auto)]
        static extern bool FindNextFile(IntPtr hFindFile, out WIN32_FIND_DATA lpFindFileData);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool FindClose(IntPtr hFindFile);

        // should be implemented in derived classes
        protected abstract List<IFileInfo> GetContainers();
      
        // should be implemented in derived classes
        public abstract void Dispose();

        /// <summary>
        /// GetFileListForPath passes the folder with its bucket name and leading slashes removed.
        /// </summary>
        protected abstract List<IFileInfo> ListObjects(string bucketName, string folder, bool recursive = false);

        #endregion

        /// <summary>
        /// With recursion on, a subdirectory adds its own entry count instead of 1. Without
        /// recursion it counts as one entry, so a folder with 2 files and a subfolder holding 3
        /// files yields 5 or 3. A path that cannot be opened yields 0.
        /// </summary>
        public static int GetNumOfFiles(String path, Boolean withSubDirectories)
        {
            // The trailing backslash makes path + "*" match the folder's contents and lets path +
            // name form a child path for recursion.
            if (!path.EndsWith("\\")) path += "\\";
            Int32 nCnt = 0;
            WIN32_FIND_DATA findData;
            // FindFirstFile already returns the first entry, so the do-while handles it before
            // FindNextFile is called.
            IntPtr findHandle = FindFirstFile(path + "*", out findData);
            if (findHandle != new IntPtr(-1))
            {
                try
                {
                    do
                    {
                        // In a do-while, continue jumps to the loop condition, so FindNextFile
                        // still advances past "." and "..".
                        if (findData.cFileName == "." || findData.cFileName == "..") continue;
                        if ((findData.dwFileAttributes & FileAttributes.Directory) != 0 && withSubDirectories)
                            nCnt += GetNumOfFiles(path + findData.cFileName, withSubDirectories);
                        else
                            nCnt++;
                    } while (FindNextFile(findHandle, out findData));
                }
                finally
                {
                    // The finally block closes the handle even when a recursive call throws.
                    FindClose(findHandle);
                }
            }
            return nCnt;
        }
        
        protected CloudWrap(IAccount acc, Form owner)
        {
            _account = acc;
            _owner = owner;
            if (_owner != null)
            {
                // The cast throws InvalidCastException if a non-null owner form does not implement
                // IOnActionReceiver.
                var wnd = (IOnActionReceiver)owner;
                ActionStarted += wnd.OnActionStarted;
                ActionCompleted += wnd.OnActionCompleted;
            }

            m_nTotalFilesForTransfer = 0;
            m_nCurNumTransferFile = 0;
        }

        public static CloudWrap CreateCloudWrap(IAccount acc, Form owner)
        {
            // Every account type other than eAmazonS3 gets the Azure implementation.
            if(acc.AccountType == EAccountType.eAmazonS3)
                return new CloudCopy.AmazonS3.AmazonS3Wrap((AmazonS3Account)acc, owner);
            return new AzureStorageWrap(acc, owner);
        }

        //
        // Display Error Message for user. If thread have no _owner - write message to console
        //
        protected void displayMessageBox(String message, string caption, MessageBoxButtons button, MessageBoxIcon image)
        {
            if (_owner != null)
            {
                MessageBoxInvoker d = new MessageBoxInvoker(delegate(Form owner, String message1, string caption1, MessageBoxButtons button1, MessageBoxIcon image1)
                {
                    MessageBox.Show(null, message1, caption1, button1, image1);
                });
                // BeginInvoke queues the box on the UI thread and returns at once, so the worker
                // never waits for the user to close it.
                _owner.BeginInvoke(d, new Object[] { _owner, message, caption, button, image });
            }
            else
            {
                Console.WriteLine("CloudWrap::Message:" + message);
            }
        }

        protected void ActionStartedRaise()
        {
            ActionStartedInvoker d = delegate
                {
                    // The null check runs on the UI thread when the queued delegate executes, not
                    // when it is queued.
                    if(ActionStarted != null)
                        ActionStarted();
                };
            if (_owner != null)
            {
                _owner.BeginInvoke(d);
            }
            else
            {
                // With no owner the event is not raised at all; only this console line appears.
                Console.WriteLine("CloudWrap::ActionStartedRaise: _owner is null");
            }
        }

        protected void ActionCompletedRaise()
        {
            ActionCompletedInvoker d = delegate
                {
                    if (ActionCompleted != null)
                        ActionCompleted();
                };
            if (_owner != null)
            {
                _owner.BeginInvoke(d);
            }
            else
            {
                // As in ActionStartedRaise, with no owner, completion handlers never run.
                Console.WriteLine("CloudWrap::ActionCompletedRaise: _owner is null");
            }
        }

        /// <summary>
        /// Treats the last segment of relative as a file name and creates each folder before it
        /// under parent. For parent "C:\dl" and relative "a/b/c.txt", it creates C:\dl\a and then
        /// C:\dl\a\b. Empty segments from leading or doubled separators are skipped.
        /// </summary>
        protected void TouchDirectories(string parent, string relative)
        {
            string[] dirs = relative.Split('\\', '/');
            string fullname = parent;
            for (int i = 0; i < dirs.Length - 1; ++i)
            {
                if (String.IsNullOrWhiteSpace(dirs[i]))
                {
                }
                else
                {
                    fullname = System.IO.Path.Combine(fullname, dirs[i]);
                    if (!Directory.Exists(fullname))
                        Directory.CreateDirectory(fullname);
                }
            }
        }

        protected abstract void createObject(string full_path);

        protected abstract void createDirectory(CloudFileInfo cfi);

        protected abstract void deleteObject(string full_path);

        protected abstract void deleteDirectory(string full_path);
        
        protected abstract void renameObject(string full_path, string newName);
        
        protected abstract void renameDirectory(string full_path, string newName);

        /// <summary>
        /// The threaded wrappers pass bTopLevel as true only when an owner form exists.
        /// </summary>
        protected abstract void uploadFile(string file, string bucket, string key, bool bTopLevel = true);

        protected abstract void uploadDirectory(object state, bool bTopLevel = true);

        protected abstract void downloadFile(string file, string bucket, string key, bool bTopLevel = true);

        protected abstract void downloadDirectory(object state, bool bTopLevel = true);

        /// <summary>
        /// A null, empty or whitespace path lists the containers instead of objects.
        /// </summary>
        public List<IFileInfo> GetFileListForPath(string full_path, bool recursive = false)
        {
            if (String.IsNullOrWhiteSpace(full_path))
                return GetContainers();
            string bucketName = CloudFileInfo.GetBucketNameFromPath(full_path);
            // Remove drops as many leading characters as the bucket name has, so the bucket name
            // must be the path's prefix. "bucket/dir/sub" becomes "/dir/sub" and then, after
            // TrimStart, "dir/sub".
            string folder = full_path.Remove(0, bucketName.Length);
            folder = folder.TrimStart('/');
            return ListObjects(bucketName, folder, recursive);
        }

        /// <summary>
        /// The state must be a CloudFileInfo. Failures, including a bad cast, appear as an error
        /// message box.
        /// </summary>
        public void threadedCreateObject(object state)
        {
            try
            {
                ActionStartedRaise();
                CloudFileInfo cfi = (CloudFileInfo)state;
                createObject(cfi.FullPath);
            }
            catch (Exception ex)
            {
                displayMessageBox("Failed file creating!" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The instance is disposed before completion handlers are queued.
                Dispose();
                ActionCompletedRaise();
            }
        }

        /// <summary>
        /// With no catch, an exception leaves the thread method after the finally block has
        /// disposed the instance and raised completion.
        /// </summary>
        public void threadedCreateDirectory(object state)
        {
            try
            {
                ActionStartedRaise();
                // Culture is fixed for this worker thread only, so culture-dependent formatting
                // inside the primitive does not follow the user's locale.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                CloudFileInfo cfi = (CloudFileInfo)state;
                createDirectory(cfi);
            }
            finally
            {
                Dispose();
                ActionCompletedRaise();
            }
        }

        public void threadedDeleteObject(object state)
        {
            try
            {
                ActionStartedRaise();
                CloudFileInfo cfi = (CloudFileInfo)state;
                deleteObject(cfi.FullPath);
            }
            catch (Exception ex)
            {
                displayMessageBox("Failed file deleting!" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Dispose();
                ActionCompletedRaise();
            }
        }

        /// <summary>
        /// With no catch, a failure in the middle of the loop stops it and leaves the remaining
        /// objects and the folder in place.
        /// </summary>
        public void threadedDeleteDirectory(object state)
        {
            try
            {
                ActionStartedRaise();
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                CloudFileInfo cfi = (CloudFileInfo)state;
                // Every object listed recursively under the folder is deleted before the folder
                // itself; a subfolder's marker is its key with the trailing "/".
                foreach (IFileInfo fi in GetFileListForPath(cfi.FullPath, true))
                {
                    deleteObject(fi.IsFolder ? CloudFileInfo.EmulateDirName(fi.FullPath) : fi.FullPath);
                }
                // The folder itself is removed only after all of its listed contents.
                deleteDirectory(cfi.FullPath);
            }
            finally
            {
                Dispose();
                ActionCompletedRaise();
            }
        }

        public void threadedRenameObject(object state)
        {
            try
            {
                ActionStartedRaise();
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                CloudFileInfo cfi = (CloudFileInfo)state;
                // The new name comes from the same CloudFileInfo state as the path.
                renameObject(cfi.FullPath, cfi.newName);
            }
            catch (Exception ex)
            {
                displayMessageBox("Failed renaming!" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Dispose();
                ActionCompletedRaise();
            }
        }

        public void threadedRenameDirectory(object state)
        {
            try
            {
                ActionStartedRaise();
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                CloudFileInfo cfi = (CloudFileInfo)state;
                renameDirectory(cfi.FullPath, cfi.newName);
            }
            catch (Exception ex)
            {
                displayMessageBox("Failed renaming!" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Dispose();
                ActionCompletedRaise();
            }
        }

        /// <summary>
        /// The state must be a FileTransferInfo whose Destinition is a CloudFileInfo.
        /// </summary>
        public void threadedUploadFile(object state)
        {
            try
            {
                ActionStartedRaise();
                FileTransferInfo fti = (FileTransferInfo)state;
                CloudFileInfo destination = (CloudFileInfo)fti.Destinition;
                string bucket = CloudFileInfo.GetBucketNameFromPath(destination.FullPath);
                string sourcePath = fti.Source.FullPath;
                // The object key is the destination path without its bucket, combined with the
                // source file name, so the upload keeps the local file's name inside the
                // destination folder.
                string key = CloudFileInfo.Combine(CloudFileInfo.RemoveBucketNameFromPath(destination.FullPath), System.IO.Path.GetFileName(sourcePath));
                uploadFile(fti.Source.FullPath, bucket, key, _owner != null);
            }
            catch (Exception ex)
            {
                displayMessageBox(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Dispose();
                ActionCompletedRaise();
            }
        }

        /// <summary>
        /// Failures here are written only to the log file, and the user sees no message box.
        /// </summary>
        public void threadedUploadDirectory(object state)
        {
            try
            {
                ActionStartedRaise();
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                uploadDirectory(state, _owner != null);
            }
            catch (Exception ex)
            {
                string message = "CloudCopyModel::threadedUploadDirectory ERROR: " + ex.Message;
                csLogger.LogMessageToFile(message);
            }
            finally
            {
                Dispose();
                ActionCompletedRaise();
            }
        }

        /// <summary>
        /// With no catch, exceptions leave this method after the finally block has run, which is
        /// what lets threadedMigrateFile report them.
        /// </summary>
        public void threadedDownloadFile(object state)
        {
            try
            {
                ActionStartedRaise();
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                FileTransferInfo fti = (FileTransferInfo)state;
                CloudFileInfo source = (CloudFileInfo)fti.Source;
                string bucket = CloudFileInfo.GetBucketNameFromPath(source.FullPath);
                // The local target is the destination folder joined with the cloud object's Name.
                string localFile = System.IO.Path.Combine(fti.Destinition.FullPath, source.Name);
                string key = CloudFileInfo.RemoveBucketNameFromPath(source.FullPath);
                downloadFile(localFile, bucket, key, _owner != null);
            }
            finally
            {
                Dispose();
                ActionCompletedRaise();
            }
        }

        public void threadedDownloadDirectory(object state)
        {
            try
            {
                ActionStartedRaise();
                // Errors are reported to the console and the log file, but not in a message box.
                downloadDirectory(state, _owner != null);
            }
            catch (Exception ex)
            {
                string message = "CloudCopyModel::threadedDownloadDirectory ERROR: " + ex.Message;
                Console.WriteLine(message);
                csLogger.LogMessageToFile(message);
            }
            finally
            {
                Dispose();
                ActionCompletedRaise();
            }
        }

        /// <summary>
        /// The inner call has already disposed the instance and raised ActionCompleted by the time
        /// this catch shows its message box.
        /// </summary>
        public void threadedMigrateFile(object state)
        {
            try
            {
                threadedDownloadFile(state);
            }
            catch (Exception ex)
            {
                displayMessageBox(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Error handling and cleanup happen entirely inside threadedDownloadDirectory.
        /// </summary>
        public void threadedMigrateDirectory(object state)
        {
            threadedDownloadDirectory(state);
        }
    }
}
