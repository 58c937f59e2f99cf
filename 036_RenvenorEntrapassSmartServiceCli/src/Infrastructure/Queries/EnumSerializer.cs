using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Reads an enum from its member name (any case) or its number, and writes the member name.
    /// An empty element reads as the enum's zero value.
    /// </summary>
    public struct EnumSerializer<T> : IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            var value = reader.ReadElementContentAsString();
            Value = string.IsNullOrWhiteSpace(value) ? default(T) : (T)Enum.Parse(typeof(T), value, true);
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteString(Value.ToString());
        }

        public static implicit operator T(EnumSerializer<T> serializable)
        {
            return serializable.Value;
        }

        public static implicit operator EnumSerializer<T>(T value)
        {
            return new EnumSerializer<T> { Value = value };
        }

        public T Value { get; set; }
    }
}
