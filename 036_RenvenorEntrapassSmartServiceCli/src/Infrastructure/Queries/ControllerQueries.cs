/*
 * Holds a request that adds a controller to a site, a request about legacy controllers for four
 * access-level values, and the XML shapes for a controller's light-component list and its default
 * configuration. Both requests follow the same path. The constructor stores the arguments in
 * readonly fields. ExecuteAsync then names an endpoint on system.Uri and adds the session key
 * passed to that call. It attaches either an XML body through PostXml or URL parameters with Get,
 * calls ToQuery, and sends the request, reading the reply as IntResult or SmartLinkDataRowDto.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Doors;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class AddControllerToSiteCommandQuery : ICommandQuery<IntResult>
    {
        private readonly string siteID;
        private readonly ControllerDto controller;

        public AddControllerToSiteCommandQuery(string siteID, ControllerDto controller)
        {
            this.siteID = siteID;
            this.controller = controller;
        }

        /// <summary>
        /// siteID goes into the path through Id, and the controller travels as the XML body of a
        /// POST. The reply is read as an IntResult.
        /// </summary>
        public System.Threading.Tasks.Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, System.Threading.CancellationToken cancellationToken)
        {
            return system.Uri
                .Endpoint("Controllers")
                .Id(siteID)
                .SessionKey(sessionKey)
                .PostXml(controller)
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName="ArrayOfLightComponentOfController", IsNullable = false, Namespace = "")]
    public class ArrayOfLightComponentOfControllerDto : ArrayOfLightComponentDto
    {
        /// <summary>
        /// Each LightComponentOfController element sits directly under the root with no wrapper
        /// element. This class declares its own Items on top of ArrayOfLightComponentDto.
        /// </summary>
        [XmlElement(ElementName="LightComponentOfController")]
        public LightComponentOfControllerDto[] Items { get; set; }
    }

    /// <summary>
    /// Each of the nine limits below is a nullable int paired with a ShouldSerialize method, which
    /// XmlSerializer calls by convention. A limit left null is omitted rather than written as 0.
    /// For example, with only DoorMax set to 4, DoorMax is the only one of the nine limits that
    /// appears in the XML.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName="ControllerDefaultConfig", IsNullable=false, Namespace = "")]
    public class ControllerDefaultConfigDto : DataComponentDto
    {
        [XmlElement(ElementName="DoorMax")]
        public int? DoorMax { get; set; }

        public bool ShouldSerializeDoorMax()
        {
            return DoorMax.HasValue;
        }

        [XmlElement(ElementName="InboardDoorMax")]
        public int? InboardDoorMax { get; set; }

        public bool ShouldSerializeInboardDoorMax()
        {
            return InboardDoorMax.HasValue;
        }

        [XmlElement(ElementName="ExtendedDoorMax")]
        public int? ExtendedDoorMax { get; set; }

        public bool ShouldSerializeExtendedDoorMax()
        {
            return ExtendedDoorMax.HasValue;
        }

        [XmlElement(ElementName="RelayMax")]
        public int? RelayMax { get; set; }

        public bool ShouldSerializeRelayMax()
        {
            return RelayMax.HasValue;
        }

        [XmlElement(ElementName="InboardRelayMax")]
        public int? InboardRelayMax { get; set; }

        public bool ShouldSerializeInboardRelayMax()
        {
            return InboardRelayMax.HasValue;
        }

        [XmlElement(ElementName="InputMax")]
        public int? InputMax { get; set; }

        public bool ShouldSerializeInputMax()
        {
            return InputMax.HasValue;
        }

        [XmlElement(ElementName="InboardInputMax")]
        public int? InboardInputMax { get; set; }

        public bool ShouldSerializeInboardInputMax()
        {
            return InboardInputMax.HasValue;
        }

        [XmlElement(ElementName="OutputMax")]
        public int? OutputMax { get; set; }

        public bool ShouldSerializeOutputMax()
        {
            return OutputMax.HasValue;
        }

        [XmlElement(ElementName="InboardOutputMax")]
        public int? InboardOutputMax { get; set; }

        public bool ShouldSerializeInboardOutputMax()
        {
            return InboardOutputMax.HasValue;
        }

        /// <summary>
        /// XmlArray and XmlArrayItem nest the DoorConfig elements inside one DoorConfigs element.
        /// This differs from the unwrapped Items arrays elsewhere in these files.
        /// </summary>
        [XmlArray("DoorConfigs")]
        [XmlArrayItem("DoorConfig")]
        public List<DoorConfigDto> DoorConfigs { get; set; }
    }
}

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Xml.Serialization;

    using Newtonsoft.Json;

    using Renvenor.Entrapass.SmartService.Client.Infrastructure;

    public class ContainsLegacyControllersCommandQuery : ICommandQuery<SmartLinkDataRowDto>
    {
        /// <summary>
        /// The four fields are readonly and set only in the constructor, so executing the same
        /// instance again sends the same four values.
        /// </summary>
        private readonly string accessLevel1;
        private readonly string accessLevel2;
        private readonly string accessLevel3;
        private readonly string accessLevel4;

        public ContainsLegacyControllersCommandQuery(string accessLevel1, string accessLevel2, string accessLevel3, string accessLevel4)
        {
            this.accessLevel1 = accessLevel1;
            this.accessLevel2 = accessLevel2;
            this.accessLevel3 = accessLevel3;
            this.accessLevel4 = accessLevel4;
        }

        public Task<SmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The four values go out as the separate URL parameters accessLevel1 to accessLevel4
            // on a GET. Any that would be null are handed to UrlParameter as they are.
            return system.Uri
                .Endpoint("ContainsLegacyControllers")
                .SessionKey(sessionKey)
                .UrlParameter("accessLevel1", accessLevel1)
                .UrlParameter("accessLevel2", accessLevel2)
                .UrlParameter("accessLevel3", accessLevel3)
                .UrlParameter("accessLevel4", accessLevel4)
                .Get()
                .ToQuery()
                .SendAsync<SmartLinkDataRowDto>(cancellationToken);
        }
    }
}
