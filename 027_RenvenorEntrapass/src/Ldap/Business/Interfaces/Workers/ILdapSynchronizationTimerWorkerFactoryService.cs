/*
 * Factory contract producing a timer worker bound to one Active Directory id.
 */
namespace Renvenor.Entrapass.Ldap.Business.Interfaces.Workers
{
    public interface ILdapSynchronizationTimerWorkerFactoryService
    {
        ILdapSynchronizationTimerWorker CreateLdapSynchronizationTimerWorker(int activeDirectoryId);
    }
}
