using System;
using System.Security.Cryptography;
using System.Text;

namespace SyncHelper.Utilities
{
    public static class SystemFingerPrint
    {
        /// <summary>
        /// An identifier of this machine, the same on every call: a hash of the machine's name,
        /// domain, processor count and platform, as five groups of four hex digits.
        /// </summary>
        public static string Text()
        {
            string str_Info = Environment.MachineName + "|" + Environment.UserDomainName + "|" + Environment.ProcessorCount + "|" + Environment.OSVersion.Platform;
            byte[] arr_Hash;
            using (SHA1 sha = SHA1.Create())
            {
                arr_Hash = sha.ComputeHash(Encoding.UTF8.GetBytes(str_Info));
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < 10; i++)
            {
                if (i > 0 && i % 2 == 0)
                    sb.Append('-');
                sb.Append(arr_Hash[i].ToString("X2"));
            }
            return sb.ToString();
        }
    }
}
