/*
 * XML shapes for list replies. Each class's XmlRoot names the document element it reads, and the
 * IRestResponse classes can be returned as query results. Classes with an XmlElement array read
 * child elements repeated straight under the root, with no wrapper. Classes with no members match
 * only the root name, and XmlSerializer skips whatever they contain.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Entities.Arrays
{
    [XmlRoot("AccessLevelsTemplateList")]
    public class AccessLevelsTemplateList : IRestResponse
    {
        /// <summary>
        /// Each AccessLevelTemplate element under the root becomes one entry, in document order.
        /// </summary>
        [XmlElement("AccessLevelTemplate")]
        public AccessLevelTemplateDTO[] Items { get; set; }
    }

    /// <summary>
    /// A door that a new access level of the site gets.
    /// </summary>
    public class AccessLevelTemplateDTO
    {
        [XmlElement("DoorID")]
        public string DoorID { get; set; }

        [XmlElement("ExtendedSchedule")]
        public bool ExtendedSchedule { get; set; }
    }

    /// <summary>
    /// Matches an AccessPanels root but keeps none of its children.
    /// </summary>
    [XmlRoot("AccessPanels")]
    public class ArrayOfAccessPanelsDTO : IRestResponse
    {
    }

    [XmlRoot("CardInfoLabels")]
    public class ArrayOfCardInfoLabelDTO : IRestResponse
    {
    }

    [XmlRoot("ClusterInfoLabels")]
    public class ArrayOfClusterLabelDTO : IRestResponse
    {
        [XmlElement("ClusterInfoLabel")]
        public ClusterInfoLabelDTO[] Items { get; set; }
    }

    [XmlRoot("SiteInfoLabels")]
    public class ArrayOfConnectionLabelDTO : IRestResponse
    {
        [XmlElement("SiteInfoLabel")]
        public ConnectionInfoLabelDTO[] Items { get; set; }
    }

    [XmlRoot("ArrayOfDoor")]
    public class ArrayOfDoorDTO : IRestResponse
    {
        [XmlElement("Door")]
        public DoorDTO[] Items { get; set; }
    }

    [XmlRoot("OperationsPanelComponents")]
    public class ArrayOfOperationPanelComponentsDTO : IRestResponse
    {
    }

    [XmlRoot("PanelComponentTypes")]
    public class ArrayOfPanelComponentTypesDTO : IRestResponse
    {
    }

    [XmlRoot("Integrations")]
    public class ArrayOfPanelIntegrationsDTO : IRestResponse
    {
    }

    [XmlRoot("PanelUsers")]
    public class ArrayOfPanelUsersDTO : IRestResponse
    {
    }
}
