/*
 * Fetches the details of all panels with a GET request to the AllPanelsDetails endpoint, which
 * needs only the session key. The reply is read back as a PanelDetailsListDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetAllPanelsDetailsCommandQuery : ICommandQuery<PanelDetailsListDto>
    {
        public GetAllPanelsDetailsCommandQuery()
        {
        }

        public Task<PanelDetailsListDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // No id or parameter is added, so the same request is sent every time for a given
            // system and session key.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("AllPanelsDetails")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<PanelDetailsListDto>(cancellationToken);
        }
    }
}
