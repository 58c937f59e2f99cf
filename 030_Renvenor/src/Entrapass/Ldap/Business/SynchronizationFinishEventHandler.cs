using System;
using Renvenor.Entrapass.Ldap.Business.Models;

namespace Renvenor.Entrapass.Ldap.Business
{
    /// <summary>
    /// What a worker's pass ended with, given by its SynchronizationFinished event.
    /// </summary>
    public class SynchronizationFinishEventHandler : EventArgs
    {
        public SyncResultType SyncResult { get; set; }
    }
}
