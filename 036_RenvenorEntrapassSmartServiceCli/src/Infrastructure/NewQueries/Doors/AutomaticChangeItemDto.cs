/*
 * A single automatic-change entry with an optional ID and Name, used as the AutomaticChange item
 * inside SaltoAutomaticChangesListDto. Each ShouldSerialize method drops its element when the
 * value is null.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Doors
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "AutomaticChange", IsNullable = false, Namespace = "")]
    public class AutomaticChangeItemDto
    {
        [XmlElement(ElementName = "ID")]
        public int? ID { get; set; }
        public bool ShouldSerializeID() => ID != null;

        [XmlElement(ElementName = "Name")]
        public string Name { get; set; }
        public bool ShouldSerializeName() => Name != null;

    }
}
