using System;
using System.IO;

namespace SyncHelper.Utilities
{
    [Flags]
    public enum CopyFileOptions
    {
        NoBuffering = 0x1000
    }

    public enum CopyFileCallbackAction
    {
        Continue = 0,
        Cancel = 1
    }

    /// <summary>
    /// Progress of one file copy; totalBytesTransferred counts from the start of the file.
    /// </summary>
    public delegate CopyFileCallbackAction CopyFileCallback(FileInfo source, FileInfo destination, object state, long totalFileSize, long totalBytesTransferred);

    public static class FileRoutines
    {
        /// <summary>
        /// Copies a file block by block, reporting progress after each block, and gives the copy
        /// the source's last write time and attributes. NoBuffering writes through the cache.
        /// A callback answering Cancel stops the copy, removes the partial file and throws.
        /// </summary>
        public static void CopyFile(FileInfo source, FileInfo destination, CopyFileOptions options, CopyFileCallback callback)
        {
            FileOptions fileOptions = (options & CopyFileOptions.NoBuffering) != 0 ? FileOptions.WriteThrough : FileOptions.None;
            long int_Total = source.Length, int_Done = 0;
            bool bln_Cancelled = false;
            using (FileStream input = new FileStream(source.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (FileStream output = new FileStream(destination.FullName, FileMode.Create, FileAccess.Write, FileShare.None, 65536, fileOptions))
            {
                byte[] buffer = new byte[1048576];
                int int_Read;
                while (!bln_Cancelled && (int_Read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, int_Read);
                    int_Done += int_Read;
                    if (callback != null)
                        bln_Cancelled = callback(source, destination, null, int_Total, int_Done) == CopyFileCallbackAction.Cancel;
                }
            }
            if (bln_Cancelled)
            {
                File.Delete(destination.FullName);
                throw new OperationCanceledException("Copy of '" + source.FullName + "' was cancelled");
            }
            File.SetLastWriteTimeUtc(destination.FullName, source.LastWriteTimeUtc);
            File.SetAttributes(destination.FullName, source.Attributes);
        }
    }
}
