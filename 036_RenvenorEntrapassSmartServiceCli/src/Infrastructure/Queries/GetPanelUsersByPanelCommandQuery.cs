/*
 * Requests the users of one panel through Panels, the panel id and Users, as a GET carrying the
 * session key, deserialized as panel components.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class GetPanelUsersByPanelCommandQuery : ICommandQuery<ArrayOfLightComponentOfPanelComponentDto>
    {
        private readonly int id;

        public GetPanelUsersByPanelCommandQuery(int id)
        {
            this.id = id;
        }

        /// <summary>
        /// The task is returned without being awaited, so any failure from SendAsync surfaces to
        /// whoever awaits it.
        /// </summary>
        public Task<ArrayOfLightComponentOfPanelComponentDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Panels")
                .Id(id)
                .Endpoint("Users")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfPanelComponentDto>(cancellationToken);
        }
    }
}
