/*
 * Wraps a char so that XmlSerializer reads and writes it as the text of an element, with implicit
 * conversions to and from char.
 */
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public struct CharXmlSerializable : IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            var value = reader.ReadElementContentAsString();
            // Keeps only the first character, so AB reads as A; an empty element makes First throw
            // InvalidOperationException.
            Value = value.First();
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteString(Value.ToString());
        }

        public static implicit operator char(CharXmlSerializable serializable)
        {
            return serializable.Value;
        }

        public static implicit operator CharXmlSerializable(char c)
        {
            return new CharXmlSerializable { Value = c };
        }

        /// <summary>
        /// Defaults to the null character when unset.
        /// </summary>
        public char Value { get; set; }
    }
}
