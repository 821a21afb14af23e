// Stand-in for the VolumeShadowCopy library (Windows Volume Shadow Copy service): no shadow copies can
// be made here, so a Snapshot's device name is the volume itself and FileManagement.CopySpecificFile is
// a plain file copy.
using System.IO;

namespace VolumeShadowCopy
{
    public class Snapshot
    {
        private readonly string str_DeviceName;

        public Snapshot(string volume)
        {
            // "C:\" gives "C:", to which the caller appends "\path\file".
            str_DeviceName = volume.TrimEnd('\\');
        }

        public string DeviceName
        {
            get { return str_DeviceName; }
        }
    }

    public class FileManagement
    {
        public void CopySpecificFile(string source, string destination)
        {
            File.Copy(source, destination, true);
        }
    }
}
