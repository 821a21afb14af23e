using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SyncHelper.Objects
{
    /// <summary>
    /// A folder of the plan's folder tree, with its files and one status per location.
    /// Parent is the parent FolderItem, or null at the top.
    /// </summary>
    public class FolderItem
    {
        public string ActualPath { get; set; }
        public string FullName { get; set; }
        public string ItemPath { get; set; }
        public string Name { get; set; }
        public string RelativePath { get; set; }
        public object Parent { get; set; }
        public DateTime Date { get; set; }
        public long Size { get; set; }
        public List<FileItem> Files { get; set; }
        public List<StatusDetail> StatusList { get; set; }

        public FolderItem(string relativePath, FolderItem parent)
        {
            RelativePath = relativePath;
            Parent = parent;
            Files = new List<FileItem>();
            StatusList = new List<StatusDetail>();
        }
    }

    /// <summary>
    /// A file of the folder tree, with one status per location.
    /// </summary>
    public class FileItem
    {
        public string Name { get; set; }
        public string FullName { get; set; }
        public string RelativePath { get; set; }
        public object Parent { get; set; }
        public DateTime Date { get; set; }
        public long Size { get; set; }
        public List<StatusDetail> StatusList { get; set; }

        public FileItem(string name, FolderItem parent)
        {
            Name = name;
            Parent = parent;
            StatusList = new List<StatusDetail>();
        }
    }

    /// <summary>
    /// Orders files by "Name", "Date" or "Size", ascending or descending.
    /// </summary>
    public class FolderItemSorter
    {
        private string str_Field;
        private SortOrder obj_Order;

        public FolderItemSorter(string sortField, SortOrder order)
        {
            str_Field = sortField;
            obj_Order = order;
        }

        public int Compare(FileItem x, FileItem y)
        {
            int int_Result;
            if (str_Field == "Date")
                int_Result = x.Date.CompareTo(y.Date);
            else if (str_Field == "Size")
                int_Result = x.Size.CompareTo(y.Size);
            else
                int_Result = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            return obj_Order == SortOrder.Descending ? -int_Result : int_Result;
        }
    }
}
