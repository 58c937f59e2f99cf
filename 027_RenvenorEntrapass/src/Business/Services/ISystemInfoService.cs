/*
 * Contract for reading the system information that GetIsManagedAccess returns, with cancellation.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Services
{
    public interface ISystemInfoService
    {
        Task<EntrapassSystemInfo> GetIsManagedAccess(CancellationToken ct);
    }
}
