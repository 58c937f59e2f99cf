/*
 * Declares asynchronous login, relogin, logout and three account-switch operations, each
 * cancellable through an optional token.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Authentication;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public interface IAuthenticationService
    {
        /// <summary>
        /// LoginAsync alone returns an OperatorModel, and the other methods report a bool.
        /// </summary>
        Task<OperatorModel> LoginAsync(LoginOptions options, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// ReloginAsync and LogoutAsync take nothing but the token, so the session they act on must
        /// be held by the implementation.
        /// </summary>
        Task<bool> ReloginAsync(CancellationToken cancellationToken = default(CancellationToken));
        Task<bool> LogoutAsync(CancellationToken cancellationToken = default(CancellationToken));
        Task<bool> SwitchAccountAsync(int accountId, CancellationToken cancellationToken = default(CancellationToken));
        Task<bool> OperatorSwitchAccountAsync(int accountId, CancellationToken cancellationToken = default(CancellationToken));
        Task<bool> TechnicianSwitchAccountAsync(int accountId, CancellationToken cancellationToken = default(CancellationToken));
    }
}
