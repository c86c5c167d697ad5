using System.IO;
using System.Xml.Serialization;

namespace ErthaBase.utility
{
    /// <summary>
    /// Writes an object to an XML file and reads it back, with XmlSerializer.
    /// </summary>
    public static class SerializationUtility
    {
        public static bool SerializeToFile<T>(string file, T oggetto)
        {
            using (StreamWriter w = new StreamWriter(file))
            {
                new XmlSerializer(typeof(T)).Serialize(w, oggetto);
            }
            return true;
        }

        public static T DeSerializeFromFile<T>(string file)
        {
            using (StreamReader r = new StreamReader(file))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(r);
            }
        }
    }
}
