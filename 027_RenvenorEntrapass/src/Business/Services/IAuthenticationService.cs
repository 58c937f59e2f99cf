/*
 * Contract for getting and invalidating the current identity of type TIdentity, and for logging
 * out or switching the active account, each call cancellable.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.Business.Services
{
    public interface IAuthenticationService<TIdentity>
    {
        Task<TIdentity> GetIdentity(CancellationToken ct);

        Task InvalidateIdentity(CancellationToken ct);

        Task Logout(CancellationToken ct);

        Task SwitchAccount(CancellationToken ct, int accountId);

        Task SwitchOffAccount(CancellationToken ct);
    }
}
