/*
 * Wraps the AccessPanels root element that GetListPanelForAccessCommandQuery reads back; each
 * AccessPanel child becomes one AccessPanelDto entry in Items.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "AccessPanels", Namespace = "", IsNullable = false)]
    public class AccessPanelsDto
    {

        /// <summary>
        /// With XmlElement on an array, the AccessPanel elements sit directly under the root, with
        /// no extra wrapper element around them.
        /// </summary>
        [XmlElement(ElementName = "AccessPanel", Namespace = "", IsNullable = false)]
        public AccessPanelDto[] Items { get; set; }
    }
}
