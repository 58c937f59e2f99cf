/*
 * Per-Active-Directory timer worker contract: start or stop its schedule, run now, and dispose.
 */
using System;

namespace Renvenor.Entrapass.Ldap.Business.Interfaces.Workers
{
    public interface ILdapSynchronizationTimerWorker : IDisposable
    {
        int ActiveDirectoryId { get; }

        void StartSchedule(bool withInitialSynchro);

        void StopSchedule();

        void SynchronizeNow();
    }
}
