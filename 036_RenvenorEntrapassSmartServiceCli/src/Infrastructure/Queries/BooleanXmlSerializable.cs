/*
 * Wraps a bool so that XmlSerializer reads and writes it as the words True and False, with
 * implicit conversions to and from bool.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public struct BooleanXmlSerializable : IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Only text equal to True, ignoring case, reads as true; False, 1 or an empty element
            // all read as false.
            var value = reader.ReadElementContentAsString();
            Value = "True".Equals(value, StringComparison.OrdinalIgnoreCase);
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteString(Value ? "True" : "False");
        }

        public static implicit operator bool(BooleanXmlSerializable serializable)
        {
            return serializable.Value;
        }

        public static implicit operator BooleanXmlSerializable(bool b)
        {
            return new BooleanXmlSerializable{Value = b};
        }

        public bool Value { get; set; }
    }
}
