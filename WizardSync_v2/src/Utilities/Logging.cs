/*
 * Copies log items queued in SyncLogging into two static queues, then drains them. One queue goes
 * to the View Log pane in coloured batches. The other is appended line by line to an hourly file
 * under the user's app data folder. Console items left over when the time budget runs out stay
 * queued for the next ProcessLog call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Newtonsoft.Json;
using SyncHelper;

namespace WizardSync_v2.Utilities
{
  public static class Logging
  {
    public static List<LogItem> arr_CurrentLog = new List<LogItem>();
    public static List<LogItem> arr_PendingFileLogs = new List<LogItem>();
    public static List<LogItem> arr_PendingConsoleLogs = new List<LogItem>();
    /// <summary>
    /// The trailing backslash lets WriteToFile append the file name directly.
    /// </summary>
    public static string str_LogFolder = SyncHelper.Utilities.Globals.LocalUserAppDataPath() + @"\WizardSyncLogs\";

    public static void WriteToFile(string str_Text)
    {
      if (!Directory.Exists(str_LogFolder))
      {
        Directory.CreateDirectory(str_LogFolder);
      }

      // The hour in the name starts a new file each hour, e.g. a write at 14:05 goes to the file
      // ending "_14.log"; Append creates the file if it is absent.
      FileStream fs = new FileStream(str_LogFolder + DateTime.Now.ToString("yyyy-MM-dd_HH") + ".log", FileMode.Append);
      StreamWriter sw = new StreamWriter(fs);
      sw.WriteLine(str_Text);
      sw.Close();
      fs.Close();

    }

    public static void ProcessLog()
    {
      LogItem logItem;
      try
      {
        // Taking from index 0 and then removing it hands each pending item to both queues exactly
        // once, in order.
        while (SyncLogging.PendingLogs.Count > 0)
        {
          logItem = SyncLogging.PendingLogs[0];
          arr_PendingConsoleLogs.Add(logItem);
          arr_PendingFileLogs.Add(logItem);
          SyncLogging.PendingLogs.RemoveAt(0);
        }
      }
      catch
      {

      }

      // The View Log pane takes at most a tenth of a second a call, and the rest waits for the
      // next one, so the window takes input while a run logs: Mono's RichTextBox measures the
      // text again at each append, slower than a run logs. Lines of one level go in one append.
      System.Diagnostics.Stopwatch sw_Console = System.Diagnostics.Stopwatch.StartNew();
      while (arr_PendingConsoleLogs.Count > 0 && sw_Console.ElapsedMilliseconds < 100)
      {
        try
        {
          logItem = arr_PendingConsoleLogs[0];
          int int_Lines = 1;
          string str_Text = logItem.LogText + "\r\n";
          // Batches up to 20 consecutive lines of the first line's level; e.g. 25 DEBUG lines take
          // two appends, of 20 and then 5.
          while (int_Lines < arr_PendingConsoleLogs.Count && int_Lines < 20 && arr_PendingConsoleLogs[int_Lines].Level == logItem.Level)
          {
            str_Text += arr_PendingConsoleLogs[int_Lines++].LogText + "\r\n";
          }
          // ToUpper makes the match case-insensitive; any other level shows blue.
          if (logItem.Level.ToUpper() == "DEBUG")
          { Globals.frm_Main.obj_Navigator.obj_Log.txt_Log.SelectionColor = Color.Green; }
          else if (logItem.Level.ToUpper() == "ERROR")
          { Globals.frm_Main.obj_Navigator.obj_Log.txt_Log.SelectionColor = Color.Red; }
          else
          { Globals.frm_Main.obj_Navigator.obj_Log.txt_Log.SelectionColor = Color.Blue; }
          // Moving the caret to the end makes SelectedText insert after the existing text, in the
          // colour just set.
          Globals.frm_Main.obj_Navigator.obj_Log.txt_Log.SelectionStart = Globals.frm_Main.obj_Navigator.obj_Log.txt_Log.Text.Length;
          Globals.frm_Main.obj_Navigator.obj_Log.txt_Log.SelectedText = str_Text;
          Globals.frm_Main.obj_Navigator.obj_Log.txt_Log.ScrollToCaret();
          // Drops exactly the lines just appended.
          arr_PendingConsoleLogs.RemoveRange(0, int_Lines);
          logItem = null;
        }
        catch
        {
          // On an exception the loop stops and the remaining lines wait for a later call.
          break;
        }
      }

      while (arr_PendingFileLogs.Count > 0)
      {
        try
        {
          logItem = arr_PendingFileLogs[0];
          WriteToFile(logItem.LogText);
          arr_PendingFileLogs.Remove(logItem);
          logItem = null;
        }
        catch
        {
          // A failed write leaves this item and the rest queued for a later call.
          break;
        }
      }

      GC.Collect() ;
      GC.WaitForPendingFinalizers() ;
      GC.Collect() ;

    }

  }

}
