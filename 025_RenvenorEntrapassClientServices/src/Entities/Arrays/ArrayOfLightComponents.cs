/*
 * Typed XML wrappers for lists of light components, one class per root element name the server
 * sends. Each holds its rows in an Items array bound to child elements repeated directly under the
 * root. Most rows use the shared LightComponentDTO, while access levels, inputs, relays and
 * schedules use their own row types. Root and element names must match the XML exactly, because
 * XmlSerializer compares them case-sensitively and rejects a document whose root differs.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Entities.Arrays
{
    [XmlRoot("ArrayOfLightComponentOfAccessLevel")]
    public class ArrayOfLightComponentOfAccessLevel : IRestResponse
    {
        /// <summary>
        /// Rows here are LightComponentOfAccessLevelDTO, the type GetAccessLevelByIdRestQuery takes
        /// to look up a full access level by its ID.
        /// </summary>
        [XmlElement("LightComponentOfAccessLevel")]
        public LightComponentOfAccessLevelDTO[] Items { get; set; }
    }

    [XmlRoot("ArrayOfLightComponentOfController")]
    public class ArrayOfLightComponentOfControllerDTO : IRestResponse
    {
        /// <summary>
        /// The element name differs from wrapper to wrapper while the row type stays
        /// LightComponentDTO, so only the element name ties rows to this list.
        /// </summary>
        [XmlElement("LightComponentOfController")]
        public LightComponentDTO[] Items { get; set; }
    }

    [XmlRoot("ArrayOfLightComponentOfDataRoot")]
    public class ArrayOfLightComponentOfDataRootDTO : IRestResponse
    {
        [XmlElement("LightComponentOfDataRoot")]
        public LightComponentDTO[] Items { get; set; }
    }

    [XmlRoot("ArrayOfLightComponentOfDoor")]
    public class ArrayOfLightComponentOfDoorDTO : IRestResponse
    {
        [XmlElement("LightComponentOfDoor")]
        public LightComponentDTO[] Items { get; set; }
    }

    [XmlRoot("ArrayOfLightComponentOfFloorGroup")]
    public class ArrayOfLightComponentOfFloorGroupDTO : IRestResponse
    {
        [XmlElement("LightComponentOfFloorGroup")]
        public LightComponentDTO[] Items { get; set; }
    }

    [XmlRoot("ArrayOfLightComponentOfHoliday")]
    public class ArrayOfLightComponentOfHoliday : IRestResponse
    {
        [XmlElement("LightComponentOfHoliday")]
        public LightComponentDTO[] Items { get; set; }
    }

    [XmlRoot("ArrayOfLightComponentOfInput")]
    public class ArrayOfLightComponentOfInputDTO : IRestResponse
    {
        /// <summary>
        /// Input rows use LightComponentOfInputDTO rather than the shared row type.
        /// </summary>
        [XmlElement("LightComponentOfInput")]
        public LightComponentOfInputDTO[] Items { get; set; }
    }

    [XmlRoot("ArrayOfLightComponentOfOutput")]
    public class ArrayOfLightComponentOfOutputDTO : IRestResponse
    {
        [XmlElement("LightComponentOfOutput")]
        public LightComponentDTO[] Items { get; set; }
    }

    [XmlRoot("ArrayOfLightComponentOfPanelComponent")]
    public class ArrayOfLightComponentOfPanelComponentDTO : IRestResponse
    {
        [XmlElement("LightComponentOfPanelComponent")]
        public LightComponentDTO[] Items { get; set; }
    }

    [XmlRoot("ArrayOfLightComponentOfReaderTemplate")]
    public class ArrayOfLightComponentOfReaderTemplateDto : IRestResponse
    {
        /// <summary>
        /// The class name ends in Dto, not DTO. That changes nothing for XmlSerializer, which reads
        /// only the root and element names.
        /// </summary>
        [XmlElement("LightComponentOfReaderTemplate")]
        public LightComponentDTO[] Items { get; set; }
    }

    [XmlRoot("ArrayOfLightComponentOfRelay")]
    public class ArrayOfLightComponentOfRelayDTO : IRestResponse
    {
        /// <summary>
        /// Relay rows use LightComponentOfRelayDTO.
        /// </summary>
        [XmlElement("LightComponentOfRelay")]
        public LightComponentOfRelayDTO[] Items { get; set; }
    }

    [XmlRoot("ArrayOfLightComponentOfReport")]
    public class ArrayOfLightComponentOfReportDTO : IRestResponse
    {
        [XmlElement("LightComponentOfReport")]
        public LightComponentDTO[] Items { get; set; }
    }

    [XmlRoot("ArrayOfLightComponentOfOperator")]
    public class ArrayOfLightComponentOfOperator : IRestResponse
    {
        [XmlElement("LightComponentOfOperator")]
        public LightComponentDTO[] Items { get; set; }
    }

    [XmlRoot("ArrayOfLightComponentOfSchedule")]
    public class ArrayOfLightComponentOfSchedule : IRestResponse
    {
        /// <summary>
        /// Schedule rows use LightComponentOfScheduleDTO.
        /// </summary>
        [XmlElement("LightComponentOfSchedule")]
        public LightComponentOfScheduleDTO[] Items { get; set; }
    }

    [XmlRoot("ArrayOfLightComponentOfSecurityLevel")]
    public class ArrayOfLightComponentOfSecurityLevel : IRestResponse
    {
        [XmlElement("LightComponentOfSecurityLevel")]
        public LightComponentDTO[] Items { get; set; }
    }

    [XmlRoot("ArrayOfLightComponentOfWorkspace")]
    public class ArrayOfLightComponentOfWorkspace : IRestResponse
    {
        [XmlElement("LightComponentOfWorkspace")]
        public LightComponentDTO[] Items { get; set; }
    }
}
