/*
 * Describes a local disk file or folder by splitting its path into name and parent at the last
 * backslash or slash. For files that exist, it reads size and last write time from disk.
 */
using System;
using System.IO;

namespace CloudCopyModel
{
    /// <summary>
    /// A file or folder on the local disk ("My Computer"); FullPath is the local path as given.
    /// </summary>
    public class LocalFileInfo : IFileInfo
    {
        public LocalFileInfo(string path, bool isFolder)
        {
            FullPath = path;
            // Trailing separators are dropped first: "C:\data\" gives Name "data" and ParentFolder
            // "C:", while "C:\" gives Name "C:" and an empty ParentFolder.
            string trimmed = path.TrimEnd('\\', '/');
            int ind = trimmed.LastIndexOfAny(new char[] { '\\', '/' });
            Name = trimmed.Substring(ind + 1);
            ParentFolder = ind < 0 ? "" : trimmed.Substring(0, ind);
            IsFolder = isFolder;
            Account = new MyDesktop();
            // Folders and missing files keep Size 0 and a null LastModifyed.
            if (!isFolder && File.Exists(path))
            {
                FileInfo fi = new FileInfo(path);
                Size = fi.Length;
                LastModifyed = fi.LastWriteTime.ToString();
            }
        }

        public string Name { get; private set; }
        public string newName { get; set; }
        public long Size { get; set; }
        public string LastModifyed { get; set; }
        public bool IsFolder { get; private set; }
        public bool HasParents { get { return !String.IsNullOrEmpty(ParentFolder); } }
        public string ParentFolder { get; private set; }
        public string FullPath { get; set; }
        public IAccount Account { get; set; }
    }
}
