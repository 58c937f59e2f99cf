namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using Business.Models;
    using System.Xml.Serialization;

    /// <summary>
    /// The members every device entry of a list (controller, door, input) carries.
    /// </summary>
    public class DeviceItemDto
    {
        [XmlElement(ElementName = "ID")]
        public int Id { get; set; }

        [XmlElement(ElementName = "State")]
        public EnumSerializer<StateType> State { get; set; }

        [XmlElement(ElementName = "Number")]
        public int Number { get; set; }

        [XmlElement(ElementName = "PrimaryName")]
        public string PrimaryName { get; set; }

        [XmlElement(ElementName = "SecondaryName")]
        public string SecondaryName { get; set; }
    }
}
