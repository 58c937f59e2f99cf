/*
 * Factory contract creating a synchronization worker from an LdapConfiguration.
 */
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Ldap.Business.Interfaces.Workers
{
    public interface ILdapSynchronizeWorkerFactoryService
    {
        ILdapSynchronizeWorker CreateLdapSynchronizeWorker(LdapConfiguration ldapConfiguration);
    }
}
