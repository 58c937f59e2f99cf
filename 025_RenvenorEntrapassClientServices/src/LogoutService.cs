/*
 * Ends a session on the server by executing a LogoutRestCommand for the given session key against
 * the configured API endpoint and returning its pending response.
 */
using Indeed;
using System;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Client.Services.Commands.Operators;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services
{
    /// <summary>
    /// Implements ILogoutService using Entrapass ApiServices over
    /// RESTful WebServices.
    /// </summary>
    public class LogoutService : ILogoutService
    {
        private string apiEndpoint => ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress);

        public IAsyncData<IRestResponse> Logout(Guid sdKey)
        {
            // The session key is the only input, and no local state is cleared here.
            var command = new LogoutRestCommand(sdKey);
            
            return command.Execute(apiEndpoint);
        }
    }
}
