/*
 * Sends the whole ClusterInfoLabelsDto as an XML PUT body to the ClusterInfoLabels endpoint, the
 * same endpoint GetClusterInfoLabelsCommandQuery reads with GET; the returned task yields no
 * value.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class SetClusterInfoLabelsCommandQuery : ICommandQuery
    {
        /// <summary>
        /// Each ClusterInfoLabelDto inside leaves out its null fields through its ShouldSerialize
        /// methods, so unset names are not sent.
        /// </summary>
        private readonly ClusterInfoLabelsDto clusterInfoLabels;

        public SetClusterInfoLabelsCommandQuery(ClusterInfoLabelsDto clusterInfoLabels)
        {
            this.clusterInfoLabels = clusterInfoLabels;
        }

        public Task ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ClusterInfoLabels")
                .SessionKey(sessionKey)
                .PutXml(clusterInfoLabels)
                .ToQuery()
                .SendAsync(cancellationToken);
        }
    }
}
