/*
 * Handles operator login, logout and account switching by calling the login REST service, and runs
 * registered callbacks once login or logout succeeds. Callers register after-login and
 * after-logout callbacks first, and each Login or Logout call then runs them. Logout and account
 * switching read the session key from the current identity. Login returns the operator that the
 * REST service sends back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using ApplicationFramework;
using Operator = Renvenor.Entrapass.Entities.Operator;
using Renvenor.Entrapass.Client.Web.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Services
{
    public class LoginService : BusinessServiceBase, ILoginService
    {
        private readonly ILoginRestService _loginRestService;
        /// <summary>
        /// Entries are compared by delegate equality, so adding the same delegate instance twice
        /// stores it once, and callbacks run in no defined order.
        /// </summary>
        private HashSet<Func<CancellationToken, Operator, Task>> _afterLoginTasks;
        private HashSet<Func<CancellationToken, Task>> _afterLogoutTasks;

        public LoginService(ILoginRestService loginRestService,
            ILoggingService loggingService, IIdentityContext<Operator> identityContext) : base(identityContext)
        {
            _loginRestService = loginRestService;
            _afterLoginTasks = new HashSet<Func<CancellationToken, Operator, Task>>();
            _afterLogoutTasks = new HashSet<Func<CancellationToken, Task>>();
        }

        /// <summary>
        /// Passes true as the last argument of the REST login, and returns the operator only after
        /// every after-login callback has finished.
        /// </summary>
        public async Task<Operator> Login(CancellationToken ct, string username, string password)
        {
            var op = await _loginRestService.Login(ct, username, password, true);

            await AwaitAfterLoginTasks(ct,op );

            return op;
        }

        /// <summary>
        /// Same flow as Login, but passes false as the last argument.
        /// </summary>
        public async Task<Operator> LoginWithoutEncryption(CancellationToken ct, string username, string password)
        {
            var op = await _loginRestService.Login(ct, username, password, false);

            await AwaitAfterLoginTasks(ct, op);

            return op;
        }

        private async Task AwaitAfterLoginTasks(CancellationToken ct, Operator op)
        {
            // All callbacks start together, and if any of them fails, its exception comes out of
            // the login call after all of them complete.
            await Task.WhenAll(_afterLoginTasks.Select(func => func(ct, op)).ToArray());
        }

        public async Task Logout(CancellationToken ct)
        {
            var session = await GetIdentitySessionKey(ct);

            await _loginRestService.Logout(ct, session);

            // These callbacks run only if the REST logout did not throw.
            await Task.WhenAll(_afterLogoutTasks.Select(func => func(ct)));
        }

        /// <summary>
        /// Switch to another account
        /// </summary>
        /// <param name="accountId">The account id that will be switched to.</param>
        public async Task SwitchAccount(CancellationToken ct, int accountId)
        {
            var session = await GetIdentitySessionKey(ct);
            var accountSettings = await _loginRestService.SwitchAccount(ct, accountId,session);
            var op = await GetIdentity(ct);
            // The returned settings are applied to the operator that GetIdentity returns.
            op.SetAccountSettings(accountSettings);
        }

        public Task SwitchOffAccount(CancellationToken ct)
        {
            // Switching to account id 0 is how this service leaves the current account.
            return SwitchAccount(ct, 0);
        }

        public ILoginService RegisterAfterLoginAction(Func<CancellationToken, Operator, Task> func)
        {
            _afterLoginTasks.Add(func);
            // Returns this so that registrations can be chained.
            return this;
        }

        public ILoginService RegisterAfterLoginAction(Action<Operator> action)
        {
            _afterLoginTasks.Add(async (t, o) =>
            {
                // Runs the synchronous action on the thread pool, and if the token is already
                // cancelled, Task.Run cancels without calling the action.
                await Task.Run(() => action(o), t);
            });

            return this;
        }

        public ILoginService RegisterAfterLogoutAction(Func<CancellationToken, Task> func)
        {
            _afterLogoutTasks.Add(func);
            return this;
        }

        public ILoginService RegisterAfterLogoutAction(Action action)
        {
            // Each call wraps the action in a new delegate, so registering the same Action twice
            // makes it run twice.
            _afterLogoutTasks.Add(async t => await Task.Run(action, t));

            return this;
        }
    }
}
