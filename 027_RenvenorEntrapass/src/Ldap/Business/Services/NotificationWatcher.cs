/*
 * Turns synchronization progress notifications into log entries. Each summary with a current
 * operator is logged as an operator operation under the Operator category, and each summary that
 * carries an error is also logged as an exception. Only InitializeSubscription is supported. The
 * caller owns the returned subscription, and disposing it is what stops the logging, since Dispose
 * here does nothing.
 */
using ApplicationFramework;
using System;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using ApplicationFramework.Logging;
using Renvenor.Entrapass.Business.Extensions;
using Renvenor.Entrapass.Entities.Logs;
using Renvenor.Entrapass.Ldap.Business.Interfaces;
using Renvenor.Entrapass.Ldap.Business.Models;
using Renvenor.Entrapass.Ldap.Business.Notifications;

namespace Renvenor.Entrapass.Ldap.Business.Services
{
    public class NotificationWatcher : INotificationWatcher
    {
        private readonly INotificationProvider<SynchronizationStateSummary> _notificationProvider;
        private bool _isInitialized;

        public NotificationWatcher(INotificationProvider<SynchronizationStateSummary> notificationProvider)
        {
            _notificationProvider = notificationProvider;
        }

        public void Dispose()
        {
        }

        public void Initialize()
        {
            throw new NotSupportedException();
        }

        public Task InitializeAsync(CancellationToken ct)
        {
            throw new NotSupportedException();
        }

        public IDisposable InitializeSubscription()
        {
            // Do performs the logging as a side effect, and the argument-less Subscribe only keeps
            // the pipeline running; one summary can produce both an operation entry and an
            // exception entry.
            var subscription =  _notificationProvider.ObserveNotification()
                   .Do(n =>
                   {
                       if (n.CurrentOperator != null)
                       {
                           Logging.Instance.LogOperatorOperation(RenvenorLogCategory.Operator, n.CurrentOperator, n.CurrentOperation, n.Error);
                       }
                       // This will trigger the logging of the exception
                       if ( n.Error != null )
                           Logging.Instance.LogException(n.Error, "Error in Synchronization Worker");
                   }).Subscribe();

            _isInitialized = true;
            return subscription;
        }

        public bool IsInitialized { get { return _isInitialized; } }
    }
}
