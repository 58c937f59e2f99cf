/*
 * Authentication contract: login turns login options into an operator model, while relogin and
 * logout act on a supplied smart service and report success as a bool.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    using System.Threading;
    using System.Threading.Tasks;
    using Models;
    using Options.Authentication;

    public interface IAuthenticationManager
    {
        Task<OperatorModel> LoginAsync(LoginOptions options, CancellationToken cancellationToken);
        Task<bool> ReloginAsync(ISmartService smartService, CancellationToken cancellationToken);
        Task<bool> LogoutAsync(ISmartService smartService, CancellationToken cancellationToken);
    }
}
