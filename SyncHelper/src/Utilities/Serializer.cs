/*
 * Converts objects to and from XML text with XmlSerializer, and writes or reads whole projects and
 * snapshots as binary files with BinaryFormatter. Binary reads go through ProgramTypesBinder,
 * which resolves each type named in the file and stops the read with a SerializationException on
 * any type outside its allowed set.
 */
using System;
using System.IO;

namespace SyncHelper.Utilities
{
    public static class Serializer
    {
        public static string SerializeObjectToXML(object obj)
        {
            StringWriter objWriter = new StringWriter();
            // The serializer is built for the object's runtime type, so a derived object writes
            // its own members, and a null obj throws on GetType.
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(obj.GetType());
            serializer.Serialize(objWriter, obj);
            return objWriter.ToString();
        }

        public static void SerializeObjectToFile(String filename, object objectToSerialize)
        {
            // A failure reaches the caller, and the file is closed either way.
            using (Stream saveFile = File.Open(filename,FileMode.Create))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bin = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bin.Serialize(saveFile, objectToSerialize);
            }
        }

        public static object DeserializeObject(string SerializedXML, Type ObjectType)
        {
            StringReader objReader = new StringReader(SerializedXML);
            System.Xml.Serialization.XmlSerializer deserializer = new System.Xml.Serialization.XmlSerializer(ObjectType);
            object newobj = deserializer.Deserialize(objReader);
            return newobj;
        }

        public static object DeserializeObjectFromXML(string XMLFileName, Type ObjectType)
        {
            // Reads the whole file into memory, then parses it the same way DeserializeObject
            // does.
            String objXML = System.IO.File.ReadAllText(XMLFileName);
            StringReader objReader = new StringReader(objXML);
            System.Xml.Serialization.XmlSerializer deserializer = new System.Xml.Serialization.XmlSerializer(ObjectType);
            object newobj = deserializer.Deserialize(objReader);
            return newobj;
        }

        

        public static SyncProject DeSerializeProjectFromFile(String filename)
        {
            SyncProject savedProject;
            // FileMode.Open throws if the file is missing, and a file whose root object isn't a
            // SyncProject fails at the cast.
            using (Stream saveFile = File.Open(filename, FileMode.Open))
            { // Read -->
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bin = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bin.Binder = new ProgramTypesBinder();
                savedProject = (SyncProject)bin.Deserialize(saveFile);
            }
            return savedProject;
        }

        public static SyncPlan DeSerializeSnapShotFromFile(String filename)
        {
            SyncPlan savedPlan;
            using (Stream saveFile = File.Open(filename, FileMode.Open))
            { // Read -->
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bin = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bin.Binder = new ProgramTypesBinder();
                savedPlan = (SyncPlan)bin.Deserialize(saveFile);
            }
            return savedPlan;
        }

        /// <summary>
        /// Lets a project or snapshot file bring in only the types such files hold: this
        /// assembly's own, and Hashtables, Lists and plain values. Any other type stops the read.
        /// </summary>
        private sealed class ProgramTypesBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Passing true makes a name that can't be resolved throw instead of returning
                // null.
                Type type = Type.GetType(typeName + ", " + assemblyName, true);
                // For a List<T>, the element type is checked in place of List itself.
                // List<SyncFile> passes on SyncFile, while a List of Lists is judged by its inner
                // List and refused.
                Type item = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>) ? type.GetGenericArguments()[0] : type;
                if (item.Assembly != typeof(ProgramTypesBinder).Assembly && item != typeof(System.Collections.Hashtable) && item != typeof(string) && !item.IsPrimitive)
                    throw new System.Runtime.Serialization.SerializationException("Type not allowed in a project file: " + typeName);
                return type;
            }
        }
    }
}
