/*
 * Appends each message, prefixed with the local time in brackets, to errors.txt in the assembly's
 * folder. Callers reach it through a lazily created shared instance, and SettingsBase reports its
 * caught exceptions here.
 */
using System;
using System.IO;
using System.Runtime.Remoting.Contexts;
using System.Windows;

namespace utils
{
    [Synchronization]
    public class Tracer : ITracer
    {
        static Tracer _instance = null;

        public static Tracer Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Tracer();
                }

                return _instance;
            }
            set
            {
                _instance = value;
            }
        }

        public Tracer()
        {
        }

        public void Trace(string input)
        {
            string traceErrorLogFile = Path.Combine(SettingsBase.GetAppDir(), "errors.txt");

            // No newline is added, so successive messages run together unless each input ends with
            // one.
            File.AppendAllText(traceErrorLogFile, " [ " + DateTime.Now.ToString() + " ] " + input);
        }
    }
}
