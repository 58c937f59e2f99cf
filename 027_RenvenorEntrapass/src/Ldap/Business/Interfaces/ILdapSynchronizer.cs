/*
 * Schedules synchronization for a configuration, returning an IDisposable handle, and reports
 * whether an id is queued.
 */
using System;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Ldap.Business.Interfaces
{
    public interface ILdapSynchronizer
    {
        IDisposable ScheduleSynchronisation(LdapConfiguration ldapConfiguration);

        bool IsInQueue(int activeDirectoryId);
    }
}
