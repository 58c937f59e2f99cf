/*
 * Requests the users of the panels tied to one owner: a GET through Owners, the owner id, Panels
 * and Users, with the session key attached, read back as panel components.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class GetPanelUsersByOwnerCommandQuery : ICommandQuery<ArrayOfLightComponentOfPanelComponentDto>
    {
        /// <summary>
        /// Owner id captured at construction; zero or negative values are not rejected here.
        /// </summary>
        private readonly int id;

        public GetPanelUsersByOwnerCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfPanelComponentDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Owners")
                .Id(id)
                .Endpoint("Panels")
                .Endpoint("Users")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfPanelComponentDto>(cancellationToken);
        }
    }
}
