/*
 * Per-Active-Directory synchronization worker contract: run a cancellable Synchronize, read its
 * SynchronizationStateSummary once or as a stream, cancel, and dispose.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Ldap.Business.Models;

namespace Renvenor.Entrapass.Ldap.Business.Interfaces.Workers
{
    public interface ILdapSynchronizeWorker : IDisposable
    {
        int ActiveDirectoryId { get; }

        Task<SynchronizationStateSummary> GetSynchronizationState(CancellationToken ct);

        IObservable<SynchronizationStateSummary> ObserveSynchronizationState();

        Task Synchronize(CancellationToken ct);

        void Cancel();
    }
}
