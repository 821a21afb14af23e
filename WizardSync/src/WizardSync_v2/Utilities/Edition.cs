/*
 * Decides whether the program runs as the professional, trial or free edition, based on a license
 * key, a user record and a trial day counter stored on disk. Each value lives in its own 2048-byte
 * block of one composite file and is encrypted with the machine's host and domain name as the key.
 * Older single-value files hold Base64 text; the first read copies the value into its block and
 * deletes the old file. Determine reads the user and license values and checks the key, then the
 * trial counter, while UpdateTrialCounter advances that counter by the days passed since the date
 * last stored.
 */
using System;
using System.Windows.Forms;
using System.IO;
using SyncHelper.Utilities;
using SyncHelper.ViewModels;
using System.Reflection;
using System.Text;
using System.Globalization;
using System.Security.Principal;
using System.Net.NetworkInformation;
using System.Net;

namespace WizardSync_v2.Utilities {
    public static class Edition {
        #region Member Variables
        /// <summary>
        /// A key passes CheckLicenseKey only when its 16-digit number divides evenly by this value.
        /// </summary>
        private static int int_Div = 1234;
        /// <summary>
        /// Legacy single-value files (license, trial counter, user) are moved into CompositeFile
        /// blocks once they are read.
        /// </summary>
        private static string LicenseFile = Globals.LocalUserAppDataPath() + @"\misc2.dat";
        private static string TrialCounterFile = Globals.LocalUserAppDataPath() + @"\misc6.dat";
        private static string CompositeFile = Globals.LocalUserAppDataPath() + @"\composite.dat";
        private static string UserFile = Globals.LocalUserAppDataPath() + @"\user.dat";
        /// <summary>
        /// Counted days after which the trial expires; TrialDaysRemaining also subtracts from this.
        /// </summary>
        private const int TrialPeriod = 15;
        #endregion

        #region Helpers

        public static string Version
        {
            get
            {
                System.Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                return version.Major + "." + version.Minor + "." + version.Build;
            }
        }

        #endregion

        #region Composite Detection

        /// <summary>
        /// Each value is a block number, and the block starts at value * 2048 bytes. Value 4 is
        /// unused, but TrialCounter = 6 still needs the file to reach 7 * 2048 bytes.
        /// </summary>
        private enum CompositeSecurityBlock
        {
            ComputerName    = 0,
            SystemInfo      = 1,
            License         = 2,
            User            = 3,
            FirstRundate    = 5,
            TrialCounter    = 6
        }

        #region Create Composite File

        /// <summary>
        /// Runs only when the file is missing, so an existing file and its blocks are left
        /// untouched.
        /// </summary>
        private static void PrepareCompositeFile()
        {
            if( File.Exists (CompositeFile) == false) {
                using (FileStream fs = File.Create(CompositeFile)) {
                    Random rand = new Random(System.DateTime.Now.Millisecond);
                    // Writes 14336 bytes with values 48 to 122, which covers blocks 0 through 6.
                    for (int i = 0; i < 7 * 2048; fs.WriteByte((byte)rand.Next(48, 123)), i++);
                    fs.Close();
                    Tracking.Record(Tracking.EventType.DebuggingInformation, "New Install Detected");
                }
            }
        }

        /// <summary>
        /// Block layout: a delimiter byte, the encrypted length text and the delimiter again from
        /// offset 0, then the encrypted payload from offset 123.
        /// </summary>
        private static void WriteToCompositeFile(CompositeSecurityBlock blockIndex, string payload) {
            PrepareCompositeFile();

            string data = Encryption.Encrypt(payload, GetComputerName());

            // The payload must fit in the 2048 - 123 = 1925 bytes after the header area; a longer
            // one throws before the file is opened.
            if (data.Length > 2048 - 123) {
                throw new InvalidOperationException("Unexpected composite file component length.");
            }

            // OpenWrite does not truncate, so bytes past the written header and payload keep their
            // earlier or random values.
            using (FileStream fs = File.OpenWrite(CompositeFile)) {
                string txtLength = Encryption.Encrypt(data.Length.ToString(CultureInfo.InvariantCulture), GetComputerName());

                // Uses the first byte value from 48 upward that does not occur in the length text,
                // so the reader can find the closing delimiter. For example, if the text contains
                // 48 but not 49, then 49 is used.
                byte x = 48;
                while (txtLength.IndexOf(Encoding.ASCII.GetString(new byte[] { x })) > -1) {
                    x++;
                }
                txtLength = String.Format("{0}{1}{0}", Encoding.ASCII.GetString(new byte[] { x }), txtLength);
                byte[] txt = Encoding.ASCII.GetBytes(txtLength);
                fs.Seek(((int)blockIndex) * 2048, SeekOrigin.Begin);
                fs.Write(txt, 0, txt.Length);

                byte[] block = Encoding.ASCII.GetBytes(data);
                // The payload always starts at offset 123, whatever the length of the header.
                fs.Seek(((int)blockIndex) * 2048 + 123, SeekOrigin.Begin);
                fs.Write(block, 0, block.Length);
            }
        }

        #endregion

        /// <summary>
        /// Reverses WriteToCompositeFile. It returns an empty string when the file is missing, when
        /// the closing delimiter is not within the 122 bytes after the opening one, or when either
        /// decryption returns null.
        /// </summary>
        private static string ReadFromCompositeFile(CompositeSecurityBlock blockIndex)
        {
            if (File.Exists(CompositeFile) == true)
            {
                using (FileStream fs = File.OpenRead(CompositeFile))
                {
                    byte[] dataBytes = new byte[1];
                    // The block's first byte is the delimiter chosen when the block was written.
                    fs.Seek(0x800 * (int)blockIndex, SeekOrigin.Begin);
                    fs.Read(dataBytes, 0, 1);
                    byte x = dataBytes[0];

                    dataBytes = new byte[122];
                    fs.Seek(0x800 * ((int)blockIndex) + 1, SeekOrigin.Begin);
                    fs.Read(dataBytes, 0, 122);
                    String dataString = Encoding.ASCII.GetString(dataBytes);
                    if (dataString.IndexOf(Encoding.ASCII.GetString(new[] { x })) == -1)
                        return string.Empty;

                    dataString = dataString.Substring(0, dataString.IndexOf(Encoding.ASCII.GetString(new[] { x })));
                    String lengthS = Encryption.Decrypt(dataString, GetComputerName());
                    if (lengthS == null) return string.Empty;

                    // int.Parse throws if the decrypted length text is not an integer; nothing
                    // here catches it.
                    int length = int.Parse(lengthS);
                    dataBytes = new byte[length];
                    fs.Seek(0x800 * ((int)blockIndex) + 123, SeekOrigin.Begin);
                    // Reads exactly the stored number of encrypted payload bytes from offset 123.
                    fs.Read(dataBytes, 0, length);

                    dataString = Encoding.ASCII.GetString(dataBytes);

                    String Data = Encryption.Decrypt(dataString, GetComputerName());
                    if (Data == null) return string.Empty;

                    return Data;
                }

            }
            else
                return string.Empty;
        }

        #endregion

        #region Public Functions

        #region Determine version (Free/Professional)
        /// <summary>
        /// Determine the edition of the product (trial/pro/free).
        /// License Check -> Trial Expired -> Free Version
        /// Correspondingly, trial expired yet no license in computer defaults to free version.
        /// </summary>
        /// <returns></returns>
        public static EditionType Determine()
        {
            // Reading these values also migrates any legacy user or license file.
            string user = ReadUserFile();
            string licenseKey = ReadLicenseFile();

            // A valid key gives Professional whatever the trial state.
            if (CheckLicenseKey(licenseKey)) return EditionType.Professional;
            // Free needs both a non-blank user record and an expired trial; with no user record,
            // an expired counter still yields Pro_Trial.
            if (!String.IsNullOrWhiteSpace(user) && IsTrialExpired()) return EditionType.Free;
            return EditionType.Pro_Trial;
        }

        public enum EditionType
        {
            Pro_Trial = 1,
            Free = 2,
            Professional = 3,
        }

        #endregion

        #region Check to see if installed version is free or pro

        /// <summary>
        /// Goes through Determine, so it reads the files and may migrate legacy ones.
        /// </summary>
        public static Boolean IsFreeVersion()
        {
            return Determine() == EditionType.Free;
        }

        #endregion

        #region License File

        #region Write license file
        /// <summary>
        /// Save the given license key to the license file
        /// </summary>
        /// <param name="str_Key"></param>
        public static void SaveLicenseFile(String str_Key)
        {
            // If a legacy file exists, the key is written back into it as Base64, and the next
            // ReadLicenseFile moves it into the composite block.
            if (File.Exists(LicenseFile))
            {
                File.Delete(LicenseFile);
                File.WriteAllText(LicenseFile, EncryptString(str_Key));
            }
            else
            {
                WriteToCompositeFile(CompositeSecurityBlock.License, str_Key);
            }
        }

        #endregion Write license file

        #region Read license file

        /// <summary>
        /// Returns an empty string when neither the legacy file nor the composite block holds a
        /// key.
        /// </summary>
        public static String ReadLicenseFile()
        {
            string licenseKey = "";

            if( File.Exists( LicenseFile ) )
            {
                licenseKey = File.ReadAllText( LicenseFile );
                licenseKey = DecryptString( licenseKey );

                // MIGRATION: Write to Composite File and Delete LicenseFile.
                WriteToCompositeFile(CompositeSecurityBlock.License, licenseKey);
                File.Delete(LicenseFile);
            }
            else
            {
                licenseKey = ReadFromCompositeFile(CompositeSecurityBlock.License);
            }

            return licenseKey;

        }

        #endregion

        #region Encrypt/Decrypt String

        /// <summary>
        /// Only Base64 of the ASCII bytes, with no key; ASCIIEncoding turns non-ASCII characters
        /// into '?'.
        /// </summary>
        public static String EncryptString( String str_Temp )
        {
            ASCIIEncoding ascii = new ASCIIEncoding();
            byte[] byte_code;
            byte_code = ascii.GetBytes( str_Temp );
            return Convert.ToBase64String( byte_code );
        }

        /// <summary>
        /// Convert.FromBase64String throws FormatException on text that is not valid Base64.
        /// </summary>
        public static String DecryptString( String str_Temp )
        {
            ASCIIEncoding ascii = new ASCIIEncoding();
            byte[] byte_code;
            byte_code = Convert.FromBase64String( str_Temp );
            return ascii.GetString( byte_code );
        }

        #endregion

        #endregion

        #region Check license

        /// <summary>
        /// Uses double.TryParse with the current culture, so signs and decimal separators are
        /// accepted as well as digits.
        /// </summary>
        private static Boolean IsNumeric( Object obj )
        {
            Double dblTemp;
            if( double.TryParse( obj.ToString(), out dblTemp ) )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Dashes are removed first, then the key must be 16 numeric characters, positive and
        /// divisible by int_Div. For example, "0000-0000-0000-2468" becomes 2468 = 2 * 1234, giving
        /// remainder 0 and true. An empty key fails IsNumeric and returns false quietly.
        /// </summary>
        public static Boolean CheckLicenseKey( String str_Key)
        {
            try
            {
                str_Key = str_Key.Replace( "-", "" );
                if( IsNumeric( str_Key ) && str_Key.Length == 16 )
                {
                    Double dbl_Div = Convert.ToDouble( str_Key );
                    if( dbl_Div > 0 )
                    {
                        dbl_Div = Math.IEEERemainder( dbl_Div, int_Div );
                        if( dbl_Div == 0 )
                        {
                            return true;
                        }
                    }
                }
            }
            catch( Exception ex )
            {
                // Any exception, for example a null key in Replace, shows a message box and then
                // returns false.
                MessageBox.Show( "Error checking license key: " + ex.Message );
            }

            return false;
        }

        #endregion

        #region Trial period

        #region "Check trial expired"
        /// <summary>
        /// Check if trial expired
        /// </summary>
        /// <returns></returns>
        public static Boolean IsTrialExpired()
        {
            // The counter text has the form "count;date", and the trial expires once count reaches
            // TrialPeriod. A missing counter means not expired, while a non-numeric count makes
            // Convert.ToInt32 throw.
            String trialIndicator = null;

            if( File.Exists( TrialCounterFile ) )
            {
                trialIndicator = File.ReadAllText( TrialCounterFile );
                trialIndicator = DecryptString( trialIndicator );

                // MIGRATION: Write to Composite File and Delete MiscFile6.
                WriteToCompositeFile(CompositeSecurityBlock.TrialCounter, trialIndicator);
                File.Delete(TrialCounterFile);
            }
            else
            {
                trialIndicator = ReadFromCompositeFile(CompositeSecurityBlock.TrialCounter);
            }

            

            if(!string.IsNullOrEmpty(trialIndicator) )
            {
                string[] xStr = trialIndicator.Split( ';' );
                int cntr = Convert.ToInt32( xStr[ 0 ] );
                if( cntr >= TrialPeriod )
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Obtain trial days remaining
        /// </summary>
        /// <returns></returns>
        public static Int32? TrialDaysRemaining()
        {
            // Returns null for Professional and Free, and also when no counter is stored.
            if (Determine() != EditionType.Pro_Trial) {
                return null;
            }

            string trialIndicator = null;
            trialIndicator = ReadFromCompositeFile(CompositeSecurityBlock.TrialCounter);

            if (!String.IsNullOrEmpty(trialIndicator)) {
                string[] xStr = trialIndicator.Split(';');
                int daysUsed = Convert.ToInt32(xStr[0]);
                // For example, a stored count of 4 gives 15 - 4 = 11.
                return TrialPeriod - daysUsed;
            }

            return null;
        }

        #endregion

        #region Update Trial Counter
        /// <summary>
        /// Does nothing once the trial has expired. Without a stored record the count starts at 1.
        /// Otherwise one day is added for each day from the stored date up to today, so a count of
        /// 3 stored two days ago becomes 5, and a second call on the same day leaves it unchanged.
        /// </summary>
        public static void UpdateTrialCounter()
        {
            if (!IsTrialExpired())
            {
                int cntr = 1;
                string trialIndicator = null;

                // MIGRATION: Write to Composite File and Delete MiscFile6.
                if (File.Exists(TrialCounterFile))
                {
                    trialIndicator = File.ReadAllText(TrialCounterFile);
                    trialIndicator = DecryptString(trialIndicator);
                    File.Delete(TrialCounterFile);
                }
                else
                {
                    trialIndicator = ReadFromCompositeFile(CompositeSecurityBlock.TrialCounter);
                }

                if (!string.IsNullOrEmpty(trialIndicator))
                {
                    string[] xStr = trialIndicator.Split(';');
                    cntr = Convert.ToInt32(xStr[0]);
                    // DateTime.Parse uses the current culture, matching the current-culture
                    // "dd-MMM-yyyy" text written below.
                    DateTime dt = DateTime.Parse(xStr[1]);

                    // If the stored date is today or later, the loop does not run, so the count
                    // stays the same and only the date is set to today.
                    while (dt < DateTime.Today)
                    {
                        dt = dt.AddDays(1);
                        cntr += 1;
                    }
                }

                string updatedTrialIndicator = cntr.ToString() + ";" + DateTime.Today.ToString("dd-MMM-yyyy");
                // This is also where a legacy counter read above ends up in the composite block,
                // after it has been advanced.
                WriteToCompositeFile(CompositeSecurityBlock.TrialCounter, updatedTrialIndicator);
            }
        }
        #endregion

        #endregion

        #region User File

        #region Read user file

        /// <summary>
        /// Follows the same migration pattern as ReadLicenseFile, using the User block.
        /// </summary>
        public static String ReadUserFile()
        {
            string user = "";
            if (File.Exists(UserFile))
            {
                user = File.ReadAllText(UserFile);
                user = DecryptString(user);

                // MIGRATION: Write to Composite File and Delete UserFile.
                WriteToCompositeFile(CompositeSecurityBlock.User, user);
                File.Delete(UserFile);
            }
            else
            {
                user = ReadFromCompositeFile(CompositeSecurityBlock.User);
            }

            return user;
        }

        #endregion

        #endregion

        #endregion

        #region Misc Functions

        /// <summary>
        /// The result is the encryption key for every composite block, so stored values are tied to
        /// the current host and domain names.
        /// </summary>
        private static string GetComputerName()
        {
            string domainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
            string hostName = Dns.GetHostName();
            string computerName = Application.ProductName;

            // With an empty domain name, Contains("") is true and the result is just the host
            // name; otherwise the host name gets "." plus the domain unless it already contains
            // it.
            if (!hostName.Contains(domainName))
                computerName = (hostName + "." + domainName);
            else
                computerName = hostName;

            return computerName;
        }

        public static bool IsAdministrator()
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            // Checks whether the current Windows identity is in the built-in Administrators role.
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        #endregion
    }
}
