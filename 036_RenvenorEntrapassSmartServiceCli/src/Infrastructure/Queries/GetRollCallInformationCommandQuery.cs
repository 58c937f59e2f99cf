/*
 * Retrieves information for one roll call. It sends a GET on GetRollCallInformation with the
 * session key and a RollCallIndex URL parameter. The result is typed as RollCallInformationsDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Dtos;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetRollCallInformationCommandQuery : ICommandQuery<RollCallInformationsDto>
    {
        /// <summary>
        /// The index is kept as a string and forwarded as given. The parameter name keeps the same
        /// capitalised spelling as the field.
        /// </summary>
        private readonly string RollCallIndex;
        public GetRollCallInformationCommandQuery(string RollCallIndex)
        {
            this.RollCallIndex = RollCallIndex;
        }

        public Task<RollCallInformationsDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // Session key and parameter are both added before Get() is called, and ToQuery() then
            // finalises the chain for sending.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("GetRollCallInformation")
                .SessionKey(sessionKey)
                .UrlParameter("RollCallIndex", RollCallIndex)
                .Get()
                .ToQuery()
                .SendAsync<RollCallInformationsDto>(cancellationToken);
        }
    }
}
