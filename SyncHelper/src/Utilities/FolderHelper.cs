/*
 * Builds the folder tree shown for a sync plan: a sorted map from relative folder path to
 * FolderItem, holding each file's status per location, with sizes and dates rolled up the tree.
 * Folders from the locations are added first, each with five status slots. Each location's copy
 * plan then adds its files and sets a status on each, raising the folder's slot for that location
 * along the ancestor chain. Last, file lists are sorted, sizes and latest dates are summed upward,
 * and folders that no file date reached take their write time from disk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using SyncHelper.Objects;

namespace SyncHelper.Utilities
{
    public static class FolderHelper
    {
        /// <summary>
        /// Returns the text before the last backslash or slash, or null when there is none or the
        /// path is null. \sub\deep gives \sub, \sub gives "", and "" gives null, which is how the
        /// recursion in AddFolderItem stops at the root key "".
        /// </summary>
        private static string GetParentFolderString(String str_Path)
        {
            if (str_Path != null)
            {
                if (str_Path.IndexOfAny(new char[] { '\\', '/' }) >= 0)
                {
                    return str_Path.Substring(0, str_Path.LastIndexOfAny(new char[] { '\\', '/' }));
                }
                else
                    return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Adds the folder under its relative path, first recursing so that every missing ancestor
        /// is added, and returns the same map it was given. It needs plan.Locations to hold at
        /// least two entries, as it reads index 1.
        /// </summary>
        private static SortedDictionary<string, FolderItem> AddFolderItem(String str_RelativePath, String str_FullPath, SortedDictionary<String, FolderItem> arr_Return, SyncPlan plan)
        {
            String str_ParentPath = GetParentFolderString(str_RelativePath);
            String str_ParentFullPath = GetParentFolderString(str_FullPath);
            FolderItem parent = null;
            if (str_ParentPath != null)
            {
                if (!arr_Return.ContainsKey(str_ParentPath))
                    arr_Return = AddFolderItem(str_ParentPath, str_ParentFullPath, arr_Return, plan);
                // The recursive call above ensures this key is present.
                parent = arr_Return[str_ParentPath];
            }
            if (str_RelativePath == null)
                str_RelativePath = "";
            // A folder already present, for instance from another location, keeps its first
            // FolderItem and statuses.
            if (!arr_Return.ContainsKey(str_RelativePath))
            {
                FolderItem newItem = new FolderItem(str_RelativePath, parent);
                newItem.ActualPath = str_FullPath;
                // Takes the last segment after a backslash or slash, or the whole path when there
                // is none.
                newItem.Name = str_FullPath.Substring(str_FullPath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                newItem.Parent = parent;
                newItem.FullName = str_FullPath;
                newItem.ItemPath = str_RelativePath;
                newItem.RelativePath = str_RelativePath;
                string str_SubPath = string.Empty;
                string str_SecondLocationPath = string.Empty;
                // Maps the folder to its path under the second location by cutting the first
                // location's name off the full path: with C:\A and D:\B, C:\A\x gives sub path \x
                // and then D:\B\x. When the full path is the first location itself, the second
                // location's name is used as is.
                if (plan.Locations[0].Name != str_FullPath)
                {
                    if (str_FullPath.LastIndexOf(plan.Locations[0].Name) + plan.Locations[0].Name.Length <= str_FullPath.Length)
                    {
                        str_SubPath = str_FullPath.Substring(str_FullPath.LastIndexOf(plan.Locations[0].Name) + plan.Locations[0].Name.Length);
                    }
                    str_SecondLocationPath = plan.Locations[1].Name + str_SubPath;
                }
                else
                {
                    str_SecondLocationPath = plan.Locations[1].Name;
                }
                // Only the root has no parent, and this display name replaces the segment set
                // above.
                if (parent == null)
                {
                    newItem.Name = "(Root Folder)";
                }
                // Each branch fills five slots that are indexed later by the location counter. A
                // folder missing under the second location starts as New File, one whose full path
                // exists starts as Up to Date, and any other starts as (No Preview), which the
                // file pass turns into Up to Date.
                if (!System.IO.Directory.Exists(str_SecondLocationPath))
                {
                    for (int i = 0; i < 5; i++)
                    {
                        newItem.StatusList.Add(new StatusDetail("New File", "From", DateTime.Now));
                    }
                }
                else if (System.IO.Directory.Exists(str_FullPath))
                {
                    for (int i = 0; i < 5; i++)
                    {
                        newItem.StatusList.Add(new StatusDetail("Up to Date", "From", DateTime.Now));
                    }
                }
                else
                {
                    for (int i = 0; i < 5; i++)
                    {
                        newItem.StatusList.Add(new StatusDetail("(No Preview)", "From", DateTime.Now));
                    }
                }
                arr_Return.Add(str_RelativePath, newItem);
            }
            return arr_Return;
        }

        public static SortedDictionary<String, FolderItem> ConvertToFolderList(SyncPlan obj_Plan)
        {
            SortedDictionary<String, FolderItem> arr_Return = new SortedDictionary<String, FolderItem>();

            // Counts the locations that have a copy plan during the file pass, and selects the
            // status slot written for each.
            int i = 0;
            try
            {
                foreach (SyncLocation obj_Location in obj_Plan.Locations)
                {
                    Hashtable arr_CopyFiles = obj_Location.GetCopyPlan();
                    foreach (String str_Key in obj_Location.Folders.Keys)
                    {
                        SyncFolder obj_File = (SyncFolder)obj_Location.Folders[str_Key];
                        String str_FullPath = obj_File.Path;
                        // Relative paths come from SyncFolder.GetRelativePath, so the same
                        // subfolder gets the same key under either location.
                        String str_RelativePath = obj_File.GetRelativePath(obj_Location.RootFolder);
                        if (str_FullPath == null)
                            str_FullPath = "";
                        arr_Return = AddFolderItem(str_RelativePath, str_FullPath, arr_Return, obj_Plan);
                    }
                }
            }
            catch (Exception err)
            {
                // Only reads the message. The exception is dropped, folders added so far stay, and
                // the file pass still runs.
                err.Message.ToString();
            }
            // add files regardless
            try
            {
                foreach (SyncLocation obj_Location in obj_Plan.Locations)
                {
                    Hashtable arr_CopyFiles = obj_Location.GetCopyPlan();
                    if (arr_CopyFiles != null)
                    {
                        // A file listed by more than one location's plan shares one FileItem,
                        // found by relative path, and gets one status appended per location.
                        foreach (object str_FileKey in arr_CopyFiles.Keys)
                        {
                            SyncCopyFile obj_CopyFile = (SyncCopyFile)arr_CopyFiles[str_FileKey];
                            // The parent of the source file is the folder's full path. The parent
                            // of the relative file is its key, with "" used for files directly
                            // under the root.
                            String str_FullPath = GetParentFolderString(obj_CopyFile.SourceFile);
                            String str_RelativePath = GetParentFolderString(obj_CopyFile.RelativeFile);
                            if (str_RelativePath == null)
                                str_RelativePath = "";
                            if (!arr_Return.ContainsKey(str_RelativePath))
                                arr_Return = AddFolderItem(str_RelativePath, str_FullPath, arr_Return, obj_Plan);
                            FolderItem objFolder = arr_Return[str_RelativePath];
                            // StatusList[i] relies on the five slots made in AddFolderItem; with a
                            // higher index the lookup throws, and the catch below ends the file
                            // pass.
                            if (objFolder.StatusList[i].Status == "(No Preview)")
                                objFolder.StatusList[i].Status = "Up to Date";
                            FileItem obj_Item = null;
                             obj_Item = objFolder.Files.Find(delegate(FileItem f) { return f.RelativePath.Equals(obj_CopyFile.RelativeFile); });
                            if (obj_Item == null)
                            {
                                obj_Item = new FileItem(obj_CopyFile.GetFileName(), objFolder);
                                obj_Item.RelativePath = obj_CopyFile.RelativeFile;
                                obj_Item.FullName = obj_CopyFile.SourceFile;
                                obj_Item.Date = obj_CopyFile.LastUpdate;
                                obj_Item.Size = obj_CopyFile.Size;
                                objFolder.Files.Add(obj_Item);
                            }
                            // Cutting the relative part off the source leaves the source
                            // location's root: C:\A\x\f.txt minus \x\f.txt gives C:\A, which is
                            // shown in the New File and Update File texts.
                            String str_ActualPath = obj_CopyFile.SourceFile.Replace(obj_CopyFile.RelativeFile, "");
                            StatusDetail obj_Status;
                            // SourceFile and UpToDate both read Up to Date, and any status not
                            // listed reads No Copy.
                            if (obj_CopyFile.Status == SyncCopyFile.FileStatus.NoCopy)
                            {
                                obj_Status = new StatusDetail("No Copy", "From", DateTime.Now);
                            }
                            else if (obj_CopyFile.Status == SyncCopyFile.FileStatus.NewFile)
                            {
                                obj_Status = new StatusDetail("New File (from " + str_ActualPath + ")", "From", DateTime.Now);
                            }
                            else if (obj_CopyFile.Status == SyncCopyFile.FileStatus.UpdateFile)
                            {
                                obj_Status = new StatusDetail("Update File (from " + str_ActualPath + ")", "From", DateTime.Now);
                            }
                            else if (obj_CopyFile.Status == SyncCopyFile.FileStatus.SourceFile)
                            {
                                obj_Status = new StatusDetail("Up to Date", "From", DateTime.Now);
                            }
                            else if (obj_CopyFile.Status == SyncCopyFile.FileStatus.UpToDate)
                            {
                                obj_Status = new StatusDetail("Up to Date", "From", DateTime.Now);
                            }
                            else if (obj_CopyFile.Status == SyncCopyFile.FileStatus.Excluded)
                            {
                                obj_Status = new StatusDetail("Excluded", "From", DateTime.Now);
                            }
                            else
                            {
                                obj_Status = new StatusDetail("No Copy", "From", DateTime.Now);
                            }
                            obj_Item.StatusList.Add(obj_Status);
                            if (obj_Item.Parent != null)
                            {
                                FolderItem obj_Parent = (FolderItem)obj_Item.Parent;
                                if (obj_Parent.StatusList[i].Status == "(No Preview)")
                                    obj_Parent.StatusList[i].Status = "Up to Date";
                                // Merges the file's status into slot i of every ancestor. A new
                                // file turns Up to Date into New Files and Some Updates into
                                // Updates and New Files. An update turns Up to Date into Some
                                // Updates and New Files into Updates and New Files. Other statuses
                                // leave the folder unchanged.
                                while (obj_Parent != null)
                                {
                                    if (obj_Parent.StatusList[i].Status == "(No Preview)")
                                        obj_Parent.StatusList[i].Status = "Up to Date";
                                    if (obj_Status.Status.Contains("New File"))
                                    {
                                        if (obj_Parent.StatusList[i].Status == "Up to Date" || obj_Parent.StatusList[i].Status == "(No Preview)")
                                            obj_Parent.StatusList[i].Status = "New Files";
                                        else if (obj_Parent.StatusList[i].Status == "Some Updates")
                                            obj_Parent.StatusList[i].Status = "Updates and New Files";
                                    }
                                    else if (obj_Status.Status.Contains("Update File"))
                                    {
                                        if (obj_Parent.StatusList[i].Status == "Up to Date" || obj_Parent.StatusList[i].Status == "(No Preview)")
                                            obj_Parent.StatusList[i].Status = "Some Updates";
                                        else if (obj_Parent.StatusList[i].Status == "New Files")
                                            obj_Parent.StatusList[i].Status = "Updates and New Files";
                                    }
                                    obj_Parent = (FolderItem)obj_Parent.Parent;
                                }
                            }
                        }
                        // Advances the slot only for locations that had a copy plan.
                        i++;
                    }
                }
            }
            catch (Exception err)
            {
                err.Message.ToString();
            }

            // Sort the list
            FolderItemSorter obj_Sort = new FolderItemSorter("Name", SortOrder.Descending);
            // Sums each folder's file sizes and finds its latest file date, then adds that sum to
            // every ancestor. An ancestor's key sorts before its descendants' keys ("" before \a
            // before \a\b), so each folder's Size holds only its own files when pushed up. For
            // example, 10 bytes in \a and 5 in \a\b end with \a at 15 and the root at its own
            // files plus 15.
            foreach (String str_Key in arr_Return.Keys)
            {
                FolderItem obj_Value = arr_Return[str_Key];
                obj_Value.Files.Sort(obj_Sort.Compare);
                foreach (FileItem objFile in obj_Value.Files)
                {
                    obj_Value.Size += objFile.Size;
                    if (obj_Value.Date < objFile.Date)
                        obj_Value.Date = objFile.Date;
                }
                FolderItem obj_Parent = (FolderItem)obj_Value.Parent;
                while (obj_Parent != null)
                {
                    obj_Parent.Size += obj_Value.Size;
                    if (obj_Parent.Date < obj_Value.Date)
                        obj_Parent.Date = obj_Value.Date;
                    obj_Parent = (FolderItem)obj_Parent.Parent;
                }
            }
            try
            {
                // calculate folder date for the remaining folders with no files
                foreach (String str_Key in arr_Return.Keys)
                {
                    FolderItem obj_Value = arr_Return[str_Key];
                    // A date still at DateTime.MinValue means no file date reached the folder, so
                    // its last write time is read from disk. Any exception ends this loop and is
                    // ignored, leaving the remaining folders at MinValue.
                    if (obj_Value.Date == DateTime.MinValue)
                    {
                        System.IO.DirectoryInfo obj_Info = new System.IO.DirectoryInfo(obj_Value.ActualPath);
                        obj_Value.Date = obj_Info.LastWriteTime;
                    }
                }
            }
            catch (Exception)
            {
            }


            return arr_Return;
        }
    }
}
