/*
 * Holds one source and destination file pair for a copy.
 */
using SysIO = System.IO;

namespace CloudCopyModel
{
    public class FileTransferInfo 
    {
        public IFileInfo Source;
        public IFileInfo Destinition;

        public FileTransferInfo(IFileInfo s, IFileInfo d)
        {
            Source = s;
            Destinition = d;
        }

        public FileTransferInfo(object state)
        {
            // The cast throws if state is not a FileTransferInfo; both file references are then
            // shared with that instance, not cloned.
            var that = (FileTransferInfo) state;
            Source = that.Source;
            Destinition = that.Destinition;
        }
        
    }


}
