/*
 * Contract exposing two signal-only streams of Unit, which carry no payload beyond the event
 * itself.
 */
using System.Reactive;

namespace Renvenor.Entrapass.Ldap.Business.Interfaces
{
    public interface ILdapEventsService
    {
        System.IObservable<Unit> ObserveActiveDirectoryChanged();

        System.IObservable<Unit> ObserveAsynchronousCommands();
    }
}
