using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Net.NetworkInformation;
using System.Globalization;

namespace WizardSync_v2.Utilities
{
    /// <summary>
    /// Stores licence, user, machine and trial values, each encrypted under the name from
    /// GetComputerName, in its own 2048-byte block of one shared file. The first time a value is
    /// read from an older single-value file, it is moved into that block.
    /// </summary>
    public static class Security
    {
        /// <summary>
        /// Divisor used by CheckLicenseKey: a key passes only when its 16-digit value leaves no
        /// remainder against it.
        /// </summary>
        private static int int_Div = 1234;
        /// <summary>
        /// Older single-value files hold Base64 text from EncryptString, and each is deleted once
        /// its value is copied into CompositeFile.
        /// </summary>
        private static string ComputerNameFile =
            SyncHelper.Utilities.Globals.LocalUserAppDataPath() + "\\misc4.dat";
        private static string SystemInfoFile =
            SyncHelper.Utilities.Globals.LocalUserAppDataPath() + "\\misc3.dat";
        private static string LicenseFile =
            SyncHelper.Utilities.Globals.LocalUserAppDataPath() + "\\misc2.dat";
        private static string UserFile =
            SyncHelper.Utilities.Globals.LocalUserAppDataPath() + "\\user.dat";
        private static string UserEmailFile =
            SyncHelper.Utilities.Globals.LocalUserAppDataPath() + "\\misc1.dat";
        private static string FirstRunDateFile =
           SyncHelper.Utilities.Globals.LocalUserAppDataPath() + "\\misc5.dat";
        private static string TrialCounterFile =
          SyncHelper.Utilities.Globals.LocalUserAppDataPath() + "\\misc6.dat";
        /// <summary>
        /// Block i starts at byte i * 2048. Its first 123 bytes hold the separator and the
        /// encrypted length, and the rest holds the encrypted payload.
        /// </summary>
        private static string CompositeFile =
            SyncHelper.Utilities.Globals.LocalUserAppDataPath() + "\\composite.dat";

        // Security controlled by a single file with composite blocks. Each block is 2Kb (2048 bytes) long.
        // An encrypted block payload longer than 1925 characters is rejected by the writer.
        private enum CompositeSecurityBlock
        {
            ComputerName = 0,
            SystemInfo = 1,
            License = 2,
            User = 3,
            FirstRundate = 5,
            TrialCounter = 6
        }

        /// <summary>
        /// Days of use after which IsTrialExpired reports true.
        /// </summary>
        private const Int32 TrialPeriod = 15;

        /// <summary>
        /// Creates CompositeFile only when it is absent, filling all seven blocks with random bytes
        /// so unused areas look like written ones. An existing file is left as it is.
        /// </summary>
        private static void PrepareCompositeFile()
        {
            if (!File.Exists(CompositeFile))
            {
                using (FileStream fs = File.Create(CompositeFile))
                {
                    Random r = new Random(DateTime.Now.Millisecond);
                    for (int i = 0; i < 14336; i++) // 2048 x 7 security blocks.
                    {
                        fs.WriteByte((byte)r.Next(48, 123)); // ascii between '0' and 'z'.
                    }
                    fs.Close();
                    SyncHelper.Utilities.Tracking.Record(SyncHelper.Utilities.Tracking.EventType.Misc, "New Install Detected");
                }
            }
        }

        private static void WriteToCompositeFile(CompositeSecurityBlock blockIndex, string payload)
        {
            // Makes sure the file exists at full size before seeking to any block offset.
            PrepareCompositeFile();
            
            string encryptedpayload = SyncHelper.Utilities.Encryption.Encrypt(payload, GetComputerName());
            // The payload starts at offset 123, so 123 + 1925 = 2048 is the most that fits before
            // the next block begins.
            if (encryptedpayload.Length > 1925) throw new InvalidOperationException("Unexpected composite file component length.");
            // OpenWrite does not truncate, so only the bytes written below change. The other
            // blocks, and the random filler behind a shorter payload, stay as they were.
            using (FileStream fs = File.OpenWrite(CompositeFile))
            {
                string encryptedlen = SyncHelper.Utilities.Encryption.Encrypt(encryptedpayload.Length.ToString(CultureInfo.InvariantCulture), GetComputerName());
                // Picks the first byte from '0' upward that does not occur in the encrypted length
                // text, so the reader can find the end of that text by searching for the byte. For
                // example, if the text contains '0' and '1' but not '2', then '2' is used.
                byte separator = 48;
                while (encryptedlen.IndexOf(Encoding.ASCII.GetString(new byte[] { separator })) > -1)
                {
                    separator += 1;
                }

                // The layout is separator, length text, separator. The leading copy tells the
                // reader which byte marks the end of the length.
                encryptedlen = String.Format("{0}{1}{0}", Encoding.ASCII.GetString(new byte[] { separator }), encryptedlen);
                byte[] lenstr = Encoding.ASCII.GetBytes(encryptedlen);
                fs.Seek((int)blockIndex * 2048, SeekOrigin.Begin);
                fs.Write(lenstr, 0, lenstr.Length);

                byte[] contentstr = Encoding.ASCII.GetBytes(encryptedpayload);
                // The payload goes at a fixed offset rather than right after the length, so the
                // reader needs no other position to find it.
                fs.Seek((int)blockIndex * 2048 + 123, SeekOrigin.Begin);
                fs.Write(contentstr, 0, contentstr.Length);
            }
        }

        /// <summary>
        /// Reverses WriteToCompositeFile. It reads the separator from the block's first byte, takes
        /// the length text up to the next copy of it, decrypts that length and then reads exactly
        /// that many payload bytes from offset 123. It returns an empty string when the file is
        /// missing, when no separator closes the length, or when either Decrypt call returns null.
        /// </summary>
        private static string ReadFromCompositeFile(CompositeSecurityBlock blockIndex)
        {
            byte[] bytearray;
            if (File.Exists(CompositeFile))
            {
                using (FileStream fs = File.OpenRead(CompositeFile))
                {
                    bytearray = new byte[1];
                    fs.Seek((int)blockIndex * 2048, SeekOrigin.Begin);
                    fs.Read(bytearray, 0, 1);
                    byte separator = bytearray[0];
                    
                    bytearray = new byte[122];
                    fs.Seek((int)blockIndex * 2048 + 1, SeekOrigin.Begin);
                    fs.Read(bytearray, 0, 122);
                    string encryptedcontentlenstr = Encoding.ASCII.GetString(bytearray);
                    
                    // A block that was never written holds only random filler, where the byte just
                    // read may not recur in the next 122, so such a block reads as empty.
                    if (encryptedcontentlenstr.IndexOf(Encoding.ASCII.GetString(new byte[] { separator })) == -1)
                    {
                        return String.Empty;
                    }
                    encryptedcontentlenstr = encryptedcontentlenstr.Substring(0, encryptedcontentlenstr.IndexOf(Encoding.ASCII.GetString(new byte[] { separator })));

                    string contentlenstr = SyncHelper.Utilities.Encryption.Decrypt(encryptedcontentlenstr, GetComputerName());
                    if (contentlenstr == null) return String.Empty;
                    // int.Parse throws if the decrypted length is not a number, and this method
                    // does not catch it.
                    int contentlen = int.Parse(contentlenstr);
                    
                    // Bytes beyond the stored length are filler and are left out.
                    bytearray = new byte[contentlen];
                    fs.Seek((int)blockIndex * 2048 + 123, SeekOrigin.Begin);
                    fs.Read(bytearray, 0, contentlen);
                    
                    string encryptedcontent = Encoding.ASCII.GetString(bytearray);
                    string plaintext = SyncHelper.Utilities.Encryption.Decrypt(encryptedcontent, GetComputerName());
                    if (plaintext == null) return String.Empty;
                    return plaintext;
                }
            }
            else return String.Empty;
        }

        /// <summary>
        /// Decided entirely by Edition.Determine.
        /// </summary>
        public static bool IsFreeVersion()
        {
            return (Edition.Determine() == Edition.EditionType.Free);
        }

        /// <summary>
        /// While the older licence file still exists, it is rewritten in place and the composite
        /// block is not touched. Otherwise the key goes to the License block, and ReadLicenseFile
        /// later moves the older file's value over.
        /// </summary>
        public static void SaveLicenseFile(string str_Key)
        {
            if (File.Exists(LicenseFile))
            {
                File.Delete(LicenseFile);
                File.WriteAllText(LicenseFile, EncryptString(str_Key));
            }
            else WriteToCompositeFile(CompositeSecurityBlock.License, str_Key);
        }
        /// <summary>
        /// Reading an older file copies its decoded value into the composite block and deletes the
        /// file, so later reads go to the block. The same pattern repeats in the user, system-info,
        /// computer-name, trial and first-run methods below.
        /// </summary>
        public static string ReadLicenseFile()
        {
            string str_Key = "";
            if (File.Exists(LicenseFile))
            {
                str_Key = File.ReadAllText(LicenseFile);
                str_Key = DecryptString(str_Key);
                WriteToCompositeFile(CompositeSecurityBlock.License, str_Key);
                File.Delete(LicenseFile);
            }
            else
            {
                str_Key = ReadFromCompositeFile(CompositeSecurityBlock.License);
            }
            return str_Key;
        }

        /// <summary>
        /// Same pattern as SaveLicenseFile, for the User block.
        /// </summary>
        public static void SaveUserFile(string str_User)
        {
            if (File.Exists(UserFile))
            {
                File.Delete(UserFile);
                File.WriteAllText(UserFile, EncryptString(str_User));
            }
            else WriteToCompositeFile(CompositeSecurityBlock.User, str_User);
        }
        public static string ReadUserFile()
        {
            string str_User = "";

            if (File.Exists(UserFile))
            {
                str_User = File.ReadAllText(UserFile);
                str_User = DecryptString(str_User);
                WriteToCompositeFile(CompositeSecurityBlock.User, str_User);
                File.Delete(UserFile);
            }
            else
            {
                str_User = ReadFromCompositeFile(CompositeSecurityBlock.User);
            }
            return str_User;
        }

        /// <summary>
        /// Same pattern, for the SystemInfo block. The parameter name does not change what is
        /// stored.
        /// </summary>
        public static void SaveSystemInfoFile(string str_User)
        {
            if (File.Exists(SystemInfoFile))
            {
                File.Delete(SystemInfoFile);
                File.WriteAllText(SystemInfoFile, EncryptString(str_User));
            }
            else WriteToCompositeFile(CompositeSecurityBlock.SystemInfo, str_User);
        }
        public static string ReadSystemInfoFile()
        {
            string str_User = "";

            if (File.Exists(SystemInfoFile))
            {
                str_User = File.ReadAllText(SystemInfoFile);
                str_User = DecryptString(str_User);
                WriteToCompositeFile(CompositeSecurityBlock.SystemInfo, str_User);
                File.Delete(SystemInfoFile);
            }
            else
            {
                str_User = ReadFromCompositeFile(CompositeSecurityBlock.SystemInfo);
            }

            return str_User;
        }

        /// <summary>
        /// Same pattern, for the ComputerName block.
        /// </summary>
        public static void SaveComputerNameFile(string str_User)
        {
            if (File.Exists(ComputerNameFile))
            {
                File.Delete(ComputerNameFile);
                File.WriteAllText(ComputerNameFile, EncryptString(str_User));
            }
            else WriteToCompositeFile(CompositeSecurityBlock.ComputerName, str_User);
        }
        public static string ReadComputerNameFile()
        {
            string str_User = "";

            if (File.Exists(ComputerNameFile))
            {
                str_User = File.ReadAllText(ComputerNameFile);
                str_User = DecryptString(str_User);
                WriteToCompositeFile(CompositeSecurityBlock.ComputerName, str_User);
                File.Delete(ComputerNameFile);
            }
            else
            {
                str_User = ReadFromCompositeFile(CompositeSecurityBlock.ComputerName);
            }

            return str_User;
        }

        /// <summary>
        /// Produces the Base64 text of the string's ASCII bytes, and ASCIIEncoding turns characters
        /// outside ASCII into '?'. DecryptString reverses it, and the older single-value files use
        /// this format.
        /// </summary>
        public static string EncryptString(string str_Temp)
        {
            byte[] encbuff;
            ASCIIEncoding ascEncoding = new ASCIIEncoding();
            encbuff = ascEncoding.GetBytes(str_Temp);
            return Convert.ToBase64String(encbuff);
        }
        /// <summary>
        /// Convert.FromBase64String throws FormatException when the input is not valid Base64.
        /// </summary>
        public static string DecryptString(string str_Temp)
        {
            byte[] decbuff;
            ASCIIEncoding ascEncoding = new ASCIIEncoding();
            decbuff = Convert.FromBase64String(str_Temp);
            return ascEncoding.GetString(decbuff);
        }

        /// <summary>
        /// Uses the current culture's number rules, so text such as a decimal number also passes.
        /// Calling ToString on a null obj throws.
        /// </summary>
        private static bool IsNumeric(Object obj)
        {
            //This method returns true if the object can  
            //be converted to a numeric value,  
            //Otherwise it returns false.  
            Double val;
            if(Double.TryParse(obj.ToString(),out val))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        //License Key Methods
        public static bool CheckLicenseKey(string str_Key)
        {
            // Any exception, including one from a null key, is shown in a message box, and the
            // method then falls through to false.
            try
            {
                //1234567812345678
                str_Key = str_Key.Replace("-", "");
                // Length is checked after dashes are removed, so keys written as dash-separated
                // groups of digits also pass.
                if (IsNumeric(str_Key) == true && str_Key.Length == 16)
                {
                    double lngKey = Convert.ToDouble(str_Key);
                    if (lngKey > 0)
                    {
                        // A key is valid only when its value is an exact multiple of int_Div,
                        // which gives a remainder of 0.
                        lngKey = Math.IEEERemainder(lngKey, int_Div);
                        if (lngKey == 0)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error checking license key: " + ex.Message);
            }
            return false;

        }

        //Trial Methods
        public static bool IsTrialExpired()
        {
            // Migrates an older trial file the same way as the Read methods, then compares the
            // count before the ';' with TrialPeriod.
            string dat=null;

            if (File.Exists(TrialCounterFile))
            {
                dat = File.ReadAllText(TrialCounterFile);
                dat = DecryptString(dat);
                WriteToCompositeFile(CompositeSecurityBlock.TrialCounter, dat);
                File.Delete(TrialCounterFile);
            }
            else
            {
                dat = ReadFromCompositeFile(CompositeSecurityBlock.TrialCounter);
            }

            // No stored counter means the trial has not begun, which counts as not expired.
            if (!String.IsNullOrEmpty(dat))
            {
                // Split the two components, the day counter and the last incremented date.
                string[] filedata = dat.Split(';');
                int daycounter = Convert.ToInt32(filedata[0]);
                
                if (daycounter >= TrialPeriod)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null outside the Pro_Trial edition or when no counter is stored; otherwise it
        /// returns TrialPeriod minus the stored count. Unlike IsTrialExpired, it reads only the
        /// composite block.
        /// </summary>
        public static int? TrialDaysRemaining()
        {
            if (Edition.Determine() != Edition.EditionType.Pro_Trial) return null;
            string dat = ReadFromCompositeFile(CompositeSecurityBlock.TrialCounter);
            if (!String.IsNullOrEmpty(dat))
            {
                string[] filedata = dat.Split(';');
                int daycounter = Convert.ToInt32(filedata[0]);
                return (TrialPeriod - daycounter);
            }
            return null;
        }
   
        /// <summary>
        /// Adds one for each calendar day between the stored date and today, then stores the new
        /// count with today's date. Because of this, several calls on one day count that day only
        /// once.
        /// </summary>
        public static void UpdateTrialCounter()
        {
            
            if (IsTrialExpired() == true) //Already expired, no need to update the counter.
            {                
                return;
            }
            
            // A first call with no stored data starts the count at 1.
            int daycounter = 1;

            string dat = null;

            if (File.Exists(TrialCounterFile))
            {
                dat = File.ReadAllText(TrialCounterFile);
                dat = DecryptString(dat);
                // No copy is written into the block here, because the block is written at the end
                // of the method anyway.
                File.Delete(TrialCounterFile);
            }
            else
            {
                dat = ReadFromCompositeFile(CompositeSecurityBlock.TrialCounter);
            }

            if (!String.IsNullOrEmpty(dat))
            {
                // Split the two components, the day counter and the last incremented date.
                string[] filedata = dat.Split(';');
                daycounter = Convert.ToInt32(filedata[0]);
                // Parses with the current culture, which matches the dd-MMM-yyyy text written
                // below with the same culture.
                DateTime lastdate = DateTime.Parse(filedata[1]);

                // Each day since the last incremented date is counted.
                while (lastdate < DateTime.Today)
                {
                    // Example: a stored count of 3 dated two days before today becomes 5, while a
                    // count dated today stays at 3.
                    lastdate = lastdate.AddDays(1);
                    daycounter++;
                }
            }
            // The count and today's date are stored together as count;date.
            string daycountdata = daycounter.ToString() + ";" + DateTime.Today.ToString("dd-MMM-yyyy");
            WriteToCompositeFile(CompositeSecurityBlock.TrialCounter, daycountdata);
        }

        /// <summary>
        /// The date is stored as dd/MM/yyyy with the invariant culture, the form ReadFirstRunDate
        /// splits on '/'.
        /// </summary>
        public static void SaveFirstRunDate(DateTime date)
        {
            if (File.Exists(FirstRunDateFile))
            {
                File.Delete(FirstRunDateFile);
                File.WriteAllText(FirstRunDateFile, EncryptString(date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture)));
            }
            else
                WriteToCompositeFile(CompositeSecurityBlock.FirstRundate, date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
        }
        
        /// <summary>
        /// Returns null when nothing is stored, and migrates an older file the same way as the
        /// other Read methods.
        /// </summary>
        public static DateTime? ReadFirstRunDate()
        {
            DateTime? date = null;
            string str_Data = null;

            if (File.Exists(FirstRunDateFile))
            {
                str_Data = File.ReadAllText(FirstRunDateFile);
                str_Data = DecryptString(str_Data);
                WriteToCompositeFile(CompositeSecurityBlock.FirstRundate, str_Data);
                File.Delete(FirstRunDateFile);                
            }
            else
            {
                str_Data = ReadFromCompositeFile(CompositeSecurityBlock.FirstRundate);
            }

            if (!String.IsNullOrEmpty(str_Data))
            {
                // Fields are taken by position (day, month, year) from the dd/MM/yyyy form written
                // by SaveFirstRunDate.
                string[] ds = str_Data.Split('/');
                int year = Convert.ToInt32(ds[2]);
                int month = Convert.ToInt32(ds[1]);
                int day = Convert.ToInt32(ds[0]);
                date = new DateTime(year, month, day);
            }
            return date;
        }

        /// <summary>
        /// The result is the key for every Encrypt and Decrypt call on CompositeFile, so a change
        /// of host or domain name changes the key used to read the blocks.
        /// </summary>
        private static string GetComputerName()
        {           
            string sDomainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
            string hostName = Dns.GetHostName();
            string compName = Application.ProductName;
            // Appends the domain only when the host name does not already contain it, so a host
            // name that already carries the domain is used as it is.
            if (!hostName.Contains(sDomainName)) // if hostname does not already include domain name
            {
                compName = hostName + "." + sDomainName;
            }
            else
                compName = hostName;
            return compName;
        }
    }
}
