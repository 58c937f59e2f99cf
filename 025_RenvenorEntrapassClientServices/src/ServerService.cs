/*
 * Exposes server-level requests that take no session key. Each method creates a fresh query object
 * and executes it at once. One method targets the configured address, and the other targets an
 * address supplied by the caller.
 */
using Indeed;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Client.Services.Queries.Server;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services
{
    public class ServerService : IServerService
    {
        /// <summary>
        /// ServerConfig is read on every access and nothing is cached in this class, so no old
        /// address is held here between calls.
        /// </summary>
        private string apiEndpoint { get { return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress); } }

        #region IServerService Members

        public IAsyncData<IRestResponse> GetNotificationMessage()
        {
            var query = new GetNotificationMessageRestQuery();
            return query.Execute(apiEndpoint);
        }

        /// <summary>
        /// Asks the server at that address, not the configured one.
        /// </summary>
        public IAsyncData<IRestResponse> GetIsManagedAccess(string endPoint)
        {
            var query = new GetIsManagedAccessRestQuery();
            return query.Execute(endPoint);
        }

        #endregion
    }
}
