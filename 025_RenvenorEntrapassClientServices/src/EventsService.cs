/*
 * Retrieves event data from the server. Each call builds one query from the session key and its
 * arguments, executes it on the configured endpoint and returns the pending IAsyncData.
 */
using System;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Client.Services.Queries.Events;
using Renvenor.Entrapass.Configuration;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services
{
    public class EventsService : IEventsService
    {
        private string apiEndpoint
        {
            get
            {
                return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress);
            }
        }

        public IAsyncData<IRestResponse> GetEvents(Guid sdKey)
        {
            var l = new GetEventsRestQuery(sdKey);
            return l.Execute(this.apiEndpoint);
        }

        /// <summary>
        /// primaryOnly is a string, not a bool, and it goes to the query unchecked along with
        /// componentType.
        /// </summary>
        public IAsyncData<IRestResponse> GetEventDecription(Guid sdKey, string primaryOnly, string componentType)
        {
            var l = new GetEventDescriptionsRestQuery(sdKey, primaryOnly, componentType);
            return l.Execute(this.apiEndpoint);
        }
    }
}
