/*
 * Reads and replaces the operator spaces of a target operator. Get builds a list query and Put
 * builds an update command. Both are keyed by the session key and the target operator id, and both
 * run against the endpoint from ServerConfig.
 */
using System;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Configuration;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Client.Services.Queries.OperatorSpaces;
using Renvenor.Entrapass.Client.Services.Commands.OperatorSpaces;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Client.Services
{
    public class OperatorSpacesService : IOperatorSpacesService
    {
        private string apiEndpoint
        {
            get
            {
                return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress); 
            }
        }

        public IAsyncData<IRestResponse> Get(Guid sdKey, string targetOperatorId)
        {
            var query = new GetOperatorSpacesListRestQuery(sdKey, targetOperatorId);
            return query.Execute(this.apiEndpoint);
        }

        /// <summary>
        /// operatorSpaces is handed to the update command as given. Nothing here reads or merges
        /// the current spaces first.
        /// </summary>
        public IAsyncData<IRestResponse> Put(Guid sdKey, string targetOperatorId, OperatorSpacesDTO operatorSpaces)
        {
            var cmd = new UpdateOperatorSpacesRestCommand(sdKey, targetOperatorId, operatorSpaces);
            return cmd.Execute(this.apiEndpoint);
        }
    }
}
