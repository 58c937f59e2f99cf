using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using ApplicationFramework.Extensions;
using Renvenor.Entrapass.Business.Events;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Ldap.Business.Interfaces;

namespace Renvenor.Entrapass.Ldap.Business.Services
{
    public class LdapEventsService : ILdapEventsService
    {
        private readonly IEventsWatcher _eventsWatcher;

        /// <summary>
        /// Initializes a new instance of the <see cref="LdapEventsService"/> class.
        /// </summary>
        /// <param name="eventsWatcher">The Entrapass events watcher.</param>
        public LdapEventsService(IEventsWatcher eventsWatcher)
        {
            _eventsWatcher = eventsWatcher;
        }

        /// <summary>
        /// Returns an observable sequence of the changes in Ldap/AD connections or settings.
        /// </summary>
        /// <returns>Observable sequence of changes</returns>
        public IObservable<Unit> ObserveActiveDirectoryChanged()
        {
            // One event batch yields at most one Unit, however many matching notifications it
            // holds.
            return _eventsWatcher.ObserveEvents
                                 .Where(evs => evs.Any(ev => ev.Notification == SmartLinkNotificationType.ActiveDirectoryChanged))
                                 .SelectUnit();
        }

        /// <summary>
        /// Returns an observable sequence of Asynchronous commands from Entrapass.
        /// </summary>
        /// <returns>Observable sequence of asynchronous commands.</returns>
        public IObservable<Unit> ObserveAsynchronousCommands()
        {
            // Like the directory-change stream, each batch with at least one asynchronous command
            // gives a single Unit and carries no details of the command.
            return _eventsWatcher.ObserveEvents.Where(evs => evs.Any(ev => ev.Notification == SmartLinkNotificationType.CommandAsynchronous)).SelectUnit();
        }
    }
}
