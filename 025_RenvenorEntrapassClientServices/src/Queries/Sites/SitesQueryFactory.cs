/*
 * Defines two REST queries for the Entrapass service. Each one builds a request from the caller's
 * endpoint, adding a resource name, the sdKey session key, no built-in cache and caught
 * exceptions. It then traces the builder, turns it into a query and passes it to SelectResponse
 * with a selector that reads the response stream. One query reads data roots as a DTO array; the
 * other reads one comma-separated string of serial devices for a gateway.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Entities.Sitemanager;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Entities.Sitemanager.Security;
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.Entities.Security;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Framework.Extensions;

namespace Renvenor.Entrapass.Client.Services.Queries.Sites
{
    internal class GetDataRootRestQuery : BaseEntrapassRest
    {
        #region Fields

        /// <summary>
        /// Session key attached to the request through SessionKey.
        /// </summary>
        private readonly Guid sdKey;
        #endregion
        public GetDataRootRestQuery(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

        #region BaseRestCommand Implementation

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var qb = QueryBuilder
              .Create(endPoint)
              .Endpoint("DataRoots")
              .SessionKey(sdKey)
              .NoBuiltinCache()
              .CatchExceptions();
            Tracer.Write(qb);
            var query = qb
                .ToQuery();

            Func<Indeed.Query.QueryResponse, IRestResponse> responseSelector =
              r =>
              {
                  // The same DTO type is given as both type arguments of
                  // DeserializeWithoutNamespaces.
                  return DeserializeWithoutNamespaces<ArrayOfLightComponentOfDataRootDTO, ArrayOfLightComponentOfDataRootDTO>(r.Stream);
              };

            // The URI text goes in beside the query, and the third argument yields an empty string
            // each time it is invoked.
            return SelectResponse(query, qb.Uri.ToString(), () => string.Empty, responseSelector);
        }
        #endregion
    }

    internal class GetSerialDevicesByGatewayRestQuery : BaseEntrapassRest
    {
        #region Fields

        /// <summary>
        /// Sent as the gatewayID query parameter.
        /// </summary>
        private readonly string gatewayId;
        private readonly Guid sdKey;
        #endregion
        public GetSerialDevicesByGatewayRestQuery(Guid sdKey, string gatewayId)
        {
            this.sdKey = sdKey;
            this.gatewayId = gatewayId;
        }

        #region BaseRestCommand Implementation

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var qb = QueryBuilder
              .Create(endPoint)
              .Endpoint("SerialDevices")
              .Param("gatewayID", gatewayId)
              .SessionKey(sdKey)
              .NoBuiltinCache()
              .CatchExceptions();
            Tracer.Write(qb);
            var query = qb.ToQuery();
            return SelectResponse(query, qb.Uri.ToString(), () => string.Empty, (response) =>
                 {
                     var responseString = DeserializeWithoutNamespaces<string, string>(response.Stream);
                     // Split keeps empty entries, so "A,,B" gives three items and an empty string
                     // gives a list holding one empty string.
                     var list = responseString.Split(',').ToList();
                      return RestResponse.Wrap(list);
                 });
        }

        #endregion
    }
}
