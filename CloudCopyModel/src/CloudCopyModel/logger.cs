/*
 * Echoes a message to the console and appends it with a timestamp to a log file.
 */
using System;

namespace CloudCopyModel
{
    public class logger
    {
        /// <summary>
        /// вывод ошибки в файл
        /// </summary>
        /// <param name="msg">текст ошибки</param>
        public void LogMessageToFile(string msg)
        {
            try
            {
                Console.WriteLine(msg);
                // The relative name resolves against the working directory; AppendText creates the
                // file when it is absent.
                System.IO.StreamWriter writer = System.IO.File.AppendText("CloudCopyModel.log");
                try
                {
                    string logLine = String.Format("{0:G}: {1}.", System.DateTime.Now, msg);
                    writer.WriteLine(logLine);
                }
                finally
                {
                    writer.Close();
                }
            }
            catch (Exception e)
            {
                // Write failures are only reported on the console, not rethrown.
                Console.WriteLine("LOG FILE ERROR: {0}", e.Message);
            }
        }
    }
}
