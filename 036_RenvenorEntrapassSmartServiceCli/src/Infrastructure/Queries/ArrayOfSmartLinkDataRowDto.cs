/*
 * Holds the rows of an ArrayOfSmartLinkDataRow XML reply, one SmartLinkDataRow element each.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlRoot(ElementName = "ArrayOfSmartLinkDataRow", IsNullable = false)]
    public class ArrayOfSmartLinkDataRowDto
    {
        [XmlElement(ElementName = "SmartLinkDataRow")]
        public SmartLinkDataRowDto[] Items
        {
            get => items;
            // Storing null as an empty array keeps Items non-null after any assignment.
            set => items = value ?? new SmartLinkDataRowDto[0];
        }

        SmartLinkDataRowDto[] items;
    }
}
