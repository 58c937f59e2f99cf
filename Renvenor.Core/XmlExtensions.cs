/*
 * Deserializes an XML stream into a T, building a fresh XmlSerializer for T on every call.
 */
using System.IO;
using System.Xml.Serialization;

namespace Renvenor
{
    public static class XmlExtensions
    {
        public static T DeserializeXml<T>(this Stream stream)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }
    }
}
