/*
 * Posts a door group as XML to the DoorGroup endpoint and returns the server's reply deserialized
 * as IntResult.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class AddDoorGroupCommandQuery : ICommandQuery<IntResult>
    {
        private readonly DoorGroupModelDto doorGroupDto;

        public AddDoorGroupCommandQuery(DoorGroupModelDto doorGroupDto)
        {
            this.doorGroupDto = doorGroupDto;
        }

        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The builder steps are chained in a fixed order: the endpoint, Id() with no argument,
            // the session key, then the XML body. ToQuery then produces the request that SendAsync
            // sends.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("DoorGroup")
                .Id()
                .SessionKey(sessionKey)
                .PostXml(doorGroupDto)
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
