using System.Xml.Serialization;

namespace Renvenor.Entrapass.Entities
{
    /// <summary>
    /// A component as listed: its id, its description and the kind of component it is.
    /// </summary>
    public class LightComponentDTO
    {
        [XmlElement("ID")]
        public string ID { get; set; }

        [XmlElement("Description")]
        public string Description { get; set; }

        [XmlElement("Object")]
        public string Object { get; set; }
    }

    public class LightComponentOfAccessLevelDTO : LightComponentDTO
    {
    }

    public class LightComponentOfInputDTO : LightComponentDTO
    {
    }

    public class LightComponentOfRelayDTO : LightComponentDTO
    {
    }

    public class LightComponentOfScheduleDTO : LightComponentDTO
    {
    }
}
