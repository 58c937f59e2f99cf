/*
 * List-style XML shapes: a door's access levels, email notifications, operation infos, an object's
 * names, and many root-only wrappers. Door access items sit inside an AccessLevelDoorItems
 * wrapper, while notifications and operations repeat directly under the root. The empty classes
 * match only their root name and keep none of its content.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Entities
{
    [XmlRoot("DoorAccessLevel")]
    public class DoorAccessLevelDTO : IRestResponse
    {
        [XmlElement("DoorID")]
        public string DoorId { get; set; }

        /// <summary>
        /// The property is AccessLevelItems but the wrapper element is AccessLevelDoorItems. The
        /// attributes, not the property name, decide what is read.
        /// </summary>
        [XmlArray("AccessLevelDoorItems")]
        [XmlArrayItem("AccessLevelDoorItem")]
        public DoorAccessLevelItemDTO[] AccessLevelItems { get; set; }
    }

    /// <summary>
    /// An access level of a door, with the schedule and floor group it gives there.
    /// </summary>
    public class DoorAccessLevelItemDTO
    {
        [XmlElement("ID")]
        public string ID { get; set; }

        /// <summary>
        /// AccessLevelID, ScheduleID and FloorGroupID are ids held as text, not resolved objects;
        /// look each one up separately.
        /// </summary>
        [XmlElement("AccessLevelID")]
        public string AccessLevelID { get; set; }

        [XmlElement("ScheduleID")]
        public string ScheduleID { get; set; }

        [XmlElement("FloorGroupID")]
        public string FloorGroupID { get; set; }
    }

    [XmlRoot("DoorExitReaderInfos")]
    public class DoorExitReaderInfosDTO : IRestResponse
    {
    }

    [XmlRoot("EmailNotifications")]
    public class EmailNotificationsDTO : IRestResponse
    {
        /// <summary>
        /// The notifications, one element each directly under the root.
        /// </summary>
        [XmlElement("EmailNotification")]
        public EmailNotificationDTO[] Items { get; set; }
    }

    [XmlRoot("EventDescriptions")]
    public class EventDescriptionsDTO : IRestResponse
    {
    }

    [XmlRoot("Firmwares")]
    public class FirmwaresDTO : IRestResponse
    {
    }

    [XmlRoot("GlobalInterlocks")]
    public class GlobalInterlocksDTO : IRestResponse
    {
    }

    [XmlRoot("GraphicDblClickDefinitions")]
    public class GraphicDblClickDefinitionsDTO : IRestResponse
    {
    }

    [XmlRoot("KTESWiegandList")]
    public class KTESWiegandListDTO : IRestResponse
    {
    }

    [XmlRoot("LicenseDoorIntegrations")]
    public class LicenseDoorIntegrationsDTO : IRestResponse
    {
    }

    /// <summary>
    /// The root is ObjectDescription, in the singular, for a class named in the plural.
    /// </summary>
    [XmlRoot("ObjectDescription")]
    public class ObjectDescriptionsDTO : IRestResponse
    {
        /// <summary>
        /// With no attributes, these elements must be named PrimaryName and SecondaryName exactly.
        /// </summary>
        public string PrimaryName { get; set; }
        public string SecondaryName { get; set; }
    }

    [XmlRoot("OperationInfos")]
    public class OperationInfosDTO : IRestResponse
    {
        [XmlElement("OperationInfo")]
        public OperationInfoDTO[] Items { get; set; }
    }

    /// <summary>
    /// An operation an intrusion component type offers: its action value (sent to
    /// ExecuteActionPanelComponent), its text and the component type it applies to.
    /// </summary>
    public class OperationInfoDTO
    {
        [XmlElement("ID")]
        public string ID { get; set; }

        [XmlElement("ActionDescription")]
        public string ActionDescription { get; set; }

        /// <summary>
        /// This is read as an int. A missing element leaves 0, and non-numeric text makes
        /// XmlSerializer throw when deserializing.
        /// </summary>
        [XmlElement("ActionValue")]
        public int ActionValue { get; set; }

        /// <summary>
        /// The component type stays text; match it exactly as sent.
        /// </summary>
        [XmlElement("ComponentType")]
        public string ComponentType { get; set; }
    }

    [XmlRoot("IntegrationDetails")]
    public class PanelIntegrationDetailsDTO : IRestResponse
    {
    }

    [XmlRoot("ReaderDrivers")]
    public class ReaderDriversDTO : IRestResponse
    {
    }

    [XmlRoot("RollCallInformations")]
    public class RollCallInformationsDTO : IRestResponse
    {
    }

    [XmlRoot("RollCalls")]
    public class RollCallsDTO : IRestResponse
    {
    }

    [XmlRoot("VirtualKeypads")]
    public class VirtualKeypadsDTO : IRestResponse
    {
    }
}
