/*
 * Wraps a bool so that XmlSerializer reads and writes it as 1 or 0, with implicit conversions to
 * and from bool.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public struct BooleanZeroOneXmlSerializable : IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            var value = reader.ReadElementContentAsString();
            // Only the exact text 1 reads as true; 0, True, an empty element or any other text
            // reads as false.
            Value = "1".Equals(value, StringComparison.OrdinalIgnoreCase);
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteString(Value ? "1" : "0");
        }

        public static implicit operator bool(BooleanZeroOneXmlSerializable serializable)
        {
            return serializable.Value;
        }

        public static implicit operator BooleanZeroOneXmlSerializable(bool b)
        {
            return new BooleanZeroOneXmlSerializable { Value = b };
        }

        /// <summary>
        /// Defaults to false, so an instance that was never set writes 0.
        /// </summary>
        public bool Value { get; set; }
    }
}
