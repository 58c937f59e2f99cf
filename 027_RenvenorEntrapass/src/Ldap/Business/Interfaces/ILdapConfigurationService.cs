/*
 * Contract for reading LDAP configurations by Active Directory id, either once as a Task or as
 * observable streams; GetConfiguration takes its CancellationToken before the id.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Ldap.Business.Interfaces
{
    public interface ILdapConfigurationService
    {
        System.IObservable<System.Int32[]> GetAndObserveConfigurations();

        System.IObservable<LdapConfiguration> GetAndObserveConfiguration(int activeDirectoryId);

        Task<LdapConfiguration> GetConfiguration(CancellationToken ct, int activeDirectoryId);

        System.IObservable<LdapConfiguration> ObserveConfiguration(int activeDirectoryId);
    }
}
