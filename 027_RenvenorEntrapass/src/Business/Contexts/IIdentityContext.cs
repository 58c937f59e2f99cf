using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.Business.Contexts
{
    /// <summary>
    /// Holds who is logged in to the server; null when nobody is.
    /// </summary>
    public interface IIdentityContext<TIdentity>
    {
        Task SetContext(CancellationToken ct, TIdentity identity);

        Task<TIdentity> GetContext(CancellationToken ct);
    }
}
