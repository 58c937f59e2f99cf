using System;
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

    /// <summary>
    /// A holiday: its names, its date, its type (1 to 4, as the schedules' holiday flags name them)
    /// and whether it comes back every year.
    /// </summary>
    [XmlRoot("Holiday")]
    public class HolidayDTO : DataComponentDTO
    {
        [XmlElement("Description1")]
        public string Description1 { get; set; }

        [XmlElement("Description2")]
        public string Description2 { get; set; }

        [XmlElement("HolidayDate")]
        public DateTime? HolidayDate { get; set; }

        [XmlElement("HolidayType")]
        public int HolidayType { get; set; }

        [XmlElement("EveryYear")]
        public bool EveryYear { get; set; }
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
