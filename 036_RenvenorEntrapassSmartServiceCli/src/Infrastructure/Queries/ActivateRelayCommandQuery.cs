/*
 * Sends the command that activates one relay, and declares the XML container used by the relay
 * listings. ActivateRelayCommandQuery keeps the id it was built with. ExecuteAsync combines that
 * id with the target system's Uri and the caller's session key into a PUT on the ActivateRelay
 * endpoint, and returns the reply typed as ServiceCommandResultDto.
 * ArrayOfLightComponentOfRelayDto reads an ArrayOfLightComponentOfRelay root, and its
 * LightComponentOfRelay children land directly in Items.
 */
using System.Xml.Serialization;
using System.Xml;
using System.Threading.Tasks;
using System.Threading;
using System.Net.Http;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class ActivateRelayCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        /// <summary>
        /// A string id, passed on unchecked as the id URL parameter.
        /// </summary>
        private readonly string id;

        public ActivateRelayCommandQuery(string id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ActivateRelay")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .Put()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }

    ////<summary>presenting a base class that represents an light component of Relay in XML format</summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ArrayOfLightComponentOfRelay", IsNullable = false, Namespace = "")]
    public class ArrayOfLightComponentOfRelayDto : ArrayOfLightComponentDto
    {
        ////<summary>
        /// representing Light Component For Relay
        /// </summary>
        [XmlElement(ElementName = "LightComponentOfRelay")]
        public LightComponentOfRelayDto[] Items { get; set; }
    }
}
