/*
 * Status and feature XML shapes. ComponentFullStatus reads its LineStatus rows directly under the
 * root. The feature classes read the id of a door, input or relay together with its gateway, site
 * and cluster, and the plural roots match only their name.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Entities
{
    [XmlRoot("ComponentFullStatus")]
    public class ComponentFullStatusDTO : IRestResponse
    {
        /// <summary>
        /// The status lines, one element each directly under the root.
        /// </summary>
        [XmlElement("LineStatus")]
        public LineStatusDTO[] Items { get; set; }
    }

    /// <summary>
    /// One line of a component's full status.
    /// </summary>
    public class LineStatusDTO
    {
        /// <summary>
        /// Each line holds its status as text.
        /// </summary>
        [XmlElement("Status")]
        public string Status { get; set; }
    }

    [XmlRoot("DoorFeatures")]
    public class DoorFeaturesDTO : IRestResponse
    {
        /// <summary>
        /// These properties have no attributes, so XmlSerializer matches them by property name. The
        /// elements must therefore be DoorID, GatewayId, SiteId and ClusterId, with exactly that
        /// casing.
        /// </summary>
        public string DoorID { get; set; }
        public string GatewayId { get; set; }
        public string SiteId { get; set; }
        public string ClusterId { get; set; }
    }

    [XmlRoot("DoorsFeatures")]
    public class DoorsFeaturesDTO : IRestResponse
    {
    }

    [XmlRoot("InputFeatures")]
    public class InputFeaturesDTO : IRestResponse
    {
        /// <summary>
        /// These are matched by property name, as in DoorFeaturesDTO.
        /// </summary>
        public string InputID { get; set; }
        public string GatewayId { get; set; }
        public string SiteId { get; set; }
        public string ClusterId { get; set; }
    }

    [XmlRoot("InputsFeatures")]
    public class InputsFeaturesDTO : IRestResponse
    {
    }

    [XmlRoot("RelayFeatures")]
    public class RelayFeaturesDTO : IRestResponse
    {
        public string RelayID { get; set; }
        public string GatewayId { get; set; }
        public string SiteId { get; set; }
        public string ClusterId { get; set; }
    }

    [XmlRoot("RelaysFeatures")]
    public class RelaysFeaturesDTO : IRestResponse
    {
    }
}
