/*
 * Holds the items of an ArrayOfLightComponentOfDataRoot reply. Each item is a
 * LightComponentOfDataRoot element written directly under the root, with no wrapper element.
 */
using System.Linq;
using System.Xml.Serialization;
using LightComponentOfDataRootDto = Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.LightComponentOfDataRootDto;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Systems
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ArrayOfLightComponentOfDataRoot", IsNullable = false)]
    public class ArrayOfLightComponentOfDataRootDto
    {
        private LightComponentOfDataRootDto[] itemsField;

        [XmlElement("LightComponentOfDataRoot", IsNullable = false)]
        public LightComponentOfDataRootDto[] Items { get { return itemsField ?? Enumerable.Empty<LightComponentOfDataRootDto>().ToArray(); } set { itemsField = value; } }
    }
}
