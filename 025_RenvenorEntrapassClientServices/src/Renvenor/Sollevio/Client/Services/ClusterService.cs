/*
 * Gives the client cluster operations that each build a new REST command from the caller's sdKey
 * and arguments and execute it against the endpoint address taken from server configuration. No
 * state is kept between calls. Every method returns the asynchronous response object as produced,
 * leaving success checks and result parsing to the caller.
 */
using System;

using Indeed;

using System.Reactive.Linq;
using System.Windows;
using System.Windows.Threading;

using Funq;

using Renvenor.Entrapass.Client.Services;

using Renvenor.Entrapass.Configuration;

using Renvenor.Entrapass.Framework.Rest;

using Renvenor.Entrapass.Business.ServiceContracts;

using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Client.Services.Commands.Clusters;

namespace Renvenor.Entrapass.Client.Services
{
    public class ClusterService : IClusterService
    {
        /// <summary>
        /// Read from server configuration each time it is used, so a changed address takes effect
        /// on the next call.
        /// </summary>
        private string apiEndpoint
        {
            get
            {
                return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress);
            }
        }


        public IAsyncData<IRestResponse> AddCluster(Guid sdKey, ClusterDTO dto)
        {
            var command = new AddClusterRestCommand(sdKey, dto);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> UpdateCluster(Guid sdKey, ClusterDTO dto)
        {
            var command = new UpdateClusterRestCommand(sdKey, dto);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> LoadCluster(Guid sdKey, string clusterId)
        {
            var command = new LoadClusterRestCommand(sdKey, clusterId);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> LoadClusterCustomLabels(Guid sdKey)
        {
            var command = new LoadClusterLabelsRestCommand(sdKey);
            return command.Execute(apiEndpoint);
        }

        /// <summary>
        /// All labels travel as one array in a single command, not one request per label.
        /// </summary>
        public IAsyncData<IRestResponse> UpdateClusterLabelsCommand(Guid sdKey, ArrayOfClusterLabelDTO labels)
        {
            var command = new UpdateClusterLabelsRestCommand(sdKey, labels);
            return command.Execute(apiEndpoint);
        }
    }
}
