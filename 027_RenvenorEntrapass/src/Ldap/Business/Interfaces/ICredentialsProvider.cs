/*
 * Contract for asynchronously fetching credentials of a type the caller chooses, cancellable by
 * token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.Ldap.Business.Interfaces
{
    public interface ICredentialsProvider<TCredentials>
    {
        Task<TCredentials> RetrieveCredentials(CancellationToken ct);
    }
}
