using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client
{
    internal static class ObjectExtensions
    {
        /// <summary>
        /// Serializes the object to an XML stream.
        /// </summary>
        /// <param name="obj">The object to serialize.</param>
        public static Stream ToXmlStream(this object obj)
        {
            var xns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding its
            // default xsi and xsd namespace declarations to the root element.
            xns.Add(string.Empty, string.Empty);
            var ser = new XmlSerializer(obj.GetType());
            var stream = new MemoryStream();
            ser.Serialize(stream, obj, xns);
            // Rewind so readers start at the XML declaration rather than at the end.
            stream.Seek(0, SeekOrigin.Begin);
            return stream;
        }

        /// <summary>
        /// Serializes the object to an XmlDocument.
        /// </summary>
        /// <param name="obj">The object to serialize.</param>
        public static XmlDocument ToXmlDocument(this object obj)
        {
            // The stream is fully read by Load, so disposing it afterwards leaves the returned
            // document intact.
            using (var stream = obj.ToXmlStream())   
            {
                var doc = new XmlDocument();
                doc.Load(stream);
                return doc;
            }
        }
    }
}
