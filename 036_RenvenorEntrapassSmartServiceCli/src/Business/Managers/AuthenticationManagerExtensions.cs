/*
 * Adds convenience overloads to IAuthenticationManager: the async ones pass
 * CancellationToken.None, and the synchronous ones hand that async call to AsyncHelper.RunSync and
 * return the value it yields.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Authentication;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    public static class AuthenticationManagerExtensions
    {
        public static Task<OperatorModel> LoginAsync(this IAuthenticationManager authenticationManager, LoginOptions options)
        {
            return authenticationManager.LoginAsync(options, CancellationToken.None);
        }

        /// <summary>
        /// Builds on the token-free LoginAsync overload above, so no cancellation is possible from
        /// here.
        /// </summary>
        public static OperatorModel Login(this IAuthenticationManager authenticationManager, LoginOptions options)
        {
            return AsyncHelper.RunSync(() => LoginAsync(authenticationManager, options));
        }

        public static Task<bool> LogoutAsync(this IAuthenticationManager authenticationManager, ISmartService smartService)
        {
            return authenticationManager.LogoutAsync(smartService, CancellationToken.None);
        }

        /// <summary>
        /// Like Login, it has no way to cancel and returns whatever bool the wrapped LogoutAsync
        /// yields.
        /// </summary>
        public static bool Logout(this IAuthenticationManager authenticationManager, ISmartService smartService)
        {
            return AsyncHelper.RunSync(() => LogoutAsync(authenticationManager, smartService));
        }
    }
}
