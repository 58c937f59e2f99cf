/*
 * Lists the access panels with a GET request to the AccessPanels endpoint, using only the session
 * key. The reply is read into AccessPanelsDto, which holds one AccessPanelDto for each panel.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetListPanelForAccessCommandQuery : ICommandQuery<AccessPanelsDto>
    {
        public GetListPanelForAccessCommandQuery()
        {
        }

        public Task<AccessPanelsDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // The command has no state, so one instance can be run again against any system and
            // session key.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("AccessPanels")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<AccessPanelsDto>(cancellationToken);
        }
    }
}
