/*
 * Logs an operator in and out through an authentication service and keeps a concrete
 * SmartService's session state in step with the result. A relogin reuses the login options stored
 * on the service, and a successful logout clears them together with the operator.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Authentication;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    public class AuthenticationManager : IAuthenticationManager
    {
        private readonly IAuthenticationService authenticationService;

        /// <summary>
        /// Falls back to the shared AuthenticationService.Current instance.
        /// </summary>
        public AuthenticationManager() : this(AuthenticationService.Current)
        {
        }

        public AuthenticationManager(IAuthenticationService authenticationService)
        {
            this.authenticationService = authenticationService;
        }

        public Task<OperatorModel> LoginAsync(LoginOptions options, CancellationToken cancellationToken)
        {
            return authenticationService.LoginAsync(options, cancellationToken);
        }

        /// <summary>
        /// Requires smartService.LoginOptions to be non-null, and LogoutAsync sets it to null. The
        /// stored options are changed in place, marked as a resumed login and stamped with the
        /// local time, before being sent again. The returned operator is stored only when the
        /// object is the concrete SmartService. The method returns true once the login call
        /// completes without throwing.
        /// </summary>
        public async Task<bool> ReloginAsync(ISmartService smartService, CancellationToken cancellationToken)
        {
            smartService.LoginOptions.ResumeLogin = true;
            smartService.LoginOptions.LocalDateTime = System.DateTime.Now;
            var operatorModel = await authenticationService.LoginAsync(smartService.LoginOptions, cancellationToken).ConfigureAwait(false);
            if (smartService is SmartService service)
                service.Operator = operatorModel;

            return true;
        }

        /// <summary>
        /// Session state is cleared only when the service reports success and the object is the
        /// concrete SmartService; otherwise nothing on it changes.
        /// </summary>
        public async Task<bool> LogoutAsync(ISmartService smartService, CancellationToken cancellationToken)
        {
            bool result = await authenticationService.LogoutAsync(cancellationToken).ConfigureAwait(false);
            if (result)
            {
                if (smartService is SmartService service)
                {
                    service.Operator = null;
                    service.LoginOptions = null;
                }
            }
            return result;
        }
    }
}
