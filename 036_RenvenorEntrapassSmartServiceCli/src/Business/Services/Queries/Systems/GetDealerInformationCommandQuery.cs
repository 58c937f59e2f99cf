/*
 * Fetches dealer contact details by sending a GET to the DealerInformations endpoint with the
 * session key as sdkey, and returns a DealerInformationDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Systems
{
    public class GetDealerInformationCommandQuery : ICommandQuery<DealerInformationDto>
    {
        private readonly ISystemBase system;
        public GetDealerInformationCommandQuery(ISystemBase system)
        {
            this.system = system;
        }

        public Task<DealerInformationDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            // Nothing is sent until ExecuteAsync runs; the constructor only keeps the system whose
            // Uri becomes the request base.
            var query = QueryBuilder.Create(system.Uri).Endpoint("DealerInformations").UrlParameter("sdkey", sessionKey).Get().ToQuery();
            return query.SendAsync<DealerInformationDto>(cancellationToken);
        }
    }
}
