/*
 * Lists clusters with a GET to the Clusters endpoint without an id and reads the reply as
 * ArrayOfLightComponentOfClusterDto, whose Items hold LightComponentOfCluster entries rather than
 * full ClusterDto records.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetClustersCommandQuery : ICommandQuery<ArrayOfLightComponentOfClusterDto>
    {
        /// <summary>
        /// Has no fields, so one instance can be reused for any number of calls.
        /// </summary>
        public GetClustersCommandQuery()
        {
        }

        public Task<ArrayOfLightComponentOfClusterDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Clusters")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery().SendAsync<ArrayOfLightComponentOfClusterDto>(cancellationToken);
        }
    }
}
