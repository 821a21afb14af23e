/*
 * Queues timestamped log messages as LogItem entries on the shared static PendingLogs list,
 * locking the list on each add; nothing here reads or clears it.
 */
using System;
using System.Collections.Generic;


namespace SyncHelper
{
    public class LogItem
    {
        public string LogText { get { return str_Log; } set { str_Log = value; } }
        public string Level { get { return str_Level; } set { str_Level = value; } }
        string str_Log = "";
        string str_Level = "";
        public LogItem(){}

        public LogItem(string Text, string Level)
        {
            str_Log = Text;
            str_Level = Level;
        }
    }

    public static class SyncLogging
    {
        #region Log message formatting
        public static void Log(string Text, string Level)
        {
            // Level is stored both in the text and on the item, so readers can filter without
            // parsing.
            string Msg = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - " + Level + " - " + Text;
            lock (PendingLogs) { PendingLogs.Add(new LogItem(Msg, Level)); }
        }
        public static List<LogItem> PendingLogs = new List<LogItem>();
        #endregion
    }
}
