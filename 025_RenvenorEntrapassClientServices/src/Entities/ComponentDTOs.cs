using System.Xml.Serialization;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Entities
{
    [XmlRoot("AccessLevel")]
    public class AccessLevelDTO : DataComponentDTO
    {
    }

    [XmlRoot("Card")]
    public class CardDTO : DataComponentDTO
    {
        [XmlElement("UserName")]
        public string UserName { get; set; }

        [XmlElement("CardNumber")]
        public string CardNumber { get; set; }

        [XmlElement("CardType")]
        public string CardType { get; set; }

        [XmlElement("CardFilter")]
        public string CardFilter { get; set; }

        [XmlArray("CardAccessLevels")]
        [XmlArrayItem("CardAccessLevel")]
        public CardAccessLevelDTO[] CardAccessLevels { get; set; }
    }

    [XmlRoot("CardAccessLevel")]
    public class CardAccessLevelDTO
    {
        [XmlElement("GatewaySiteID")]
        public string GatewaySiteID { get; set; }

        [XmlElement("AccessLevelID")]
        public string AccessLevelID { get; set; }
    }

    [XmlRoot("Cluster")]
    public class ClusterDTO : DataComponentDTO
    {
        [XmlElement("PrimaryName")]
        public string PrimaryName { get; set; }

        [XmlElement("SecondaryName")]
        public string SecondaryName { get; set; }

        [XmlElement("Comment")]
        public string Comment { get; set; }
    }

    [XmlRoot("Controller")]
    public class ControllerDTO : DataComponentDTO
    {
    }

    [XmlRoot("Door")]
    public class DoorDTO : DataComponentDTO
    {
    }

    [XmlRoot("EmailNotification")]
    public class EmailNotificationDTO : DataComponentDTO
    {
    }

    /// <summary>
    /// An e-mail trigger is stored by the server as a simple trigger.
    /// </summary>
    [XmlRoot("SimpleTrigger")]
    public class EmailTriggerDTO : DataComponentDTO
    {
    }

    [XmlRoot("Graphic")]
    public class GraphicDTO : DataComponentDTO
    {
    }

    [XmlRoot("Holiday")]
    public class HolidayDTO : DataComponentDTO
    {
    }

    [XmlRoot("Input")]
    public class InputDTO : DataComponentDTO
    {
    }

    [XmlRoot("KTES")]
    public class KTESDTO : DataComponentDTO
    {
    }

    [XmlRoot("PanelComponent")]
    public class PanelComponentDTO : DataComponentDTO
    {
    }

    [XmlRoot("Panel")]
    public class PanelDTO : DataComponentDTO
    {
    }

    [XmlRoot("Panel")]
    public class PanelDTOAddEdit : DataComponentDTO
    {
    }

    [XmlRoot("Relay")]
    public class RelayDTO : DataComponentDTO
    {
    }

    [XmlRoot("Schedule")]
    public class ScheduleDTO : DataComponentDTO
    {
    }

    [XmlRoot("ScheduleEmailNotification")]
    public class ScheduleEmailNotificationDTO : DataComponentDTO
    {
    }

    [XmlRoot("Site")]
    public class SiteDTO : DataComponentDTO
    {
        public string GatewayID { get; set; }
        public string ClusterId { get; set; }
    }

    [XmlRoot("Tenant")]
    public class TenantDTO : DataComponentDTO
    {
    }

    [XmlRoot("TenantGroup")]
    public class TenantGroupDTO : DataComponentDTO
    {
    }

    [XmlRoot("VideoView")]
    public class VideoViewDTO : DataComponentDTO
    {
    }
}
