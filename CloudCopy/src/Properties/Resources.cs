using System.Drawing;

namespace CloudCopy.Properties
{
    /// <summary>
    /// The dialog's images. The art is missing, so each one is a blank placeholder bitmap.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap AmazonS3AccountImage { get { return new Bitmap(32, 32); } }
    }
}
