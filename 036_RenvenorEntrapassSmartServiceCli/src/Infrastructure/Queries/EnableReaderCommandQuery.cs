/*
 * Issues a PUT to "EnableReader" with the session key, adding id and forceSend as URL parameters
 * and reusing forceSend as the PutXml body. The reply is parsed as ServiceCommandResultDto.
 * EnableReader2CommandQuery builds an identical request against "EnableReader2", so the two stay
 * parallel.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class EnableReaderCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;
        private readonly string forceSend;
        public EnableReaderCommandQuery(string id, string forceSend)
        {
            this.id = id;
            this.forceSend = forceSend;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("EnableReader")
                               .SessionKey(sessionKey)
                               .UrlParameter("id", id)
                               .UrlParameter("forceSend", forceSend)
                               .PutXml(forceSend)
                               .ToQuery()
                               .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
