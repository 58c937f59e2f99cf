/*
 * Contract for sending one log text, with cancellation.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.Business.Services
{
    public interface ILogAndEventService
    {
        Task Log(CancellationToken ct, string log);
    }
}
