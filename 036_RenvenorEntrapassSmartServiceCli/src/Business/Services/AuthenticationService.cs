using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Managers;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Authentication;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Login (the v2 login query, no session yet), relogin with the kept options, logout and the
    /// account switches of the session of one smart service.
    /// </summary>
    public class AuthenticationService : ServiceBase, IAuthenticationService
    {
        public AuthenticationService(ISmartService smartService) : base(smartService)
        {
        }

        /// <summary>
        /// The authentication service of the current context.
        /// </summary>
        public static IAuthenticationService Current => SmartServiceContext.Current.Authentication;

        public async Task<OperatorModel> LoginAsync(LoginOptions options, CancellationToken cancellationToken = default(CancellationToken))
            => Map<OperatorModel>(await new LoginCommandQuery(options, new Encryption()).ExecuteAsync(cancellationToken).ConfigureAwait(false));

        public Task<bool> ReloginAsync(CancellationToken cancellationToken = default(CancellationToken))
            => new AuthenticationManager(this).ReloginAsync(SmartService, cancellationToken);

        public async Task<bool> LogoutAsync(CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteAsync(new LogoutCommandQuery(), cancellationToken).ConfigureAwait(false);

        public Task<bool> SwitchAccountAsync(int accountId, CancellationToken cancellationToken = default(CancellationToken))
            => SwitchAsync(new SwitchAccountCommandQuery(accountId), cancellationToken);

        public Task<bool> OperatorSwitchAccountAsync(int accountId, CancellationToken cancellationToken = default(CancellationToken))
            => SwitchAsync(new SwitchAccountCommandQuery(accountId), cancellationToken);

        public Task<bool> TechnicianSwitchAccountAsync(int accountId, CancellationToken cancellationToken = default(CancellationToken))
            => SwitchAsync(new TechnicianSelectAccountCommandQuery(accountId), cancellationToken);

        /// <summary>
        /// The answer is the operator's settings in the new account; they replace the operator of
        /// the session, which keeps its session key when the answer has none.
        /// </summary>
        private async Task<bool> SwitchAsync(ICommandQuery<AccountSettingsDto> query, CancellationToken cancellationToken)
        {
            var settings = Map<AccountSettingsModel>(await CommandHandler.ExecuteUpdateAsync(query, cancellationToken).ConfigureAwait(false));
            if (SmartService is SmartService service)
            {
                settings.SessionKey = settings.SessionKey ?? service.Operator.SessionKey;
                service.Operator = settings;
            }

            return true;
        }
    }
}
