using System;
using System.IO;

namespace SyncHelper.Utilities
{
    public static class Serializer
    {
        public static string SerializeObjectToXML(object obj)
        {
            StringWriter objWriter = new StringWriter();
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(obj.GetType());
            serializer.Serialize(objWriter, obj);
            return objWriter.ToString();
        }

        public static void SerializeObjectToFile(String filename, object objectToSerialize)
        {
            try
            {
                Stream saveFile = File.Open(filename,FileMode.Create);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bin = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bin.Serialize(saveFile, objectToSerialize);
                saveFile.Close();
            }
            catch (Exception obj_Err)
            {
                String str_Err = obj_Err.Message;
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
            String objXML = System.IO.File.ReadAllText(XMLFileName);
            StringReader objReader = new StringReader(objXML);
            System.Xml.Serialization.XmlSerializer deserializer = new System.Xml.Serialization.XmlSerializer(ObjectType);
            object newobj = deserializer.Deserialize(objReader);
            return newobj;
        }

        

        public static SyncProject DeSerializeProjectFromFile(String filename)
        {
            SyncProject savedProject;
            { // Read -->
                Stream saveFile = File.Open(filename, FileMode.Open);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bin = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                savedProject = (SyncProject)bin.Deserialize(saveFile);
                saveFile.Close();
            }
            return savedProject;
        }

        public static SyncPlan DeSerializeSnapShotFromFile(String filename)
        {
            SyncPlan savedPlan;
            { // Read -->
                Stream saveFile = File.Open(filename, FileMode.Open);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bin = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                savedPlan = (SyncPlan)bin.Deserialize(saveFile);
                saveFile.Close();
            }
            return savedPlan;
        }
    }
}
