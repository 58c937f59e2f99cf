/*
 * Wraps a char so XmlSerializer stores it as one text character instead of its default numeric
 * form. Implicit conversions in both directions let it stand in for char.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Linq;
// ReSharper disable UnusedAutoPropertyAccessor.Global
// ReSharper disable UnusedMember.Global

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Serializers
{
	public struct CharXmlSerializable: IXmlSerializable
	{
		public char Value { get; set; }

		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(System.Xml.XmlReader reader)
		{
			var str = reader.ReadElementContentAsString();
			// Only the first character is kept, so "abc" reads as 'a', and empty content makes
			// First throw InvalidOperationException.
			Value = str.First();
		}

		public void WriteXml(System.Xml.XmlWriter writer)
		{
			writer.WriteString(Value.ToString());
		}

		public static implicit operator char(CharXmlSerializable serializable) => serializable.Value;

		public static implicit operator CharXmlSerializable(char c) => new CharXmlSerializable{Value = c};
	}
}
