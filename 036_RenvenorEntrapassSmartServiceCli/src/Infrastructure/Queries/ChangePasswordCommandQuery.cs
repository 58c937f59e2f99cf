/*
 * Sends a GET to the ChangePassword endpoint with the session key and the old and new passwords as
 * URL parameters; as a non-generic ICommandQuery it returns a plain Task with no result value.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class ChangePasswordCommandQuery : ICommandQuery
    {
        private readonly string oldPassword;
        private readonly string newPassword;

        public ChangePasswordCommandQuery(string oldPassword, string newPassword)
        {
            this.oldPassword = oldPassword;
            this.newPassword = newPassword;
        }

        /// <summary>
        /// No body is sent; both values travel only as URL parameters.
        /// </summary>
        public Task ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ChangePassword")
                .SessionKey(sessionKey)
                .UrlParameter("oldPassword", oldPassword)
                .UrlParameter("newPassword", newPassword)
                .Get()
                .ToQuery().SendAsync(cancellationToken);
        }
    }
}
