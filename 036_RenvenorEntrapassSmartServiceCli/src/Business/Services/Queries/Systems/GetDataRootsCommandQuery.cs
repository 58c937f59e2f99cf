/*
 * Builds a GET request to the DataRoots endpoint under the system's base URI and returns the reply
 * typed as ArrayOfLightComponentOfDataRootDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Systems
{
    public class GetDataRootsCommandQuery : ICommandQuery<ArrayOfLightComponentOfDataRootDto>
    {
        private readonly ISystemBase system;

        public GetDataRootsCommandQuery(ISystemBase system)
        {
            this.system = system;
        }

        public Task<ArrayOfLightComponentOfDataRootDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            // The session key travels as the sdkey URL parameter. system.Uri is read on each call,
            // so one instance can run again with a new key.
            var query = QueryBuilder.Create(system.Uri).Endpoint("DataRoots").UrlParameter("sdkey", sessionKey).Get().ToQuery();
            return query.SendAsync<ArrayOfLightComponentOfDataRootDto>(cancellationToken);
        }
    }
}
