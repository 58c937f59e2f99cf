/*
 * Sends a password change to the remote service. The old and new passwords go unchanged into one
 * ChangePasswordRestCommand, which runs against the endpoint read from server configuration at
 * call time. The pending IAsyncData<IRestResponse> comes back to the caller.
 */
using System;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Client.Services.Commands.Operators;
using Indeed;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services
{
    public class ChangePasswordService : IChangePasswordService
    {
        private string apiEndpoint { get { return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress); } }

        #region IChangePasswordService Members

        /// <summary>
        /// Changes the password asynchronous.
        /// </summary>
        /// <param name="sdKey">The sd key.</param>
        /// <param name="oldPassword">The old password.</param>
        /// <param name="newPassword">The new password.</param>
        public IAsyncData<IRestResponse> ChangePassword(Guid sdKey, string oldPassword, string newPassword)
        {
            // No comparison or format check of the two passwords is done before building the
            // command; both values reach it exactly as given.
            var changePasswordRestCmd = new ChangePasswordRestCommand(sdKey, oldPassword, newPassword);
            return changePasswordRestCmd.Execute(apiEndpoint);
        }

        #endregion
    }
}
