/*
 * XML shape for an ObjectDescription reply: a DataComponentDto plus a primary and a secondary
 * name, each written only when it is not null.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ObjectDescription", IsNullable = false, Namespace = "")]
    public class ObjectDescriptionDto : DataComponentDto
    {
        [XmlElement(ElementName = "PrimaryName")]
        public string PrimaryName { get; set; }

        [XmlElement(ElementName = "SecondaryName")]
        public string SecondaryName { get; set; }

        public bool ShouldSerializePrimaryName() { return PrimaryName != null; }

        public bool ShouldSerializeSecondaryName() { return SecondaryName != null; }
    }
}
