using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Entities
{
    [XmlRoot("AccessLevel")]
    public class AccessLevelDTO : DataComponentDTO
    {
        [XmlElement("GatewaySiteID")]
        public string GatewaySiteID { get; set; }

        [XmlElement("AllSchedule")]
        public string AllSchedule { get; set; }

        [XmlElement("AllFloorGroup")]
        public string AllFloorGroup { get; set; }

        [XmlElement("AllValid")]
        public bool AllValid { get; set; }

        [XmlElement("PrimaryName")]
        public string PrimaryName { get; set; }

        [XmlElement("SecondaryName")]
        public string SecondaryName { get; set; }

        [XmlArray("AccessLevelItems")]
        [XmlArrayItem("AccessLevelItem")]
        public AccessLevelItemDTO[] AccessLevelItems { get; set; }
    }

    /// <summary>
    /// A door of an access level, with the schedule and floor group that apply there.
    /// </summary>
    [XmlRoot("AccessLevelItem")]
    public class AccessLevelItemDTO
    {
        [XmlElement("ID")]
        public string ID { get; set; }

        [XmlElement("DoorID")]
        public string DoorID { get; set; }

        [XmlElement("ScheduleID")]
        public string ScheduleID { get; set; }

        [XmlElement("FloorGroupID")]
        public string FloorGroupID { get; set; }

        [XmlElement("AllowExtendedSchedule")]
        public bool AllowExtendedSchedule { get; set; }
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

        [XmlArray("CardDoorAccessList")]
        [XmlArrayItem("CardDoorAccess")]
        public CardDoorAccessDTO[] CardDoorAccessList { get; set; }
    }

    /// <summary>
    /// A door a card is granted directly, on a site with a schedule.
    /// </summary>
    [XmlRoot("CardDoorAccess")]
    public class CardDoorAccessDTO
    {
        [XmlElement("SiteID")]
        public string SiteID { get; set; }

        [XmlElement("DoorID")]
        public string DoorID { get; set; }

        [XmlElement("ScheduleID")]
        public string ScheduleID { get; set; }
    }

    [XmlRoot("CardAccessLevel")]
    public class CardAccessLevelDTO
    {
        [XmlElement("GatewaySiteID")]
        public string GatewaySiteID { get; set; }

        [XmlElement("AccessLevelID")]
        public string AccessLevelID { get; set; }

        [XmlArray("CardSecondaryAccessLevels")]
        [XmlArrayItem("CardSecondaryAccessLevel")]
        public CardSecondaryAccessLevelDTO[] CardSecondaryAccessLevels { get; set; }
    }

    [XmlRoot("CardSecondaryAccessLevel")]
    public class CardSecondaryAccessLevelDTO
    {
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

    /// <summary>
    /// A custom label of the clusters' fields: the field's id and its two names.
    /// </summary>
    [XmlRoot("ClusterInfoLabel")]
    public class ClusterInfoLabelDTO
    {
        [XmlElement("ClusterInfoId")]
        public string ClusterInfoId { get; set; }

        [XmlElement("PrimaryName")]
        public string PrimaryName { get; set; }

        [XmlElement("SecondaryName")]
        public string SecondaryName { get; set; }
    }

    /// <summary>
    /// A custom label of the connections' (sites') fields: the field's id and its two names.
    /// </summary>
    [XmlRoot("SiteInfoLabel")]
    public class ConnectionInfoLabelDTO
    {
        [XmlElement("SiteInfoId")]
        public string SiteInfoId { get; set; }

        [XmlElement("PrimaryName")]
        public string PrimaryName { get; set; }

        [XmlElement("SecondaryName")]
        public string SecondaryName { get; set; }
    }

    [XmlRoot("Controller")]
    public class ControllerDTO : DataComponentDTO
    {
        [XmlElement("MACAddress")]
        public string MACAddress { get; set; }
    }

    [XmlRoot("Door")]
    public class DoorDTO : DataComponentDTO
    {
        [XmlElement("FKUnlockSchedule")]
        public string FKUnlockSchedule { get; set; }
    }

    [XmlRoot("EmailNotification")]
    public class EmailNotificationDTO : DataComponentDTO
    {
        /// <summary>
        /// The component whose events are sent by e-mail.
        /// </summary>
        [XmlElement("ComponentID")]
        public string ComponentID { get; set; }
    }

    /// <summary>
    /// An e-mail trigger is stored by the server as a simple trigger.
    /// </summary>
    [XmlRoot("SimpleTrigger")]
    public class EmailTriggerDTO : DataComponentDTO
    {
    }

    /// <summary>
    /// A map (the server's graphic): its name and the objects placed on it.
    /// </summary>
    [XmlRoot("Graphic")]
    public class GraphicDTO : DataComponentDTO
    {
        [XmlElement("GraphicID")]
        public string GraphicID { get; set; }

        [XmlElement("PrimaryName")]
        public string PrimaryName { get; set; }

        [XmlArray("GraphicObjects")]
        [XmlArrayItem("GraphicObject")]
        public GraphicObjectDTO[] GraphicObjects { get; set; }
    }

    /// <summary>
    /// An object placed on a map: the component it shows (id, description, type and sub-type) and
    /// its place.
    /// </summary>
    public class GraphicObjectDTO
    {
        [XmlElement("ID")]
        public string ID { get; set; }

        [XmlElement("ComponentID")]
        public string ComponentID { get; set; }

        [XmlElement("ComponentDescription")]
        public string ComponentDescription { get; set; }

        [XmlElement("Object")]
        public string Object { get; set; }

        [XmlElement("SubObject")]
        public string SubObject { get; set; }

        [XmlElement("XPosition")]
        public double XPosition { get; set; }

        [XmlElement("YPosition")]
        public double YPosition { get; set; }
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

    /// <summary>
    /// A schedule of a gateway site: its names, whether it is extended (up to 20 intervals instead
    /// of 4) and its intervals.
    /// </summary>
    [XmlRoot("Schedule")]
    public class ScheduleDTO : DataComponentDTO
    {
        public ScheduleDTO()
        {
        }

        public ScheduleDTO(string siteId, bool extended)
        {
            SiteID = siteId;
            Extended = extended;
        }

        [XmlElement("Description1")]
        public string Description1 { get; set; }

        [XmlElement("Description2")]
        public string Description2 { get; set; }

        [XmlElement("SiteID")]
        public string SiteID { get; set; }

        [XmlElement("Extended")]
        public bool Extended { get; set; }

        [XmlArray("Intervals")]
        [XmlArrayItem("ScheduleInterval")]
        public ScheduleIntervalDTO[] Intervals { get; set; }
    }

    /// <summary>
    /// An interval of a schedule: its times and, as "True"/"False", the days and holiday types it
    /// applies to.
    /// </summary>
    public class ScheduleIntervalDTO
    {
        public int IntervalID { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string Monday { get; set; }
        public string Tuesday { get; set; }
        public string Wednesday { get; set; }
        public string Thursday { get; set; }
        public string Friday { get; set; }
        public string Saturday { get; set; }
        public string Sunday { get; set; }
        public string Holiday1 { get; set; }
        public string Holiday2 { get; set; }
        public string Holiday3 { get; set; }
        public string Holiday4 { get; set; }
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

        [XmlElement("PrimaryName")]
        public string PrimaryName { get; set; }

        [XmlElement("ConnectionType")]
        public string ConnectionType { get; set; }
    }

    /// <summary>
    /// A tenant of a tenant group (an intercom's directory entry): its number, name, code, position
    /// in the group, schedule and phone number.
    /// </summary>
    [XmlRoot("Tenant")]
    public class TenantDTO : DataComponentDTO
    {
        [XmlElement("TenantGroupID")]
        public string TenantGroupID { get; set; }

        [XmlElement("TenantID")]
        public string TenantID { get; set; }

        [XmlElement("TenantName")]
        public string TenantName { get; set; }

        [XmlElement("Nip")]
        public string Nip { get; set; }

        [XmlElement("TenantPosition")]
        public string TenantPosition { get; set; }

        [XmlElement("TenantScheduleID")]
        public int TenantScheduleID { get; set; }

        [XmlElement("FirstPhoneNumber")]
        public string FirstPhoneNumber { get; set; }
    }

    /// <summary>
    /// A tenant group: its names, the lengths of its tenants' codes and PINs and the schedule its
    /// new tenants get.
    /// </summary>
    [XmlRoot("TenantGroup")]
    public class TenantGroupDTO : DataComponentDTO
    {
        [XmlElement("PrimaryName")]
        public string PrimaryName { get; set; }

        [XmlElement("SecondaryName")]
        public string SecondaryName { get; set; }

        [XmlElement("TenantCodeLength")]
        public int TenantCodeLength { get; set; }

        [XmlElement("TenantPinLength")]
        public int TenantPinLength { get; set; }

        [XmlElement("TenantDefaultSchedule")]
        public int TenantDefaultSchedule { get; set; }
    }

    /// <summary>
    /// A video view as it is saved: its name, its layout of panes and the camera of each pane.
    /// </summary>
    [XmlRoot("VideoView")]
    public class VideoViewDTO : DataComponentDTO
    {
        [XmlElement("VideoViewID")]
        public int VideoViewID { get; set; }

        [XmlElement("Description")]
        public string Description { get; set; }

        [XmlElement("Vendor")]
        public string Vendor { get; set; }

        [XmlElement("ViewArray")]
        public int ViewArray { get; set; }

        [XmlArray("Views")]
        [XmlArrayItem("View")]
        public List<ViewDTO> Views { get; set; }
    }

    /// <summary>
    /// The camera of one pane of a video view, by the pane's position.
    /// </summary>
    public class ViewDTO
    {
        [XmlElement("Position")]
        public string Position { get; set; }

        [XmlElement("PkCamera")]
        public string PkCamera { get; set; }

        [XmlElement("IPAddress")]
        public string IPAddress { get; set; }

        [XmlElement("DvrVendor")]
        public string DvrVendor { get; set; }

        [XmlElement("ExtraInfo")]
        public string ExtraInfo { get; set; }
    }

    /// <summary>
    /// A camera as it is shown: its id, name, its recorder's address and vendor, and its number on the
    /// recorder (ExtraInfo).
    /// </summary>
    [XmlRoot("DisplayCamera")]
    public class DisplayCameraDTO : DataComponentDTO
    {
        [XmlElement("Description")]
        public string Description { get; set; }

        [XmlElement("IPAddress")]
        public string IPAddress { get; set; }

        [XmlElement("DvrVendor")]
        public string DvrVendor { get; set; }

        [XmlElement("ExtraInfo")]
        public string ExtraInfo { get; set; }
    }

    /// <summary>
    /// A PTZ camera's preset in the video screen's tree.
    /// </summary>
    public class PresetDTO
    {
    }
}
