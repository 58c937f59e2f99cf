/*
 * Requests the LicenseDoorIntegrations endpoint with only the session key and returns a
 * LicenseDoorIntegrationsDto. It needs no constructor arguments or fields, so the query is
 * stateless and can be reused across calls.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetIntegrationForLicenseDoorCommandQuery : ICommandQuery<LicenseDoorIntegrationsDto>
    {
        public Task<LicenseDoorIntegrationsDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("LicenseDoorIntegrations")
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync<LicenseDoorIntegrationsDto>(cancellationToken);
        }
    }
}
