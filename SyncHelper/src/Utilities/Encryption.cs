using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace SyncHelper.Utilities
{
    public static class Encryption
    {
        /// <summary>
        /// Allows you to encrypt a string using AES with a key and IV derived 
        /// from the salt via Rfc2898DeriveBytes.
        /// </summary>
        /// <param name="dataToEncrypt">The string to encrypt.</param>
        /// <param name="salt">The sale to use for encryption.</param>
        /// <returns>Encrypted string encoded as base 64.</returns>
        public static string Encrypt(string dataToEncrypt, string salt)
        {
            var aes = new AesManaged();

            // Rfc2898DeriveBytes rejects salts shorter than 8 bytes, so short salts are padded
            // with 'z', and "abc" becomes "abczzzzz". A null salt throws here.
            if (salt.Length < 8)
            {
                salt = salt.PadRight(8, 'z');
            }

            var rawSalt = UTF8Encoding.UTF8.GetBytes(salt);

            // generate secure key to use to encrypt
            var k = new Rfc2898DeriveBytes(salt, rawSalt);
            aes.Key = k.GetBytes(16);
            // Key and IV are consecutive 16-byte blocks of the same derived stream, so this order
            // must match Decrypt.
            aes.IV = k.GetBytes(16);
            aes.BlockSize = 128;

            using (var outputStream = new MemoryStream())
            {
                using (var encryptor = new CryptoStream(outputStream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    // Disposing the writer closes the CryptoStream, which writes the final padded
                    // block before the bytes are read out.
                    using (var writer = new StreamWriter(encryptor))
                    {
                        writer.Write(dataToEncrypt);
                    }

                    // get base 64 for built-up byte[] data
                    return Convert.ToBase64String(outputStream.ToArray());
                }
            }
        }

        /// <summary>
        /// Unencrypts a base 64 string using a key and IV derived from the salt 
        /// via Rfc2898DeriveBytes.
        /// </summary>
        /// <param name="dataToDecrypt">The string that will be decrypted.</param>
        /// <param name="salt">The sale to use for encryption.</param>
        /// <returns>The decrypted string, or null if decryption fails</returns>
        public static string Decrypt(string dataToDecrypt, string salt)
        {
            // Bad base 64 or a null salt returns null. A wrong salt normally fails on padding and
            // returns null too.
            try
            {
                var aes = new AesManaged();

                if (salt.Length < 8)
                {
                    salt = salt.PadRight(8, 'z');
                }

                var rawSalt = UTF8Encoding.UTF8.GetBytes(salt);

                // generate secure key to use to encrypt
                var k = new Rfc2898DeriveBytes(salt, rawSalt);
                aes.Key = k.GetBytes(16);
                aes.IV = k.GetBytes(16);
                aes.BlockSize = 128;

                using (var memStream = new MemoryStream(Convert.FromBase64String(dataToDecrypt)))
                {
                    using (var decryptor = new CryptoStream(memStream, aes.CreateDecryptor(), CryptoStreamMode.Read))
                    {
                        using (var reader = new StreamReader(decryptor))
                        {
                            return reader.ReadToEnd();
                        }
                    }
                }
            }
            catch (Exception) { return null; }
        }
    }
}
