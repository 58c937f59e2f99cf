/*
 * Pairs a keypad function name with its integer value; each part is left out of the XML while
 * null.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	[XmlType(AnonymousType = true)]
	[XmlRoot(ElementName = "VirtualKeypadFunctionItem", IsNullable = false, Namespace = "")]
	public class VirtualKeypadFunctionItemDto : DataComponentDto
	{
		[XmlElement(ElementName = "FunctionName")]
		public string FunctionName { get; set; }

		[XmlElement(ElementName = "FunctionValue")]
		public int? FunctionValue { get; set; }

		public bool ShouldSerializeFunctionName()
		{
			return FunctionName != null;
		}

		/// <summary>
		/// A FunctionValue of 0 is still written; only null is skipped.
		/// </summary>
		public bool ShouldSerializeFunctionValue()
		{
			return FunctionValue != null;
		}
	}
}
