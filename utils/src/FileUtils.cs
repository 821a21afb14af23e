/*
 * Static helpers that check whether an existing file can be opened for writing, letting the open
 * throw if it cannot, and that create a missing folder.
 */
using System.IO;

public class FileUtils
{
    public static void CheckExclusiveAccess(string file)
    {
        if (File.Exists(file))
        {
            using (FileStream fs = File.OpenWrite(file))
            {

                fs.Close();
            }
        }

    }

    /// <summary>
    /// Creates the folder with any missing parents when absent, then returns the same path string
    /// unchanged, so a call can be used inline where a path is expected.
    /// </summary>
    public static string AccessFolder(string folder)
    {
        DirectoryInfo di = new DirectoryInfo(folder);
        if (!di.Exists)
        {
            di.Create();
        }

        return folder;
    }
}
