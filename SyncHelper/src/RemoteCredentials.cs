/*
 * Connects the current process to a UNC share with given credentials through the Windows
 * WNetAddConnection2 call, without mapping a drive letter; paths that are not UNC are ignored.
 */
using System;
using System.Runtime.InteropServices;

namespace SyncHelper
{
    /// <summary>
    /// Opens a session with explicit credentials to the network share that holds a path.
    /// </summary>
    public static class RemoteCredentials
    {
        private const int RESOURCETYPE_DISK = 1;
        private const int ERROR_SESSION_CREDENTIAL_CONFLICT = 1219;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private class NETRESOURCE
        {
            public int dwScope = 0;
            public int dwType = RESOURCETYPE_DISK;
            public int dwDisplayType = 0;
            public int dwUsage = 0;
            public string lpLocalName = null;
            public string lpRemoteName = null;
            public string lpComment = null;
            public string lpProvider = null;
        }

        [DllImport("mpr.dll", CharSet = CharSet.Auto)]
        private static extern int WNetAddConnection2(NETRESOURCE lpNetResource, string lpPassword, string lpUsername, int dwFlags);

        /// <summary>
        /// Connects to \\server\share of the path as domain\username. A failure is logged; the
        /// share then shows as disconnected.
        /// </summary>
        public static void Login(string username, string domain, string password, string path)
        {
            // For \\server\share\dir the parts are server, share and dir, and only the first two
            // form the remote name; a path without a share part returns early.
            string[] arr_Parts = path.TrimStart('\\').Split('\\');
            if (!path.StartsWith(@"\\") || arr_Parts.Length < 2)
                return;
            NETRESOURCE obj_Resource = new NETRESOURCE();
            obj_Resource.lpRemoteName = @"\\" + arr_Parts[0] + @"\" + arr_Parts[1];
            // An empty domain sends the bare user name.
            string str_User = string.IsNullOrEmpty(domain) ? username : domain + @"\" + username;
            int int_Result = WNetAddConnection2(obj_Resource, password, str_User, 0);
            // Zero is success. Error 1219 means a connection to that server already exists under
            // other credentials, and it is not logged.
            if (int_Result != 0 && int_Result != ERROR_SESSION_CREDENTIAL_CONFLICT)
            {
                SyncLogging.Log("Could not connect to " + obj_Resource.lpRemoteName + " as " + str_User + ": error " + int_Result, "ERROR");
            }
        }
    }
}
