/*
 * Supplies the operator's LDAP identity, reusing the one stored in the identity context or, when
 * none is stored, fetching Smart Service credentials, logging in with them and storing the
 * resulting identity. Account switching first goes through that same path, so a login has happened
 * before the login service is asked to switch. Invalidation logs out only for a valid stored
 * identity, then clears the context so the next request logs in again.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Services;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Ldap.Business.Extensions;
using Renvenor.Entrapass.Ldap.Business.Interfaces;
using Renvenor.Entrapass.Ldap.Business.Models;
using Renvenor.Entrapass.SmartService;

namespace Renvenor.Entrapass.Ldap.Business.Services
{
    public class PersistentLdapAuthenticationService : IAuthenticationService<EntrapassLdapIdentity>
    {
        private readonly ILoginService _loginService;
        private readonly IIdentityContext<Operator> _identityContext;
        private readonly ICredentialsProvider<SmartServiceCredentialInfo> _smartServiceCredentialsService;

        public PersistentLdapAuthenticationService(ILoginService loginService,
            IIdentityContext<Operator> identityContext,
            ICredentialsProvider<SmartServiceCredentialInfo> smartServiceCredentialsService)
        {
            _loginService = loginService;
            _identityContext = identityContext;
            _smartServiceCredentialsService = smartServiceCredentialsService;
        }
        
        #region Private methods
        private async Task<SmartServiceCredentialInfo> GetSmartServiceCredentials(CancellationToken ct)
        {
            var credentials = await _smartServiceCredentialsService.RetrieveCredentials(ct);
            // Updates the shared Smart Service endpoint every time credentials are fetched, before
            // GetIdentity runs the login that follows.
            SmartServiceConfig.SetEndpoint(credentials.ApiEndpoint);
            return credentials;
        }
        #endregion

        #region IAuthenticationService members

        public async Task<EntrapassLdapIdentity> GetIdentity(CancellationToken ct)
        {
            var context = await _identityContext.GetContext(ct);
            // A stored context of another type is cast to null here, so the caller gets null and
            // no new login takes place.
            if (context != null) return context as EntrapassLdapIdentity;

            var credentials = await GetSmartServiceCredentials(ct);
            var loggedInOperator = await _loginService.LoginWithoutEncryption(ct, credentials.Username, credentials.Password);
            var result = loggedInOperator.ToEntrapassLdapIdentity(credentials.Username, true);
            // Caching the identity lets later calls return at the check above instead of logging
            // in again.
            await _identityContext.SetContext(ct, result);

            return result;
        }
       
        private async Task EnsureIsLoggedIn(CancellationToken ct)
        {
            // The identity is discarded; the call is made only so a login and cached context
            // exist.
            await GetIdentity(ct);
            return;
        }
        
        public async Task InvalidateIdentity(CancellationToken ct)
        {
            var identity = await _identityContext.GetContext(ct);
            // Only a valid LDAP identity triggers a logout.
            if (identity is EntrapassLdapIdentity && (identity as EntrapassLdapIdentity).IsValid)
            {
                await Logout(ct);
            }
            
            // The context is cleared even when no logout ran.
            await _identityContext.SetContext(ct, null);
        }
        #endregion

        #region ILoginService members

        public async Task Logout(CancellationToken ct)
        {
            await _loginService.Logout(ct);
        }

        public async Task SwitchAccount(CancellationToken ct, int accountId)
        {
            // Switching needs a logged-in session, so the login path runs first.
            await EnsureIsLoggedIn(ct);
            await _loginService.SwitchAccount(ct, accountId);
        }

        public async Task SwitchOffAccount(CancellationToken ct)
        {
            await EnsureIsLoggedIn(ct);
            await _loginService.SwitchOffAccount(ct);
        }

        #endregion

    }
}
