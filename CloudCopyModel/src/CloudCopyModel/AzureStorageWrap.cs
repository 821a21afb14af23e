/*
 * Wraps Azure blob storage behind the CloudWrap operations: it lists containers and blobs, creates
 * and deletes containers, deletes and renames blobs, and copies files and folder trees between the
 * local disk and a container. The constructor builds one CloudBlobClient, either for the
 * development storage emulator or from an account name and key, and every other member works
 * through that client. Paths from the base class are split into a container name and a blob path
 * with CloudFileInfo helpers. Uploads cut each file into 65535-byte blocks and commit them as one
 * block list, and downloads stream a blob into a local file. Directory transfers call the file
 * methods with bTopLevel false and share the m_nTotalFilesForTransfer and m_nCurNumTransferFile
 * counters with them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xaml;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using System.IO;

namespace CloudCopyModel
{
    public class AzureStorageWrap : CloudWrap
    {
        /// <summary>
        /// Stays null when the constructor returns early, either because the name or key is empty
        /// or because the connection string fails to parse. getAccountName reads it with no check.
        /// </summary>
        readonly CloudStorageAccount _storageAccount = null;
        /// <summary>
        /// Built once from _storageAccount at the end of the constructor. It stays null on either
        /// early return, so every listing, transfer and delete method depends on construction
        /// having succeeded.
        /// </summary>
        readonly Microsoft.WindowsAzure.Storage.Blob.CloudBlobClient _cloudBlobClient = null;
        /// <summary>
        /// The account's runtime type chooses the target. An AzureDevelopmentStorage account goes
        /// to the local emulator, and any other IAccount is cast to AzureAccount, so an account of
        /// a different type throws InvalidCastException here. Errors are shown in a message box and
        /// are not thrown.
        /// </summary>
        public AzureStorageWrap(IAccount acc, Form owner)
            : base(acc, owner)
        {
            // here we need to create connection for accountManager (devstore or cloud development
            if (acc as AzureDevelopmentStorage != null)//we check devstore
            {
                _storageAccount = CloudStorageAccount.Parse(
               "UseDevelopmentStorage=true");
            }
            else//we will use cloudAccount
            {
                AzureAccount cloudAz = (AzureAccount)acc;
                if (cloudAz.StorageAccountName == string.Empty || cloudAz.StorageAccountKey == string.Empty)
                {
                    System.Windows.Forms.MessageBox.Show("Please, enter correct data!");
                    return;
                }
                // Builds an HTTPS connection string from the account name and key. For example,
                // name "abc" gives "DefaultEndpointsProtocol=https;AccountName=abc;AccountKey="
                // followed by the key.
                string connectionstring = @"DefaultEndpointsProtocol=https;AccountName=" + cloudAz.StorageAccountName + @";AccountKey=" + cloudAz.StorageAccountKey ;
                try
                {
                    _storageAccount = CloudStorageAccount.Parse(connectionstring);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    return;
                }
            }
            // Reached only when _storageAccount was set, either by the emulator branch or by a
            // successful parse.
            _cloudBlobClient=_storageAccount.CreateCloudBlobClient();
        }

        void _cloudBlobClient_ResponseReceived(object sender, RequestEventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("_cloudBlobClient_ResponseReceived: not implemented yet");
        }

        protected override List<IFileInfo> GetContainers()
        {
            IEnumerable<CloudBlobContainer> containers = _cloudBlobClient.ListContainers();
            List<IFileInfo> list = new List<IFileInfo>();
            foreach (CloudBlobContainer container in containers)
            {
                // Each container gets an empty parent path, its name, -1 and true. These are the
                // same -1 and true that AddListedItems passes for directories, so containers are
                // listed like folders.
                list.Add(new AzureFileInfo("", container.Name, -1, "", true));
            }
            return list;
        }
        /// <summary>
        /// recursive switches the service to a flat listing, which returns blobs at every depth
        /// instead of only the first level. The root of a container and a folder inside it are
        /// listed through different references: the container itself, or a CloudBlobDirectory for
        /// the folder prefix.
        /// </summary>
        protected override List<IFileInfo> ListObjects(string bucketName, string folder, bool recursive = false)
        {
            CloudBlobContainer container = _cloudBlobClient.GetContainerReference(bucketName);
            List<IFileInfo> ret = new List<IFileInfo>();      
            bool useFlatBlobListing = false;
            if(recursive)
                useFlatBlobListing = true;
            if (CloudFileInfo.IsBucket(folder))
            {
                IEnumerable<IListBlobItem> blobs = container.ListBlobs(null, useFlatBlobListing);
                return AddListedItems(bucketName,blobs,ref ret,recursive);
            }
            else
            {
                CloudBlobDirectory directory = container.GetDirectoryReference(folder);
                IEnumerable<IListBlobItem> blobs = directory.ListBlobs(useFlatBlobListing);
                AddListedItems(bucketName, blobs, ref ret, recursive);
                return ret;
            }
        }
        /// <summary>
        /// Appends to the caller's list and returns that same list, so both branches of ListObjects
        /// end up with the same result. Directories are added before blobs. Each path is the local
        /// path of the item's URI, and folders get -1 and an empty date, while blobs carry their
        /// length and last-modified time as a string.
        /// </summary>
        private List<IFileInfo> AddListedItems(string bucketName, System.Collections.IEnumerable items, ref List<IFileInfo> res, bool recursive = false)
        {
            Uri tmpUri;
            foreach (CloudBlobDirectory blob in items.OfType<CloudBlobDirectory>())
            {
                tmpUri = new Uri(blob.Uri.ToString());
                res.Add(AzureFileInfo.FromPath(_account, tmpUri.LocalPath.ToString(), -1, "", true));
            }
            foreach(CloudBlob blob in items.OfType<CloudBlob>())
            {   
                tmpUri=new Uri(blob.Uri.ToString());
                res.Add(AzureFileInfo.FromPath(_account,tmpUri.LocalPath.ToString(),blob.Properties.Length,blob.Properties.LastModified.ToString(),false));

            }
            return res;
        }

        protected override void deleteDirectory(string full_path)
        {
            try
            {
                // full_path has the container name first. An empty remainder means the whole
                // container is the target.
                string bucketName = CloudFileInfo.GetBucketNameFromPath(full_path);
                CloudBlobContainer container = _cloudBlobClient.GetContainerReference(bucketName);

                string delPath = CloudFileInfo.RemoveBucketNameFromPath(full_path);
                if (string.IsNullOrEmpty(delPath))
                {
                    container.Delete();
                }
                else
                {
                    // A virtual folder has no blob of its own: the blobs under its prefix are
                    // deleted, never a blob that only bears the folder's name.
                    foreach (CloudBlob blob in container.GetDirectoryReference(delPath).ListBlobs(true).OfType<CloudBlob>())
                        blob.Delete();
                }
            
            }
            catch (Exception ex)
            {
                // Failures are shown to the user (on the console when there is no owner window).
                displayMessageBox(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }
        /// <summary>
        /// Unlike deleteDirectory, this has no catch, so storage errors reach the caller. A path
        /// with only a container name deletes the whole container.
        /// </summary>
        protected override void deleteObject(string full_path)
        {
            string bucketName = CloudFileInfo.GetBucketNameFromPath(full_path);
            CloudBlobContainer container = _cloudBlobClient.GetContainerReference(bucketName);

            string delPath = CloudFileInfo.RemoveBucketNameFromPath(full_path);
            if (string.IsNullOrEmpty(delPath))
            {
                container.Delete();
            }
            else
            {
                // The remainder of the path is used as the blob name, virtual-directory prefix
                // included.
                CloudBlockBlob blob = container.GetBlockBlobReference(delPath);
                blob.Delete();
            }

        }

        /// <summary>
        /// A container is created only when cfi.FullPath is empty, which means cfi sits at the
        /// root. Its name is taken from cfi.newName. CreateIfNotExists makes an existing name a
        /// no-op, not an error.
        /// </summary>
        protected override void createDirectory(CloudFileInfo cfi)
        {
            string parentDir = cfi.FullPath;
            try
            {
                if (string.IsNullOrEmpty(parentDir))
                {
                    string folderName = cfi.newName;
                    CloudBlobContainer container = _cloudBlobClient.GetContainerReference(folderName);
                    container.CreateIfNotExists();
                }
                else
                {
                    displayMessageBox(
                        "In Asure we can create a containers only at root level yet", "", MessageBoxButtons.OK, MessageBoxIcon.None);
                }
            }
            catch (Exception ex)
            {
                displayMessageBox(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        protected override void createObject(string full_path)
        {
            return;
        }

        protected override void renameDirectory(string full_path, string newName)
        {
            // IsNullOrWhiteSpace already covers the null and empty cases, so a name such as "   "
            // is also rejected.
            if (string.IsNullOrEmpty(newName) || string.IsNullOrWhiteSpace(newName))
            {
                MessageBox.Show("It seems new name is empty!",
                    "Rename error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // A container rename is done as create, copy each blob, then delete the old container.
            // A failure partway leaves both containers in place with a partial copy. A virtual
            // folder inside a container is not renamed.
            if (!string.IsNullOrEmpty(full_path) && !full_path.Contains("/"))
            {
                CloudBlobContainer newContainer = _cloudBlobClient.GetContainerReference(newName);
                newContainer.CreateIfNotExists();
                CloudBlobContainer oldContainer = _cloudBlobClient.GetContainerReference(full_path);
                foreach (var item in oldContainer.ListBlobs(null, true))
                {
                    var blob = (CloudBlob)item;
                    // A flat listing yields every blob, and each keeps its name, virtual-directory
                    // prefix included, in the new container.
                    string name = blob.Name;
                    CloudBlob copy = newContainer.GetBlobReference(name);
                    copy.StartCopy(blob.Uri);
                }
                oldContainer.Delete();
            }
            else
            {
                displayMessageBox("Only one level of folders can be yet", "", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }
        }

        /// <summary>
        /// Renames by copying to a new name in the same container and then deleting the old blob.
        /// The new name keeps the old blob's virtual-directory prefix.
        /// </summary>
        protected override void renameObject(string full_path, string newName)
        {
            if (string.IsNullOrEmpty(newName) || string.IsNullOrWhiteSpace(newName))
            {
                MessageBox.Show("It seems new name is empty!",
                    "Rename error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (!string.IsNullOrEmpty(full_path))
            {
                CloudBlob oldBlob = _cloudBlobClient.GetContainerReference(CloudFileInfo.GetBucketNameFromPath(full_path)).GetBlobReference(CloudFileInfo.RemoveBucketNameFromPath(full_path));
                CloudBlobContainer container = oldBlob.Container;
                if (!string.IsNullOrEmpty(newName))
                {
                    // Everything up to and including the last '/' is kept. For "a/b/c.txt" and
                    // newName "d.txt", LastIndexOf gives 3, Remove(4) leaves "a/b/", and the
                    // result is "a/b/d.txt". With no '/', LastIndexOf is -1, Remove(0) gives "",
                    // and the result is just newName.
                    CloudBlob newBlob = container.GetBlobReference(oldBlob.Name.Remove(oldBlob.Name.LastIndexOf('/') + 1) + newName);
                    newBlob.StartCopy(oldBlob.Uri);
                    oldBlob.Delete();
                }


            }
            else
            {
                MessageBox.Show("Only one level of folders can be yet");
                return;
            }
        }
        /// <summary>
        /// Makes a block ID from a block index. The decimal digits are written in reverse into the
        /// last slots of a six-char array, and the leading slots stay '\0'. For i = 12, slot 5 gets
        /// '1' and slot 4 gets '2'. The six chars encode to six UTF-8 bytes, and Base64 of six
        /// bytes is always eight characters, so every ID for a blob has the same length. An index
        /// with more than six digits drives the array index below zero and throws.
        /// </summary>
        private string getNextID(int i)
        {
            char[] id = new char[6];
            string digits = i.ToString();
            for (int j = id.Length - 1; j > id.Length - digits.Length - 1; j--)
            {
                id[j] = digits[id.Length - j - 1];
            }

            byte[] bID = Encoding.UTF8.GetBytes(id);

            string output = Convert.ToBase64String(bID);

            return output;
        }

        protected override void uploadFile(string file, string bucket, string key, bool bTopLevel = true)
        {
            CloudBlobContainer container = _cloudBlobClient.GetContainerReference(bucket);

            // Each upload goes through PutBlock calls followed by one PutBlockList. The blob's
            // content changes only at that commit.
            CloudBlockBlob blob = container.GetBlockBlobReference(key);

             FileStream stream = null;

            try
            {
                stream = File.Open(file, System.IO.FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                long totalLength = stream.Length;
                int bytesRead = 0;
                int totalRead = 0;
                // Each block holds at most 65535 bytes. When every read fills the buffer, a
                // 150000-byte file becomes three blocks of 65535, 65535 and 18930 bytes, with IDs
                // from indices 0, 1 and 2.
                byte[] buffer = new byte[65535];
                List<string> blockIDs = new List<string>();
                bytesRead = stream.Read(buffer, 0, 65535);
                while (bytesRead > 0)
                {
                    using (MemoryStream ms = new MemoryStream(buffer, 0, bytesRead))
                    {

                        // The index is the count of IDs already added, so IDs follow block order.
                        // The same list order is what PutBlockList commits.
                        string ID = getNextID(blockIDs.Count);
                        blockIDs.Add(ID);
                        blob.PutBlock(ID, ms, null); 
                    }

                    totalRead += bytesRead;
                    Console.WriteLine("Total Uploaded: {0}  Total Remaining {1}", totalRead, stream.Length - totalRead);
                    // bTopLevel is true for a standalone upload and false when uploadDirectory
                    // calls this per file. Only the standalone case shows a completion box.
                    if(bTopLevel)
                        updateFileProgressBar(totalLength, totalRead);
                    else
                        updateDirProgressBar(m_nTotalFilesForTransfer,
                            ++m_nCurNumTransferFile,totalLength,totalRead,"");
                    bytesRead = stream.Read(buffer, 0, 65535);
                }

                // Commits the blocks in the order of blockIDs. For an empty file the loop never
                // runs and an empty list is committed.
                blob.PutBlockList(blockIDs);
                if(bTopLevel)
                    displayMessageBox("Completed file upload!",
                        "Success",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                // A nested call's failure stops uploadDirectory, so it is not reported as completed.
                if (!bTopLevel)
                    throw;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// Uploads every file under the source folder, keeping its relative path under a folder
        /// named after the source inside the destination. The completion box is shown whatever
        /// bTopLevel is, and the counters are reset to zero at the end.
        /// </summary>
        protected override void uploadDirectory(object state, bool bTopLevel = true)
        {
            FileTransferInfo currentFileTransfer = (FileTransferInfo)state;
            CloudFileInfo rootCloudFileInfo = 
                (CloudFileInfo)currentFileTransfer.Destinition;
            string bucket = CloudFileInfo.GetBucketNameFromPath(rootCloudFileInfo.FullPath);
            string source = currentFileTransfer.Source.FullPath;
            // The count covers every file in all subdirectories of the source, which matches the
            // set that EnumerateFiles walks below.
            m_nTotalFilesForTransfer = CloudWrap.GetNumOfFiles(source, true);
            m_nCurNumTransferFile = 0;

            foreach (string file in Directory.EnumerateFiles(source, "*", SearchOption.AllDirectories))
            {
                if (Directory.Exists(file)) continue;
                // Cuts the source prefix off the file path and switches to '/' separators. Source
                // "C:\data\photos" and file "C:\data\photos\2020\a.jpg" give "2020/a.jpg", and
                // sourceDirName is "photos".
                string tempkey = file.Remove(0, source.Length).TrimStart(new[] { '\\' }).Replace('\\', '/');
                string sourceDirName = Path.GetFileName(source.TrimEnd(new char[] {'\\'}));
                // The blob key is the destination path without its container, joined through
                // CloudFileInfo.Combine with the source folder name and the relative key.
                string combinedKey = CloudFileInfo.Combine(CloudFileInfo.RemoveBucketNameFromPath(rootCloudFileInfo.FullPath),
                    CloudFileInfo.Combine(sourceDirName,tempkey));
                uploadFile(file, bucket, combinedKey,false);

            }

            displayMessageBox("Completed directory upload!",
                      "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            m_nTotalFilesForTransfer = 0;
            m_nCurNumTransferFile = 0;
        }

        /// <summary>
        /// FileMode.Create replaces any existing local file. Errors are shown and not rethrown, so
        /// a directory download goes on to the next item after a failed file.
        /// </summary>
        protected override void downloadFile(string file, string bucket, string key, bool bTopLevel = true)
        {
            CloudBlobContainer container = _cloudBlobClient.GetContainerReference(bucket);
     
            CloudBlockBlob blob = container.GetBlockBlobReference(key);

            FileStream stream = null;
            Stream blobStream = null;

            try
            {
                stream = new FileStream(file, System.IO.FileMode.Create);
                blobStream = blob.OpenRead();
                long totalLength = blobStream.Length;
                int bytesRead = 0;
                int totalRead = 0;
                int size = 65535;
                byte[] buffer = new byte[size];

                // The blob is copied in 65535-byte chunks until Read returns 0. Progress is
                // reported after the next chunk has already been read.
                bytesRead = blobStream.Read(buffer, 0, size);
                while (bytesRead > 0)
                {
                    using (MemoryStream ms = new MemoryStream(buffer, 0, bytesRead))
                    {

                        ms.WriteTo(stream);
                    }

                    totalRead += bytesRead;

                    bytesRead = blobStream.Read(buffer, 0, size);
                    if(bTopLevel)
                        updateFileProgressBar(totalLength, totalRead);
                    else
                        updateDirProgressBar(m_nTotalFilesForTransfer,
                            ++m_nCurNumTransferFile, totalLength, totalRead, "");
                }
                if(bTopLevel)
                    displayMessageBox("Completed file download!",
                      "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                if (stream != null) stream.Close();
                if (blobStream != null) blobStream.Close();

            }
        }

        /// <summary>
        /// Mirrors a cloud folder under the local destination. A source ending in "docs" becomes
        /// &lt;dest&gt;\docs. Subfolders are handled by a recursive call with bTopLevel false, and
        /// only the outermost call shows the completion box.
        /// </summary>
        protected override void downloadDirectory(object state, bool bTopLevel = true)
        {
            FileTransferInfo currentFileTransfer = (FileTransferInfo)state;
            CloudFileInfo rootCloudFileInfo =
                (CloudFileInfo)currentFileTransfer.Source;
            string bucket = CloudFileInfo.GetBucketNameFromPath(rootCloudFileInfo.FullPath);
            string source = currentFileTransfer.Source.FullPath;
            List<IFileInfo> listfileinfoWithItems;
            // The file totals are set only by the outermost call. Nested calls made with bTopLevel
            // false keep adding to the same counters.
            if (bTopLevel)
            {
                listfileinfoWithItems = GetFileListForPath(rootCloudFileInfo.FullPath,true);
                m_nTotalFilesForTransfer = listfileinfoWithItems.Count;
                m_nCurNumTransferFile = 0;
            }
            foreach (IFileInfo fileinfo in GetFileListForPath(rootCloudFileInfo.FullPath,true))
            {
                // Turns the item's path relative to the source into a local relative path. Source
                // "bucket/docs/" and item "bucket/docs/a/b.txt" give "a\b.txt". Trimming the
                // trailing '/' first lets Path.GetFileName return "docs".
                string trimmed=fileinfo.FullPath.Remove(0, source.Length).TrimStart(new[] { '/' }).Replace('/', '\\');
                string trimmedSource = source.TrimEnd(new char[]{'/'});
                string sourceDirName = Path.GetFileName(trimmedSource);
                // Called with the destination root and the relative path before anything is
                // created or written for this item.
                TouchDirectories(currentFileTransfer.Destinition.FullPath,
                    Path.Combine(sourceDirName,trimmed));
                string localPath = Path.Combine(currentFileTransfer.Destinition.FullPath, Path.Combine(sourceDirName,trimmed));
                if (fileinfo.IsFolder)
                {
                    if (!Directory.Exists(localPath))
                        Directory.CreateDirectory(localPath);
                    // The cloud subfolder goes into this folder's local copy, <dest>\<sourceDirName>.
                    CloudFileInfo subFolder = new AzureFileInfo(rootCloudFileInfo.FullPath, fileinfo.Name, -1, "", true);
                    // The recursive call gets <dest>\<sourceDirName> as its destination, so it
                    // adds the subfolder's own name below that.
                    LocalFileInfo lfi = new LocalFileInfo(Path.Combine(currentFileTransfer.Destinition.FullPath, sourceDirName), true);
                    this.downloadDirectory(new FileTransferInfo(subFolder, lfi), false);
                    
                }
                else
                    downloadFile(localPath, bucket, CloudFileInfo.RemoveBucketNameFromPath(fileinfo.FullPath), false);
            }
            if(bTopLevel)
                displayMessageBox("Completed directory download!",
                    "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public override void Dispose()
        {
        }

        /// <summary>
        /// Reads the name from the credentials parsed in the constructor.
        /// </summary>
        public string getAccountName()
        {
            return _storageAccount.Credentials.AccountName;
        }

        /// <summary>
        /// Counting runs the container listing inside the try, so a bad key or an unreachable
        /// endpoint ends in the error box. If the client was never built, nothing is shown.
        /// </summary>
        public void TestAzureConnection()
        {
            try
            {
                if (_cloudBlobClient != null)
                {
                    IEnumerable<CloudBlobContainer> containers = _cloudBlobClient.ListContainers();
                    if (_cloudBlobClient != null)
                    {
                        int countContaners = containers.Count<CloudBlobContainer>();
                        MessageBox.Show("Test succeded. You have " + countContaners + " container(s).");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void updateFileProgressBar(long Total, long Transferred)
        {
        }
        private void updateDirProgressBar(long TotalNumOfFiles, long NumOfFilesUploaded,
            long TotalForCurFile,long TransferredForCurFile, string CurFile)
        {
        }


    }
}
