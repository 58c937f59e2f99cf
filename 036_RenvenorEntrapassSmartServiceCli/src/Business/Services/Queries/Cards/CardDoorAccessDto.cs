using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Serializers;
using BooleanXmlSerializable = Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.BooleanXmlSerializable;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Cards
{
    /// <summary>
    /// Dto definition for a card's door access level
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "CardDoorAccess", IsNullable = true, Namespace = "")]
    public class CardDoorAccessDto
    {
        /// <summary>
        /// Id property
        /// </summary>
        [XmlElement(ElementName = "ID")]
        public int Id { get; set; }

        /// <summary>
        /// State property
        /// </summary>
        [XmlElement(ElementName = "State")]
        public StateType State { get; set; }

        /// <summary>
        /// DoorId property
        /// </summary>
        [XmlElement(ElementName = "DoorID")]
        public string DoorId { get; set; }

        /// <summary>
        /// ScheduleId property
        /// </summary>
        [XmlElement(ElementName = "ScheduleID")]
        public string ScheduleId { get; set; }

        /// <summary>
        /// Prevent property
        /// </summary>
        [XmlElement(ElementName = "Prevent")]
        public BooleanXmlSerializable? Prevent { get; set; }

        /// <summary>
        /// SiteId property
        /// </summary>
        [XmlElement(ElementName = "SiteID")]
        public string SiteId { get; set; }

        /// <summary>
        /// LastAccessDateTime property
        /// </summary>
        [XmlElement(ElementName = "LastAccessDateTime")]
        public string LastAccessDateTime { get; set; }

        /// <summary>
        /// LastAccessEvent property
        /// </summary>
        [XmlElement(ElementName = "LastAccessEvent")]
        public string LastAccessEvent { get; set; }
        
        /// <summary>
        /// LastAccessEventDescription property
        /// </summary>
        [XmlElement(ElementName = "LastAccessEventDescription")]
        public string LastAccessEventDescription { get; set; }

        /// <summary>
        /// LastAccessDoorId property
        /// </summary>
        [XmlElement(ElementName = "LastAccessDoorId")]
        public string LastAccessDoorId { get; set; }

        /// <summary>
        /// LastAccessDoorDescription property
        /// </summary>
        [XmlElement(ElementName = "LastAccessDoorDescription")]
        public string LastAccessDoorDescription { get; set; }
    }
}
