/*
 * Looks up SIA codes for a component named by a string id. It chains a GET on SIACodes with the
 * session key and a componentId URL parameter. It returns SendAsync's task typed as SIACodesDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Dtos;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetSIACodesCommandQuery : ICommandQuery<SIACodesDto>
    {
        /// <summary>
        /// The component id travels as a query parameter rather than through Id(), which is why it
        /// is stored as a string.
        /// </summary>
        private readonly string componentId;

        public GetSIACodesCommandQuery(string componentId)
        {
            this.componentId = componentId;
        }

        public Task<SIACodesDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("SIACodes")
                .SessionKey(sessionKey)
                .UrlParameter("componentId", componentId)
                .Get()
                .ToQuery()
                .SendAsync<SIACodesDto>(cancellationToken);
        }
    }
}
