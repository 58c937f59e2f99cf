/*
 * Wraps an enum so XmlSerializer reads and writes it as its integer value in invariant culture
 * rather than by member name. Implicit conversions to and from TEnumType let it stand in for the
 * enum.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using Convert = System.Convert;
using System.Globalization;
using System.Linq;
// ReSharper disable UnusedMember.Global
// ReSharper disable UnusedAutoPropertyAccessor.Global

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Serializers
{
	public struct EnumIntSerializer<TEnumType>: IXmlSerializable
	{
		public TEnumType Value { get; set; }

		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(System.Xml.XmlReader reader)
		{
			var str = reader.ReadElementContentAsString();
			int iValue;
			// The TryParse result is ignored: text that doesn't parse leaves iValue at 0, so Value
			// becomes the enum's zero value, while " 2 " parses to 2.
			int.TryParse(str, NumberStyles.Any, CultureInfo.InvariantCulture, out iValue);
			Value = (TEnumType)Enum.ToObject(typeof(TEnumType), iValue);
		}

		public void WriteXml(System.Xml.XmlWriter writer)
		{
			// Writes the member's numeric value, so a member equal to 2 is written as "2".
			writer.WriteString(Convert.ToInt32(Value).ToString(CultureInfo.InvariantCulture));
		}

		public static implicit operator TEnumType(EnumIntSerializer<TEnumType> serializable) => serializable.Value;

		public static implicit operator EnumIntSerializer<TEnumType>(TEnumType enumType) => new EnumIntSerializer<TEnumType> { Value = enumType };
	}
}
