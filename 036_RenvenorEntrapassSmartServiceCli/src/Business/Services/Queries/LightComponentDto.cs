/*
 * Abstract base holding the XML fields shared by components: numeric ID, description, a component
 * type carried through EnumIntSerializer, and repeated item elements as extended fields.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Serializers;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries
{
    public abstract class LightComponentDto
    {
        [XmlElement(ElementName = "ID")]
        public int Id { get; set; }

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        [XmlElement(ElementName = "Object")]
        public EnumIntSerializer<ComponentType> Component { get; set; }

        /// <summary>
        /// XmlElement on an array reads item elements straight under the component, with no wrapper
        /// element.
        /// </summary>
        [XmlElement(ElementName = "item")]
        public ItemDto[] ExtendedFields { get; set; }
    }
}
