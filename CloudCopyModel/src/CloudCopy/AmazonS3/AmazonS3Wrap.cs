/*
 * Adapts the shared cloud-copy base class to Amazon S3 through one TransferUtility and its S3
 * client, built from the account's key pair. Paths are handled as "bucket/key" strings that the
 * CloudFileInfo helpers split into bucket name and key, and folders inside a bucket are emulated
 * by zero-byte keys ending in "/" that putFolder writes and deleteDirectory removes. Listing
 * drives the compound operations: renameDirectory lists recursively, recreates folder markers,
 * copies every file and then deletes the originals, while downloadDirectory lists one level and
 * calls itself for each subfolder. Many operations catch S3 failures and show them in message
 * boxes instead of throwing; ListObjects instead writes to the console and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Amazon;
using Amazon.Runtime;
using Amazon.S3;
using Amazon.S3.Model;
using Amazon.S3.Transfer;
using Amazon.S3.Util;

namespace CloudCopy.AmazonS3
{
    /// <summary>
    /// Every S3 request in this class goes through m_transUtil or its S3Client, so all operations
    /// share one client and one set of credentials for the life of the wrapper.
    /// </summary>
    public class AmazonS3Wrap : CloudCopyModel.CloudWrap
    {
        private string _AWSAccessKey;
        private string _AWSSecretKey;
        /// <summary>
        /// Created once in the constructor and used by every listing, delete, copy, upload and
        /// download below.
        /// </summary>
        private TransferUtility m_transUtil;

        /// <summary>
        /// The base class receives the account and owner form, and the transfer utility is built
        /// from the account's access and secret keys alone.
        /// </summary>
        public AmazonS3Wrap(CloudCopyModel.AmazonS3Account acc, Form owner) : base(acc, owner) 
        {
            _AWSAccessKey = acc.AccessKey;
            _AWSSecretKey = acc.SecretKey;
            m_transUtil = new TransferUtility(_AWSAccessKey, _AWSSecretKey);
        }

        /// <summary>
        /// At the top of the tree the containers are the buckets, so the root listing is the bucket
        /// list.
        /// </summary>
        protected override List<CloudCopyModel.IFileInfo> GetContainers()
        {
            return GetBuckets();
        }
        // Gets a list of all Amazon S3 Buckets owned by the caller
        private List<CloudCopyModel.IFileInfo> GetBuckets()
        {
            // One call returns every bucket owned by the account behind the credentials; it throws
            // on bad credentials, which TestAmazonS3Connection relies on.
            ListBucketsResponse response = m_transUtil.S3Client.ListBuckets();
            List<CloudCopyModel.IFileInfo> results = new List<CloudCopyModel.IFileInfo>();
            foreach (S3Bucket bucket in response.Buckets)
            {
                // Each bucket becomes a folder entry with an empty parent path, size -1 and an
                // empty date; -1 is the size used throughout this class for entries that have no
                // byte count.
                results.Add(new CloudCopyModel.AS3FileInfo("", bucket.BucketName, -1, "",true));
            }
                

            return results;
        }

        /// <summary>
        /// Runs a bucket listing as a probe and shows the outcome in a single message box,
        /// returning true only when the listing succeeded. Credential error codes get a sign-up
        /// hint, other S3 errors get their status code, error code, request ID and response body,
        /// and any other exception gets its message.
        /// </summary>
        public bool TestAmazonS3Connection()
        {
            StringBuilder sb = new StringBuilder(1024);
            bool bRes = false;
            using (StringWriter sw = new StringWriter(sb))
            {
                try
                {
                    // If GetBuckets throws, this line is never written and bRes stays false, so
                    // the return value matches the message shown.
                    sw.WriteLine("Test succeded. You have " + GetBuckets().Count + " Amazon S3 bucket(s).");
                    bRes = true;
                }
                catch (AmazonS3Exception amazonS3Exception)
                {
                    if (amazonS3Exception.ErrorCode != null &&
                        (amazonS3Exception.ErrorCode.Equals("InvalidAccessKeyId") ||
                        amazonS3Exception.ErrorCode.Equals("InvalidSecurity")))
                    {
                       sw.WriteLine("Please check the provided AWS Credentials.");
                       sw.WriteLine("If you haven't signed up for Amazon S3, please visit http://aws.amazon.com/s3");
                    }
                    else
                    {
                        sw.WriteLine("Caught Exception: " + amazonS3Exception.Message);
                        sw.WriteLine("Response Status Code: " + amazonS3Exception.StatusCode);
                        sw.WriteLine("Error Code: " + amazonS3Exception.ErrorCode);
                        sw.WriteLine("Request ID: " + amazonS3Exception.RequestId);
                        sw.WriteLine("XML: " + amazonS3Exception.ResponseBody);
                    }
                }
                catch (Exception ex)
                {
                    sw.WriteLine(ex.Message);
                }
            }
            // Show messages
            MessageBox.Show(sb.ToString());
            // The message box above appears on success and on failure alike, after the writer has
            // been disposed.
            return bRes;
        }
        // Gets a list of all Amazon S3 Objects within the given bucket
        protected override List<CloudCopyModel.IFileInfo> ListObjects(string bucketName, string folder, bool recursive = false)
        {
            // Without recursion, Delimiter "/" makes S3 fold every key below the next "/" into
            // CommonPrefixes, so only one level comes back; with recursion every key under the
            // prefix is returned. A folder "docs" becomes the prefix "docs/", so "docs2/x" is not
            // matched, and an empty or blank folder lists from the bucket root.
            List<CloudCopyModel.IFileInfo> results = new List<CloudCopyModel.IFileInfo>();
            
            try
            {
                ListObjectsRequest request = new ListObjectsRequest();
                request.BucketName = bucketName;
                if (!recursive)
                    request.Delimiter = "/";
                if (!String.IsNullOrWhiteSpace(folder))
                    request.Prefix = folder + "/";

                ListObjectsResponse response = m_transUtil.S3Client.ListObjects(request);
                {
                    string fullPath;
                    // Common prefixes are the subfolders of this level: with prefix "docs/",
                    // "docs/sub/" becomes "sub/", keeping its trailing "/", and is added as a
                    // folder whose parent is the bucket and folder joined by Combine.
                    foreach (string prefix in response.CommonPrefixes)
                    {
                        fullPath = prefix;
                        if (request.Prefix != null)
                            fullPath = fullPath.Remove(0, request.Prefix.Length);
                        results.Add(new CloudCopyModel.AS3FileInfo(CloudCopyModel.CloudFileInfo.Combine(bucketName,folder), fullPath, -1, "", true));                       
                    }
                    bool isFolder;
                    foreach (S3Object entry in response.S3Objects)
                    {
                        // The folder's own marker has a key equal to the prefix, for example
                        // "docs/", and is skipped so a folder does not list itself.
                        if (request.Prefix == entry.Key)
                        {
                            continue;
                        }
                        // Only a key that ends in "/" and is also empty counts as a folder; an
                        // object with content whose key ends in "/" stays a file.
                        isFolder = entry.Key.EndsWith("/") && entry.Size == 0; // some places have folders that are like files, but are 0 bytes
                        fullPath = entry.Key;
                        if (request.Prefix != null)
                            fullPath = fullPath.Remove(0, request.Prefix.Length);
                        // A recursive result can lie several levels below the folder, so it is
                        // built from its full path through FromPath with the account; a one-level
                        // result keeps the folder as its parent and the rest of the key as its
                        // name.
                        if (recursive)
                            results.Add(CloudCopyModel.CloudFileInfo.FromPath(_account, CloudCopyModel.CloudFileInfo.Combine(CloudCopyModel.CloudFileInfo.Combine(bucketName, folder), fullPath), entry.Size, entry.LastModified.ToString(), isFolder));
                        else
                            results.Add(new CloudCopyModel.AS3FileInfo(CloudCopyModel.CloudFileInfo.Combine(bucketName, folder), fullPath, entry.Size, entry.LastModified.ToString(), isFolder));                       
                    }
                       

                }
            }
            catch (AmazonS3Exception amazonS3Exception)
            {
                // Failures go to the console and are thrown on, so callers never take a failed
                // listing for an empty folder.
                if (amazonS3Exception.ErrorCode != null &&
                    (amazonS3Exception.ErrorCode.Equals("InvalidAccessKeyId") ||
                    amazonS3Exception.ErrorCode.Equals("InvalidSecurity")))
                {
                    Console.WriteLine("Please check the provided AWS Credentials.");
                    Console.WriteLine("If you haven't signed up for Amazon S3, please visit http://aws.amazon.com/s3");
                }
                else
                {
                    Console.WriteLine("An error occurred with the message '{0}' when listing objects", amazonS3Exception.Message);
                }
                throw;
            }
            return results;
        }

        /// <summary>
        /// A path with a key part deletes that folder's marker only; a bare bucket name deletes the
        /// bucket, which S3 refuses while the bucket still holds objects, and that refusal lands in
        /// the message box below.
        /// </summary>
        protected override void deleteDirectory(string full_path)
        {
            try
            {
                // A folder inside a bucket is its marker, the key with a trailing "/"; only a
                // path that names the bucket alone deletes the bucket.
                if (CloudCopyModel.CloudFileInfo.RemoveBucketNameFromPath(full_path) != "")
                {
                    deleteObject(CloudCopyModel.CloudFileInfo.EmulateDirName(full_path));
                    // Returning here keeps a folder delete from falling through to DeleteBucket.
                    return;
                }
                string bucketName = full_path;

                DeleteBucketRequest r = new DeleteBucketRequest()
                                     { BucketName = bucketName };

                m_transUtil.S3Client.DeleteBucket(r);
            }
            catch (AmazonS3Exception amazonS3Exception)
            {
                string strMessage;
                // Errors are shown to the user and never rethrown, so a caller such as
                // renameDirectory carries on after a failed delete.
                if (amazonS3Exception.ErrorCode != null &&
                    (amazonS3Exception.ErrorCode.Equals("InvalidAccessKeyId") ||
                    amazonS3Exception.ErrorCode.Equals("InvalidSecurity")))
                {
                    strMessage = "Please check the provided AWS Credentials.\nIf you haven't signed up for Amazon S3, please visit http://aws.amazon.com/s3";
                }
                else
                {
                    strMessage = String.Format("An error occurred with the message '{0}' when deleting an object", amazonS3Exception.Message);
                }
                MessageBox.Show(strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Splits the path into bucket and key, for example "bkt/docs/a.txt" into "bkt" and
        /// "docs/a.txt". S3 reports success when deleting a key that does not exist, so deleting a
        /// folder marker that was never written does not fail.
        /// </summary>
        protected override void deleteObject(string full_path)
        {
            try
            {
                string bucketName = CloudCopyModel.CloudFileInfo.GetBucketNameFromPath(full_path);
                string key = CloudCopyModel.CloudFileInfo.RemoveBucketNameFromPath(full_path);

                DeleteObjectRequest r = new DeleteObjectRequest()
                                        { BucketName = bucketName,
                                        Key = key }
                                        ;
                m_transUtil.S3Client.DeleteObject(r);
            }
            catch (AmazonS3Exception amazonS3Exception)
            {
                string strMessage;
                if (amazonS3Exception.ErrorCode != null &&
                    (amazonS3Exception.ErrorCode.Equals("InvalidAccessKeyId") ||
                    amazonS3Exception.ErrorCode.Equals("InvalidSecurity")))
                {
                    strMessage = "Please check the provided AWS Credentials.\nIf you haven't signed up for Amazon S3, please visit http://aws.amazon.com/s3";
                }
                else
                {
                    strMessage = String.Format("An error occurred with the message '{0}' when deleting an object", amazonS3Exception.Message);
                }
                // Failures are shown rather than thrown, so renameObject and renameDirectory go on
                // past a delete that failed.
                MessageBox.Show(strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        protected override void createObject(string full_path)
        {
        }

        /// <summary>
        /// Only S3 exceptions are caught here; any other exception from putFolder reaches the
        /// caller.
        /// </summary>
        protected override void createDirectory(CloudCopyModel.CloudFileInfo cfi)
        {
            string full_path = cfi.FullPath;
            try
            {
                // The new folder is the current path and the new name joined with one "/": a bucket at the root.
                string newPath = CloudCopyModel.CloudFileInfo.Combine(full_path, cfi.newName);
                putFolder(newPath);
            }
            catch (AmazonS3Exception amazonS3Exception)
            {
                string strMessage;
                if (amazonS3Exception.ErrorCode != null &&
                    (amazonS3Exception.ErrorCode.Equals("InvalidAccessKeyId") ||
                    amazonS3Exception.ErrorCode.Equals("InvalidSecurity")))
                {
                    strMessage = "Please check the provided AWS Credentials.\nIf you haven't signed up for Amazon S3, please visit http://aws.amazon.com/s3";
                }
                else
                {
                    // The S3 error code is shown alongside the message so a refused bucket name
                    // can be told apart from other failures.
                    strMessage = String.Format("An Error: '{0}',\noccurred when creating a bucket with the message:\n '{1}'", amazonS3Exception.ErrorCode, amazonS3Exception.Message);
                }
                MessageBox.Show(strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void WritingAnObject(String bucketName, String keyName)
        {
            try
            {
                // Add an object
                PutObjectRequest r1 = new PutObjectRequest();
                r1.ContentBody = "this is a test";
                        r1.BucketName = bucketName;
                        r1.Key = keyName;
                PutObjectResponse response1 = m_transUtil.S3Client.PutObject(r1);


                // Add an object with a title 
                PutObjectRequest r2 = new PutObjectRequest();
                r2.Metadata.Add("title", "the title");
                        r2.ContentBody = "this object has a title";
                        r2.BucketName = bucketName;
                        r2.Key = keyName;
                PutObjectResponse response2 = m_transUtil.S3Client.PutObject(r2);
                {

                    //List metadata
                    HeadersCollection headers = m_transUtil.S3Client.GetObjectMetadata(bucketName, keyName).Headers;
                    foreach (String key in headers.Keys)
                    {
                        System.Console.WriteLine
                             ("Response Header: {0}, Value: {1}", key, headers[key]);
                    }
                }
            }
            catch (AmazonS3Exception amazonS3Exception)
            {
                if (amazonS3Exception.ErrorCode != null &&
                    (amazonS3Exception.ErrorCode.Equals("InvalidAccessKeyId") ||
                    amazonS3Exception.ErrorCode.Equals("InvalidSecurity")))
                {
                    System.Console.WriteLine("Please check the provided AWS Credentials.");
                    System.Console.WriteLine("If you haven't signed up for Amazon S3, please visit http://aws.amazon.com/s3");
                }
                else
                {
                    System.Console.WriteLine("An error occurred with the message '{0}' when writing an object", amazonS3Exception.Message);
                }
            }
        }

        // A path that names only a bucket makes the bucket; a deeper path makes the folder's
        // marker, a zero-byte key ending in "/".
        private void putFolder(string path)
        {
            // For example "bkt" gives an empty key and so a new bucket, while "bkt/new" gives the
            // key "new", whose marker lands in bucket "bkt". Exceptions are not caught here:
            // createDirectory catches S3 ones, and renameDirectory lets them through.
            string key = CloudCopyModel.CloudFileInfo.RemoveBucketNameFromPath(path);
            // The whole path serves as the bucket name, which holds only because the key part is
            // empty.
            if (key == "")
                m_transUtil.S3Client.PutBucket(new PutBucketRequest { BucketName = path });
            else
                m_transUtil.S3Client.PutObject(new PutObjectRequest { BucketName = CloudCopyModel.CloudFileInfo.GetBucketNameFromPath(path), Key = CloudCopyModel.CloudFileInfo.EmulateDirName(key), ContentBody = "" });
        }

        private void threadedDirectoryEmulate(CloudCopyModel.FileTransferInfo ti, string relative_path)
        {

            try
            {
                CloudCopyModel.AS3FileInfo dest_entry = (CloudCopyModel.AS3FileInfo)ti.Destinition;
                string dest_bucket_name = CloudCopyModel.CloudFileInfo.GetBucketNameFromPath(dest_entry.FullPath);
                string full_fix = CloudCopyModel.CloudFileInfo.EmulateDirName(CloudCopyModel.CloudFileInfo.Combine(CloudCopyModel.CloudFileInfo.RemoveBucketNameFromPath(dest_entry.FullPath), relative_path));

                PutObjectRequest r1 = new PutObjectRequest();
                r1.ContentBody = "this is a folder emulation";
                        r1.BucketName = dest_bucket_name;
                        r1.Key = full_fix;
            }
            catch (AmazonS3Exception amazonS3Exception)
            {
                if (amazonS3Exception.ErrorCode != null &&
                    (amazonS3Exception.ErrorCode.Equals("InvalidAccessKeyId") ||
                    amazonS3Exception.ErrorCode.Equals("InvalidSecurity")))
                {
                    displayMessageBox(amazonS3Exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Renames a folder by building its new path, writing the new folder marker or bucket,
        /// recreating every subfolder marker under it, copying every file across, then deleting
        /// each listed item and finally the old folder. Nothing here catches exceptions, so an S3
        /// failure in putFolder, ListObjects or CopyObject stops the rename part way and reaches
        /// the caller.
        /// </summary>
        protected override void renameDirectory(string full_path, string newName)
        {
            // Blank names are rejected before any S3 call is made.
            if (String.IsNullOrEmpty(newName) || String.IsNullOrWhiteSpace(newName))
            {
                MessageBox.Show("It seems new name is empty!","Rename error",MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!String.IsNullOrEmpty(full_path))
            {
                // The last path segment is the name being replaced, for example "docs" in
                // "bkt/docs".
                string oldName = Path.GetFileName(full_path);
                int ind = full_path.LastIndexOf(oldName);
                // Continuing the example with newName "papers": ind is 4, "docs" is removed and
                // "papers" inserted, giving "bkt/papers".
                string newPath = full_path.Remove(ind, oldName.Length).Insert(ind, newName);
                // When full_path is a bare bucket name, newPath is also bare, so this creates a
                // new bucket rather than a folder marker.
                putFolder(newPath);

                string bucketName = CloudCopyModel.CloudFileInfo.GetBucketNameFromPath(full_path);
                // The bucket name and its separator are stripped to get the folder. For example,
                // "bkt/docs" with bucket "bkt" gives "docs", and the bucket "bkt" itself gives "".
                List<CloudCopyModel.IFileInfo> res = ListObjects(bucketName, CloudCopyModel.CloudFileInfo.RemoveBucketNameFromPath(full_path), true);

                foreach (CloudCopyModel.IFileInfo fi in res)
                {
                    string s = fi.FullPath;
                    // The folder itself and the new path are skipped so that neither is copied
                    // onto itself.
                    if (s == full_path || s == newPath)
                        continue;
                    if (fi.IsFolder)
                    {
                        // Each listed path begins with full_path, so the old name sits where it
                        // does there, not at its last occurrence (a file "docs.txt" in "docs").
                        ind = full_path.LastIndexOf(oldName);
                        if (ind > -1)
                            s = s.Remove(ind, oldName.Length).Insert(ind, newName);
                        // putFolder receives the full rewritten path and splits off the bucket
                        // itself, writing for example the marker for "bkt/papers/sub".
                        putFolder(s);
                    }
                }
                // The old folder is listed again, and this listing both supplies the files to copy
                // and drives the deletions below.
                res = ListObjects(bucketName, CloudCopyModel.CloudFileInfo.RemoveBucketNameFromPath(full_path), true);
                foreach (CloudCopyModel.IFileInfo fi in res)
                {
                    string s = fi.FullPath;
                    if (!fi.IsFolder)
                    {
                        //Rename file
                        //Copy to the new object
                        CopyObjectRequest cpReq = new CopyObjectRequest();
                            // CopyObject copies on the server side, so file contents are not
                            // downloaded; only the old name segment changes between source and
                            // destination.
                            cpReq.SourceBucket = CloudCopyModel.CloudFileInfo.GetBucketNameFromPath(s);
                            cpReq.SourceKey = CloudCopyModel.CloudFileInfo.RemoveBucketNameFromPath(s);

                            ind = full_path.LastIndexOf(oldName);
                            if (ind > -1)
                                s = s.Remove(ind, oldName.Length).Insert(ind, newName);
                        
                            cpReq.DestinationBucket = CloudCopyModel.CloudFileInfo.GetBucketNameFromPath(s);
                            cpReq.DestinationKey = CloudCopyModel.CloudFileInfo.RemoveBucketNameFromPath(s);

                            //Create object with new name
                            m_transUtil.S3Client.CopyObject(cpReq);
                    }
                }
                // The old folder is removed only after the copies, so a copy that throws leaves
                // the original in place. A folder's marker is the key with its trailing "/".
                foreach (CloudCopyModel.IFileInfo iti in res)
                    deleteObject(iti.IsFolder ? CloudCopyModel.CloudFileInfo.EmulateDirName(iti.FullPath) : iti.FullPath);
                // This last step removes the old folder's marker, or for a bare bucket name the
                // bucket that the loop above has emptied.
                deleteDirectory(full_path);
            }
            else
            {
                // An empty source path gets only this short notice, and nothing is changed.
                MessageBox.Show("Error 21");
            }
        }
        /// <summary>
        /// Renames a file by server-side copy followed by deleting the original. Only S3 exceptions
        /// are caught; a failed copy skips the delete, so the old object stays.
        /// </summary>
        protected override void renameObject(string full_path, string newName)
        {
            if (String.IsNullOrEmpty(newName) || String.IsNullOrWhiteSpace(newName))
            {
                MessageBox.Show("It seems new name is empty!", "Rename error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                string oldName = Path.GetFileName(full_path);
                //Copy to the new object
                CopyObjectRequest cpReq = new CopyObjectRequest();
                cpReq.SourceBucket = CloudCopyModel.CloudFileInfo.GetBucketNameFromPath(full_path);
                cpReq.SourceKey = CloudCopyModel.CloudFileInfo.RemoveBucketNameFromPath(full_path);

                // The old file name is cut from the end and the new one appended: "bkt/docs/a.txt"
                // renamed to "b.txt" gives "bkt/docs/b.txt", in the same bucket.
                string newPath = full_path.Remove(full_path.Length - oldName.Length) + newName;
                cpReq.DestinationBucket = CloudCopyModel.CloudFileInfo.GetBucketNameFromPath(newPath);
                cpReq.DestinationKey = CloudCopyModel.CloudFileInfo.RemoveBucketNameFromPath(newPath);

                //Create object with new name
                m_transUtil.S3Client.CopyObject(cpReq);
                //Remove old object with old name
                deleteObject(full_path);
                
            }
            catch (AmazonS3Exception amazonS3Exception)
            {
                if (amazonS3Exception.ErrorCode != null)
                {
                    displayMessageBox(amazonS3Exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            
        }

        public override void Dispose()
        {
        }

        protected override void uploadFile(string file, string bucket, string key, bool bTopLevel = true)
        {
            try
            {                  
                // A missing bucket is put first so the upload has an existing target. An existing
                // one is left alone: putting it again fails outside us-east-1 and, for another
                // account's bucket, everywhere.
                if (!AmazonS3Util.DoesS3BucketExistV2(m_transUtil.S3Client, bucket))
                    putFolder(bucket);

                TransferUtilityUploadRequest ur = new TransferUtilityUploadRequest()
                                                    { BucketName = bucket,
                                                    FilePath = file,
                                                    Key = key };
                // Only a top-level upload reports progress; nested calls leave the handler off.
                if (bTopLevel)
                    ur.UploadProgressEvent += uploadFileProgressCallback;

                // Upload returns once the transfer has finished, so the success message is shown
                // only after the object is stored.
                m_transUtil.Upload(ur);
                displayMessageBox("Completed file upload!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception e)
            {
                // Every exception, including a failed bucket check or creation, is shown and not
                // rethrown.
                displayMessageBox(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
            }
        }
        /// <summary>
        /// state must be a FileTransferInfo whose destination is a CloudFileInfo; any other type
        /// throws InvalidCastException, which the catch below shows. For example destination
        /// "bkt/backup" and source folder "photos" give bucket "bkt" and key prefix
        /// "backup/photos".
        /// </summary>
        protected override void uploadDirectory(object state, bool bTopLevel = true)
        {
            try
            {
                CloudCopyModel.FileTransferInfo ti = (CloudCopyModel.FileTransferInfo)state;
                CloudCopyModel.CloudFileInfo dest_entry = (CloudCopyModel.CloudFileInfo)ti.Destinition;

                string strSourceDirectory = ti.Source.FullPath;
                // The source folder name is appended to the destination; its first segment is the
                // bucket name and the rest the key prefix.
                string strKeyPrefix = CloudCopyModel.CloudFileInfo.Combine(dest_entry.FullPath, ti.Source.Name);

                string dest_bucket_name = CloudCopyModel.CloudFileInfo.GetBucketNameFromPath(strKeyPrefix);

                if (!AmazonS3Util.DoesS3BucketExistV2(m_transUtil.S3Client, dest_bucket_name))
                    putFolder(dest_bucket_name);

                // AllDirectories with "*.*" uploads every file in the local tree, each keyed by
                // its path relative to the source folder under KeyPrefix.
                TransferUtilityUploadDirectoryRequest ur = new TransferUtilityUploadDirectoryRequest()
                    { BucketName = dest_bucket_name, KeyPrefix = CloudCopyModel.CloudFileInfo.RemoveBucketNameFromPath(strKeyPrefix),
                    Directory = strSourceDirectory,
                    SearchOption = SearchOption.AllDirectories,
                    SearchPattern = "*.*" };
                if (bTopLevel)
                    ur.UploadDirectoryProgressEvent += uploadDirectoryProgressCallback;

                m_transUtil.UploadDirectory(ur);
                displayMessageBox("Completed directory upload!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception e)
            {
                displayMessageBox(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
            }
        }

        protected override void downloadFile(string file, string bucket, string key, bool bTopLevel = true)
        {
            try
            {                  
                // Nested downloads from downloadDirectory use the directory handler and bump the
                // base class's transfer counter, so each file inside a directory transfer is
                // counted once.
                EventHandler<WriteObjectProgressArgs> handler = downloadDirProgressCallback;
                if (bTopLevel)
                    handler = downloadFileProgressCallback;
                else
                    m_nCurNumTransferFile++;

                TransferUtilityDownloadRequest dr = new TransferUtilityDownloadRequest()
                                                    { BucketName = bucket,
                                                    FilePath = file,
                                                    Key = key };
                                                    dr.WriteObjectProgressEvent += handler;
                m_transUtil.Download(dr);
                // The success box appears only for a top-level download, so a directory download
                // ends with one message rather than one per file.
                if (bTopLevel)
                    displayMessageBox("Completed file download!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception e)
            {
                // Errors are shown per file and not rethrown, so one failed file does not stop the
                // loop in downloadDirectory.
                displayMessageBox(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
            }
        }

        protected override void downloadDirectory(object state, bool bTopLevel = true)
        {
            try
            {
                // state must be a FileTransferInfo whose source is a CloudFileInfo; a wrong type
                // throws and is reported by the catch below.
                CloudCopyModel.FileTransferInfo ti = (CloudCopyModel.FileTransferInfo)state;
                CloudCopyModel.CloudFileInfo source_entry = (CloudCopyModel.CloudFileInfo)ti.Source;
                string srcBucketName = CloudCopyModel.CloudFileInfo.GetBucketNameFromPath(source_entry.FullPath);

                string srcPath = ti.Source.FullPath;

                // One level is listed; each subfolder is fetched by the nested call below.
                foreach (CloudCopyModel.IFileInfo iti in GetFileListForPath(source_entry.FullPath, false))
                {
                    // This is the key relative to the source, turned into a local path. For
                    // example, source "bkt/docs" and item "bkt/docs/b.txt" give "b.txt".
                    string tmpPath = iti.FullPath.Remove(0, srcPath.Length).TrimStart('/').Replace('/', '\\');
                    // The example continues: onlyDir is "docs", so the file goes to
                    // <dest>\docs\b.txt.
                    string onlyDir = Path.GetFileName(srcPath.TrimEnd('/'));
                    string fullPath = Path.Combine(ti.Destinition.FullPath, Path.Combine(onlyDir, tmpPath));
                    // Keeps every write under the destination folder: a key whose ".." segments
                    // would resolve outside it is skipped.
                    if (!IsInsideFolder(ti.Destinition.FullPath, fullPath))
                        continue;
                    TouchDirectories(ti.Destinition.FullPath, Path.Combine(onlyDir, tmpPath));

                    if (iti.IsFolder)
                    {
                        if (!Directory.Exists(fullPath))
                            Directory.CreateDirectory(fullPath);
                        // The subfolder "bkt/docs/sub" goes into <dest>\docs, as <dest>\docs\sub.
                        CloudCopyModel.AS3FileInfo subFolder = new CloudCopyModel.AS3FileInfo(source_entry.FullPath, iti.Name, -1, "", true);
                        CloudCopyModel.LocalFileInfo localFolder = new CloudCopyModel.LocalFileInfo(Path.Combine(ti.Destinition.FullPath, onlyDir), true);
                        // The nested call passes false, so it shows no success box of its own and
                        // its files are counted through downloadFile's nested branch.
                        downloadDirectory(new CloudCopyModel.FileTransferInfo(subFolder, localFolder), false);

                    }
                    else
                    {
                        // The key is the listed path without its bucket, for example "docs/b.txt"
                        // from "bkt/docs/b.txt".
                        downloadFile(fullPath, srcBucketName, CloudCopyModel.CloudFileInfo.RemoveBucketNameFromPath(iti.FullPath), false);
                    }
                }
                
                if (bTopLevel)
                    displayMessageBox("Completed directory download!","Success", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception e)
            {
                displayMessageBox(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Returns true when path resolves to baseFolder or anywhere below it, with an empty base
        /// meaning the current directory.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            char[] seps = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            // Both paths are made absolute and end with exactly one separator, so base "C:\dest"
            // gives "C:\dest\" and "C:\dest2\x" does not match it; the comparison ignores case.
            string root = Path.GetFullPath(String.IsNullOrEmpty(baseFolder) ? "." : baseFolder).TrimEnd(seps) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path).TrimEnd(seps) + Path.DirectorySeparatorChar;
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        #region Transfer Callbacks

        void uploadFileProgressCallback(object sender, UploadProgressArgs e)
        {
        }

        void uploadDirectoryProgressCallback(object sender, UploadDirectoryProgressArgs e)
        {
        }

        void downloadFileProgressCallback(object sender, WriteObjectProgressArgs e)
        {
        }

        void downloadDirProgressCallback(object sender, WriteObjectProgressArgs e)
        {
        }
        #endregion
    }

}
