using System;
using System.Runtime.InteropServices;

namespace SyncHelper.Utilities
{
    /// <summary>
    /// Size and free space of the volume that holds a path (a folder or a drive root).
    /// </summary>
    public class DiskSpace
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool GetDiskFreeSpaceEx(string lpDirectoryName,
            out ulong lpFreeBytesAvailable,
            out ulong lpTotalNumberOfBytes,
            out ulong lpTotalNumberOfFreeBytes);

        public long getFreeSpace(string path)
        {
            ulong int_Free, int_Total, int_TotalFree;
            return GetDiskFreeSpaceEx(path, out int_Free, out int_Total, out int_TotalFree) ? (long)int_Free : 0;
        }

        public long getTotalSpace(string path)
        {
            ulong int_Free, int_Total, int_TotalFree;
            return GetDiskFreeSpaceEx(path, out int_Free, out int_Total, out int_TotalFree) ? (long)int_Total : 0;
        }
    }
}
