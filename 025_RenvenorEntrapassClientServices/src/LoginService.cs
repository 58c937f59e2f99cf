/*
 * Login-time calls to the server. Each method builds one query object from its arguments and runs
 * it against the endpoint read from server configuration, returning the pending result. Login and
 * EmailPassword take no session key; TechnicianSelectAccount takes one.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Client.Services.Queries.Operators;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services
{
    public class LoginService : ILoginService
    {
        /// <summary>
        /// The address is read from ServerConfig on every access, so a changed address takes effect
        /// on the next call.
        /// </summary>
        private string apiEndpoint { get { return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress); } }

        #region ILoginService Members

        /// <summary>
        /// The credentials go to LoginRestQuery unchanged; nothing is checked here.
        /// </summary>
        public IAsyncData<IRestResponse> Login(string login, string password)
        {
            var query = new LoginRestQuery(login, password);
            return query.Execute(apiEndpoint);
        }

        /// <summary>
        /// A technician who can work in several accounts picks the one of this session.
        /// </summary>
        public IAsyncData<IRestResponse> TechnicianSelectAccount(Guid sdKey, string accountId)
        {
            var query = new TechnicianSelectAccountRestQuery(sdKey, accountId);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> EmailPassword(string email)
        {
            var query = new EmailPasswordRestQuery(email);
            return query.Execute(apiEndpoint);
        }

        #endregion
    }
}
