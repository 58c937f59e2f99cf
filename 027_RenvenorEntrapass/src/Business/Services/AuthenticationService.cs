/*
 * Wraps a login service so that each sign-in or sign-out also updates the shared operator identity
 * context: logins store the returned operator there, logout clears it to null, and account
 * switches go straight to the login service without touching the context.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Services
{
    public class AuthenticationService : IAuthenticationService<Operator>
    {
        private readonly ILoginService _loginService;
        private readonly
            IIdentityContext<Operator>
            _identityContext;

        public AuthenticationService(ILoginService loginService,
            IIdentityContext<Operator> identityContext
            )
        {
            _loginService = loginService;
            _identityContext = identityContext;
        }

        public async Task<Operator> Login(CancellationToken ct, string username, string password)
        {
            // If this call throws, the exception propagates before SetContext runs, so the context
            // keeps whatever identity it held before.
            var identity = await _loginService.Login(ct, username, password);
            await _identityContext.SetContext(ct, identity);
            return identity;
        }

        public async Task<Operator> LoginWithoutEncryption(CancellationToken ct, string username, string password)
        {
            var identity = await _loginService.LoginWithoutEncryption(ct, username, password);
            await _identityContext.SetContext(ct, identity);
            return identity;
        }


        public async Task Logout(CancellationToken ct)
        {
            // The login service is logged out first; the context is cleared only after that call
            // completes, so a failure there leaves the stored identity in place.
            await _loginService.Logout(ct);

            await _identityContext.SetContext(ct, null);
        }

        public Task SwitchAccount(CancellationToken ct, int accountId)
        {
            return _loginService.SwitchAccount(ct, accountId);
        }

        public Task SwitchOffAccount(CancellationToken ct)
        {
            return _loginService.SwitchOffAccount(ct);
        }

        public Task<Operator> GetIdentity(CancellationToken ct)
        {
            return _identityContext.GetContext(ct);
        }

        public async Task InvalidateIdentity(CancellationToken ct)
        {
            var identity = await _identityContext.GetContext(ct);

            // Logout runs only when an identity is stored, so invalidating an empty context makes
            // no login-service call.
            if (identity != null)
            {
                await Logout(ct);
            }
        }
    }
}
