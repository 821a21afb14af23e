/*
 * Saves and loads a settings object as XML in settings.xml beside the executing assembly. Saving
 * uses XmlSerializer for the static type T; loading reads from a given path or from that default
 * file. Every exception is caught and passed to Tracer, so a failed save has no other visible
 * effect and a failed load returns null.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Reflection;

namespace utils
{
    public class SettingsBase
    {
        static string test_helper_settings = "test_helper_settings.txt";

        public SettingsBase()
        {
        }

        public static string GetAppDir()
        {

            // Location is the loaded assembly file's path, so the result is that file's folder,
            // not the process working directory.
            string assembly_path = Assembly.GetExecutingAssembly().Location;
           return  Path.GetDirectoryName(assembly_path);

        }


        public static void SerializeToXML<T>(T settings)
        {

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                // StreamWriter replaces any existing settings.xml rather than appending to it.
                using (TextWriter w = new StreamWriter(Path.Combine(GetAppDir(), "settings.xml")))
                {
                    serializer.Serialize(w, settings);
                    w.Close();
                }
            }
            catch (Exception ex)
            {
                Tracer.Instance.Trace(ex.ToString());
            }
        }

        public static T DeserializeFromXML<T>(string source) where T : class
        {
            try
            {
                using (TextReader r = new StreamReader(source))
                {
                    XmlSerializer deserializer = new XmlSerializer(typeof(T));
                    // The file must hold XML for the same type T that was saved, or Deserialize
                    // throws and the method returns null.
                    return (T)deserializer.Deserialize(r);
                }
            }
            catch (Exception ex)
            {
                Tracer.Instance.Trace(ex.ToString());
            }
            return null;
        }

        public static T DeserializeFromXML<T>() where T : class
        {
            try
            {
                // Builds the same folder that GetAppDir returns. The inner overload catches its
                // own errors, so this catch only sees failures in resolving the path.
                string dir = Assembly.GetExecutingAssembly().Location;
                dir = Path.GetDirectoryName(dir);
                return DeserializeFromXML<T>(Path.Combine(dir, "settings.xml"));
            }
            catch (Exception ex)
            {
                Tracer.Instance.Trace(ex.ToString());
            }
            return null;
        }

        public void DeleteHelperFile()
        {
        }

        public void UpdateCurrentDirectory()
        {
        }

        public static void SetCurrentDirectory(string app_dir, string dir)
        {
            
        }
    }
}
