/*
 * Turns a path on a mapped network drive into its UNC form by calling WNetGetUniversalName from
 * mpr.dll, and returns an empty string when the call reports an error.
 */
using System;
using System.Management;
using System.Runtime.InteropServices;

namespace SyncHelper.Utilities
{
    public static class NetworkHelper
    {
        private static int NO_ERROR = 0;
        private static int ERROR_MORE_DATA = 234;

        private static int UNIVERSAL_NAME_INFO_LEVEL = 1;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct UNIVERSAL_NAME_INFO
        {
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpUniversalName;
        }

        [DllImport("mpr.dll", CharSet = CharSet.Auto)]
        private static extern int WNetGetUniversalName(string lpLocalPath,
            int dwInfoLevel,
            ref UNIVERSAL_NAME_INFO lpBuffer,
            ref int lpBufferSize);

        [DllImport("mpr", CharSet = CharSet.Auto)]
        private static extern int WNetGetUniversalName(
                                      string lpLocalPath,
                                      int dwInfoLevel,
                                      IntPtr lpBuffer,
                                      ref int lpBufferSize);

        public static String GetUNCPath(String mappedDrive)
        {
            UNIVERSAL_NAME_INFO ui = new UNIVERSAL_NAME_INFO();

            int size = Marshal.SizeOf(ui);
            // The first call passes a buffer only the size of the struct. When the API answers
            // ERROR_MORE_DATA, it has set size to the bytes it needs, and the call is repeated
            // with unmanaged memory of that size.
            int retval = WNetGetUniversalName(mappedDrive, UNIVERSAL_NAME_INFO_LEVEL, ref ui, ref size);


            if (ERROR_MORE_DATA == retval)
            {
                IntPtr buffer = Marshal.AllocHGlobal(size);

                try
                {
                    retval = WNetGetUniversalName(mappedDrive, UNIVERSAL_NAME_INFO_LEVEL, buffer, ref size);

                    if (NO_ERROR == retval)
                    {
                        // The returned string points into the buffer, so it is copied into a
                        // managed string here, before the finally block frees the memory.
                        ui = (UNIVERSAL_NAME_INFO)System.Runtime.InteropServices.Marshal.PtrToStructure(
                            buffer, typeof(UNIVERSAL_NAME_INFO));
                    }

                }
                finally
                {
                    Marshal.FreeHGlobal(buffer);
                }

            }
            // Only a return of 0 yields the name; every other code, 2250 included, yields
            // String.Empty.
            switch (retval)
            {
                case 0:
                    return ui.lpUniversalName;
                case 2250:
                    return String.Empty;
                default:
                    return String.Empty;
            }
        }
    }
}
