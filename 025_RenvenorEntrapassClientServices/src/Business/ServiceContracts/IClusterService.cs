/*
 * Contract for clusters. Add and update send a ClusterDTO, load takes a cluster id, and the custom
 * labels are read and written as a set.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IClusterService
    {
        IAsyncData<IRestResponse> AddCluster(Guid sdKey, ClusterDTO dto);

        IAsyncData<IRestResponse> UpdateCluster(Guid sdKey, ClusterDTO dto);

        IAsyncData<IRestResponse> LoadCluster(Guid sdKey, string clusterId);

        IAsyncData<IRestResponse> LoadClusterCustomLabels(Guid sdKey);

        /// <summary>
        /// Sends all labels in one ArrayOfClusterLabelDTO.
        /// </summary>
        IAsyncData<IRestResponse> UpdateClusterLabelsCommand(Guid sdKey, ArrayOfClusterLabelDTO labels);
    }
}
