// Stand-in for the long-path file library (System.IO.LongPath.File): copies the file through
// System.IO, keeping the source's last write time as the Win32 copy does.
namespace System.IO.LongPath
{
    public static class File
    {
        public static void CopyFile(string source, string destination, bool failIfExists)
        {
            System.IO.File.Copy(source, destination, !failIfExists);
            System.IO.File.SetLastWriteTimeUtc(destination, System.IO.File.GetLastWriteTimeUtc(source));
        }
    }
}
