/*
 * Contract for starting and stopping synchronization schedules and triggering an immediate run for
 * one id or for all.
 */
namespace Renvenor.Entrapass.Ldap.Business.Interfaces
{
    public interface ILdapSynchronizationService
    {
        void StartSchedules(bool withInitialSynchro = true);

        void StopSchedules();

        void SynchronizeNow(int activeDirectoryId);

        void SynchronizeAllNow();
    }
}
