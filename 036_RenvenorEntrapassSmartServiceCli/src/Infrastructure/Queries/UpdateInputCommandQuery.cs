/*
 * PUTs an InputDto as the XML body to the Inputs endpoint, with the given id and session key, and
 * yields a ServiceCommandResultDto.
 */
using System.Threading.Tasks;
using System.Xml.Serialization;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class UpdateInputCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;
        private readonly InputDto input;

        public UpdateInputCommandQuery(string id, InputDto input)
        {
            this.id = id;
            this.input = input;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // When the InputDto is written with XmlSerializer, its ShouldSerialize methods leave
            // unset nullables and null strings out, while InputType and KTType are always
            // included.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Inputs")
                .Id(id)
                .SessionKey(sessionKey)
                .PutXml(input)
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
