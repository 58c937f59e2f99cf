/*
 * Maps the DataComponent XML element to an operator session, an optional ID and a State wrapped in
 * EnumSerializer.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using Business.Models;
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DataComponent", IsNullable = false, Namespace = "")]
    public class DataComponentDto
    {
        [XmlElement(ElementName = "Session")]
        public OperatorSessionDto Session { get; set; }

        [XmlElement(ElementName = "ID")]
        public int? Id { get; set; }

        /// <summary>
        /// When Id is null, no ID element is written at all, rather than an empty one.
        /// </summary>
        public bool ShouldSerializeId()
        {
            return Id.HasValue;
        }

        [XmlElement(ElementName = "State")]
        public EnumSerializer<DataComponentState> State { get; set; }
    }
}
