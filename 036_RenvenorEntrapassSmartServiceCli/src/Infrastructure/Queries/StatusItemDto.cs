/*
 * Holds one StatusItem XML record: the members of DataComponentDto plus a description.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "StatusItem", IsNullable = false, Namespace = "")]
    public class StatusItemDto : DataComponentDto
    {
        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// Description is written only when it is non-null, and a missing element reads back as
        /// null.
        /// </summary>
        public bool ShouldSerializeDescription()
        {
            return Description != null;
        }
    }
}
