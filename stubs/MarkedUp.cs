// Stand-in for the MarkedUp analytics client (MarkedUp.AnalyticClient): the service can't be had here,
// so each event the program sends is recorded as a line of the local log MarkedUp\events.log in the
// user's local application data folder.
using System;
using System.IO;

namespace MarkedUp
{
    public class TrialConversion
    {
        public string ProductName { get; set; }
        public string CurrentMarket { get; set; }
    }

    public static class AnalyticClient
    {
        private static readonly object obj_Lock = new object();
        private static string str_ApiKey = "";

        public static string LogFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MarkedUp", "events.log"); }
        }

        public static void Initialize(string apiKey) { str_ApiKey = apiKey; Record("Initialize", apiKey); }
        public static void AppStart() { Record("AppStart", null); }
        public static void AppExit() { Record("AppExit", null); }
        public static void SessionEvent(string eventName) { Record("SessionEvent", eventName); }
        public static void EnterPage(string pageName) { Record("EnterPage", pageName); }
        public static void ExitPage(string pageName) { Record("ExitPage", pageName); }
        public static void Error(string message) { Record("Error", message); }
        public static void TrialConversionComplete(TrialConversion conversion)
        {
            Record("TrialConversionComplete", conversion.ProductName + ";" + conversion.CurrentMarket);
        }

        private static void Record(string str_Event, string str_Text)
        {
            lock (obj_Lock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
                File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + str_Event + "\t" + (str_Text ?? "") + Environment.NewLine);
            }
        }
    }
}
