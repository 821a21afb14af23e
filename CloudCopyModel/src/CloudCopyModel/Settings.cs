/*
 * Holds account data and the state of the left and right file browsers, and loads them from
 * settings.xml in the executing assembly's folder, with defaults as the fallback.
 */
using System;
using SysIO = System.IO;
using utils;
using System.IO;
using System.Reflection;

namespace CloudCopyModel
{
    public class Settings : SettingsBase
    {
        public Accounts Accounts = new Accounts();

        public FileBrowserState LeftBrowserState = new FileBrowserState();
        public FileBrowserState RightBrowserState = new FileBrowserState();

        /// <summary>
        /// Both panes start on the My Computer account; XmlSerializer runs this constructor before
        /// applying saved values, so these act only as defaults.
        /// </summary>
        public Settings()
        {
            LeftBrowserState.SelectedAccount = "My Computer";
            RightBrowserState.SelectedAccount = "My Computer";
        }
        public static new Settings DeserializeFromXML2()
        {
            try
            {
                string codeDirectory = Assembly.GetExecutingAssembly().Location;
                codeDirectory = Path.GetDirectoryName(codeDirectory);
                // The path comes from the assembly's location, not from the working directory.
                var filePath = Path.Combine(codeDirectory, "settings.xml");
                using (TextReader textReader = new StreamReader(filePath))
                {
                    var x = new System.Xml.Serialization.XmlSerializer(typeof(Settings));
                    var res = (Settings)x.Deserialize(textReader);
                    return res;
                }
            }
            catch (Exception)
            {
            }
            // Reached after any exception, such as a missing or malformed file, which is
            // discarded.
            return new Settings();

        }
       
    }
}
