/*
 * Supplies file-info types for two cloud backends on top of CloudFileInfo; the Azure type adds a
 * FromPath that rewrites development-storage paths before calling the base factory.
 */
using System;
using System.Collections.Generic;
using SysIO = System.IO;
using Microsoft.WindowsAzure.Storage.Blob;
using pathutils = System.IO.Path;


namespace CloudCopyModel
{
    /// <summary>
    /// Adds nothing to CloudFileInfo; both constructors only forward to the base.
    /// </summary>
    public class AS3FileInfo : CloudFileInfo
    {
        public AS3FileInfo()
        {

        }

        public AS3FileInfo(string parent_path, string path, long size, string dt, bool isFolder = false)
            : base(parent_path, path, size, dt, isFolder)
        {

        }
    }

    public class AzureFileInfo : CloudFileInfo
    {
        public AzureFileInfo()
        {

        }

        public AzureFileInfo(string parent_path, string path, long size, string dt, bool isFolder = false)
            : base(parent_path, path, size, dt, isFolder)
        {

        }

        /// <summary>
        /// Because it hides rather than overrides the static base method, the stripping runs only
        /// when called as AzureFileInfo.FromPath.
        /// </summary>
        public static new CloudFileInfo FromPath(IAccount acc, string full_path_acc, long size = 0, string dt = "", bool isFolder = false)
        {
            string with_container = full_path_acc;

            // Only development storage paths carry a leading segment that is stripped:
            // "/devstoreaccount1/box/a.txt" becomes "box/a.txt". Other accounts pass the path
            // unchanged.
            if (acc is AzureDevelopmentStorage)
            {
                // Trim removes every leading and trailing slash, so repeated slashes at either end
                // cannot yield an empty first segment.
                with_container = full_path_acc.Trim('/');
                with_container = with_container.TrimEnd('/');
                // For "devstoreaccount1/box/a.txt" the first slash is at 16, so the first 17
                // characters go, leaving "box/a.txt".
                var ind = with_container.IndexOf("/");
                if (ind != -1)
                {
                    // With no slash left, the whole trimmed path is kept.
                    with_container = with_container.Remove(0, ind + 1);
                }

                        }

            // Size, date and folder flag pass through unchanged; only the path may have been
            // rewritten.
            return CloudFileInfo.FromPath(acc, with_container, size, dt, isFolder);
        }
    }
}
