using System;

namespace CloudCopyModel
{
    /// <summary>
    /// A container/bucket, folder or object in cloud storage. FullPath is "container/key", joined
    /// with '/'; containers have an empty parent path.
    /// </summary>
    public class CloudFileInfo : IFileInfo
    {
        public CloudFileInfo()
        {
        }

        public CloudFileInfo(string parent_path, string path, long size, string dt, bool isFolder)
        {
            ParentFolder = parent_path;
            FullPath = Combine(parent_path, path);
            Name = FullPath.Substring(FullPath.LastIndexOf('/') + 1);
            Size = size;
            LastModifyed = dt;
            IsFolder = isFolder;
        }

        public virtual string Name { get; private set; }
        public virtual string newName { get; set; }
        public virtual long Size { get; set; }
        public virtual string LastModifyed { get; set; }
        public virtual bool IsFolder { get; private set; }
        public virtual bool HasParents { get { return !String.IsNullOrEmpty(ParentFolder); } }
        public virtual string ParentFolder { get; private set; }
        public virtual string FullPath { get; set; }
        public virtual IAccount Account { get; set; }

        /// <summary>
        /// Joins with exactly one '/', ignoring empty parts and stray slashes: ("bkt", "") gives "bkt".
        /// </summary>
        public static string Combine(string path1, string path2)
        {
            string a = (path1 ?? "").Trim('/'), b = (path2 ?? "").Trim('/');
            if (a.Length == 0) return b;
            if (b.Length == 0) return a;
            return a + "/" + b;
        }

        /// <summary>
        /// Text before the first '/', or the whole path; always a literal prefix of it.
        /// </summary>
        public static string GetBucketNameFromPath(string fullPath)
        {
            int ind = fullPath.IndexOf('/');
            return ind < 0 ? fullPath : fullPath.Substring(0, ind);
        }

        /// <summary>
        /// The key after "bucket/", or "" when the path names only the bucket.
        /// </summary>
        public static string RemoveBucketNameFromPath(string fullPath)
        {
            int ind = fullPath.IndexOf('/');
            return ind < 0 ? "" : fullPath.Substring(ind + 1).TrimStart('/');
        }

        /// <summary>
        /// Folder part of a path (after the container) that stands for the container itself.
        /// </summary>
        public static bool IsBucket(string path)
        {
            return String.IsNullOrWhiteSpace((path ?? "").Trim('/'));
        }

        /// <summary>
        /// Key of an S3 folder marker: the path with one trailing '/'.
        /// </summary>
        public static string EmulateDirName(string path)
        {
            return path.TrimEnd('/') + "/";
        }

        public static CloudFileInfo FromPath(IAccount acc, string full_path_acc, long size = 0, string dt = "", bool isFolder = false)
        {
            string path = full_path_acc.Trim('/');
            int ind = path.LastIndexOf('/');
            string parent = ind < 0 ? "" : path.Substring(0, ind);
            string name = path.Substring(ind + 1);
            CloudFileInfo res;
            if (acc != null && acc.AccountType == EAccountType.eAmazonS3)
                res = new AS3FileInfo(parent, name, size, dt, isFolder);
            else
                res = new AzureFileInfo(parent, name, size, dt, isFolder);
            res.Account = acc;
            return res;
        }
    }
}
