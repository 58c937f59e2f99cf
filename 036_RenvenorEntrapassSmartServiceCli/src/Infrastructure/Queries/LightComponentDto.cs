/*
 * Base XML shape for a lightweight component: a numeric ID, a description, a component type read
 * from the Object element through EnumIntSerializer, and any number of item entries as extended
 * fields.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Serializers;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public abstract class LightComponentDto
    {
        [XmlElement(ElementName = "ID")]
        public int Id { get; set; }

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        [XmlElement(ElementName = "Object")]
        public EnumIntSerializer<ComponentType> Component { get; set; }

        [XmlElement(ElementName = "item")]
        public ItemDto[] ExtendedFields { get; set; }
    }
}
