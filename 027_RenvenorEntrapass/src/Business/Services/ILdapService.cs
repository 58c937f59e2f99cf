/*
 * Contract for reading the directory configurations and pending asynchronous commands, and for
 * sending directory information back, each call cancellable.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Services
{
    public interface ILdapService
    {
        Task<LdapConfiguration[]> GetLdapConfigurations(CancellationToken ct);

        Task<LdapAsyncCommandInfo[]> GetAsyncCommandInfos(CancellationToken ct);

        Task SetLdapInformations(CancellationToken ct, LdapInformation[] informations);
    }
}
