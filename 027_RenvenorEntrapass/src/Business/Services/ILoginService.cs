/*
 * Contract for logging in with or without encryption, logging out and switching accounts, plus
 * hooks that run after login or logout.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Services
{
    public interface ILoginService
    {
        Task<Operator> Login(CancellationToken ct, string username, string password);

        Task<Operator> LoginWithoutEncryption(CancellationToken ct, string username, string password);

        Task Logout(CancellationToken ct);

        Task SwitchAccount(CancellationToken ct, int accountId);

        Task SwitchOffAccount(CancellationToken ct);

        /// <summary>
        /// Each Register overload returns the service itself so registrations can be chained; the
        /// async forms also receive the cancellation token.
        /// </summary>
        ILoginService RegisterAfterLoginAction(Func<CancellationToken, Operator, Task> func);

        ILoginService RegisterAfterLoginAction(Action<Operator> action);

        ILoginService RegisterAfterLogoutAction(Func<CancellationToken, Task> func);

        ILoginService RegisterAfterLogoutAction(Action action);
    }
}
