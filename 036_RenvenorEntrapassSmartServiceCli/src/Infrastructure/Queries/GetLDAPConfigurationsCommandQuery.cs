/*
 * Fetches the LDAP configuration list by sending a GET to the LDAPConfigurations endpoint of the
 * given system with the caller's session key, and deserializing the reply into
 * LDAPConfigurationsDto.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class GetLDAPConfigurationsCommandQuery : ICommandQuery<LDAPConfigurationsDto>
    {
        public GetLDAPConfigurationsCommandQuery()
        {
        }

        public Task<LDAPConfigurationsDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The query holds no state, so one instance can serve any system and session.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("LDAPConfigurations")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<LDAPConfigurationsDto>(cancellationToken);
        }
    }
}
