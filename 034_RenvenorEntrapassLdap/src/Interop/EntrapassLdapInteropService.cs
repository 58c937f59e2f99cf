/*
 * Exposes the LDAP synchronization service to system tray clients over WCF with duplex callbacks.
 * A client subscribes to put its callback channel in a shared static list, and the channel is
 * removed again when it closes; Notify pushes to a snapshot of that list. The service is started
 * through IInitializable.InitializeSubscription, which hosts the pipe endpoint, starts a periodic
 * keep-alive and forwards synchronization state changes. These updates, like the start and stop
 * statuses, go through NotitySynchronizationStatus, which also keeps the last status that is not a
 * keep-alive for RequestLastNotification. Dispose stops everything that initialization started.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Reactive.Linq;
using System.ServiceModel;
using ApplicationFramework;
using Renvenor.Entrapass.Ldap.Business.Notifications;
using Renvenor.Entrapass.Ldap.Business.Interfaces;
using Renvenor.Entrapass.Ldap.Business.Models;
using ApplicationFramework.Logging;
using System.Threading;
using Renvenor.Entrapass.Business.Extensions;
using Renvenor.Entrapass.Entities.Logs;
using Renvenor.Entrapass.Ldap.WinService.Core.ServiceInterop;
using ApplicationFramework.Services;
using ApplicationFramework.Extensions;
using System.Reactive.Disposables;
using System.Reactive.Subjects;

namespace Renvenor.Entrapass.Ldap.Interop
{
    public abstract class EntrapassLdapInteropServiceBase
    {
        /// <summary>
        /// Static, so it is shared by every instance of every derived service; every access locks
        /// the list itself.
        /// </summary>
        protected static readonly List<ICallback> CallbackChannels = new List<ICallback>();

        public virtual SubscriptionResult SubscribeToSynchroNotifications()
        {
            // Reads the callback of the client making the current WCF call, so this only works
            // inside a service operation whose contract has a callback.
            var callbackChannel = OperationContext.Current.GetCallbackChannel<ICallback>();

            lock (CallbackChannels)
            {
                // Contains uses equality, so a client subscribing twice on the same channel gets
                // AlreadyRegistered, and its Closed handler is attached only once.
                if (!CallbackChannels.Contains(callbackChannel))
                {
                    // Hooking Closed is what later removes this channel from the list when the
                    // client disconnects.
                    OperationContext.Current.Channel.Closed += Channel_Closed;
                    CallbackChannels.Add(callbackChannel);
                    return SubscriptionResult.Registered;
                }
            }

            return SubscriptionResult.AlreadyRegistered;
        }

        private void Channel_Closed(object sender, EventArgs e)
        {
            var contextChannel = sender as IContextChannel;
            if (contextChannel != null)
            {
                contextChannel.Closed -= Channel_Closed;
            }

            lock (CallbackChannels)
            {
                // If sender is not an ICallback, the cast yields null and Remove finds nothing, so
                // the list stays unchanged.
                CallbackChannels.Remove(sender as ICallback);
            }
        }

        protected void Notify<TCallback>(Action<TCallback> notifyAction)
            where TCallback : class
        {
            // The list is copied under the lock, so callbacks run without holding it, and
            // subscriptions or closes during the loop cannot change what is being iterated.
            List<ICallback> snapshot;
            lock (CallbackChannels)
            {
                snapshot = CallbackChannels.ToList();
            }

            snapshot.ForEach(callbackChannel =>
            {
                try
                {
                    // A channel that is not a TCallback becomes null here and throws when invoked;
                    // that failure, like any other, is logged and does not stop delivery to the
                    // other clients.
                    notifyAction(callbackChannel as TCallback);
                }
                catch (Exception ex)
                {
                    Logging.Instance.LogException(ex, "Error while sending the callback to the client.");
                }
            });
        }
    }

    /// <summary>
    /// Single instance mode makes the object handed to the ServiceHost serve every call, and
    /// Reentrant lets outgoing client callbacks run while an operation is in progress.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class EntrapassLdapInteropService : EntrapassLdapInteropServiceBase, IEntrapassLdapInteropService, IServiceStateNotifier, IInitializable, IDisposable
    {
        readonly ILdapSynchronizationService _adSynchronizationService;
        readonly INotificationProvider<SynchronizationStateSummary> _synchroNotificationProvider;
        readonly ISubject<NotificationStatus> _lastNotificationSubject;
        /// <summary>
        /// Owns the group built in InternalInit, so Dispose releases the host and both streams
        /// through it.
        /// </summary>
        readonly CompositeDisposable _subscriptions;
        bool _isInitialized;

        public EntrapassLdapInteropService(ILdapSynchronizationService adSynchronizationService, INotificationProvider<SynchronizationStateSummary> synchroNotificationProvider)
        {
            _adSynchronizationService = adSynchronizationService;
            _synchroNotificationProvider = synchroNotificationProvider;
            // A one-item replay buffer seeded with null, so RequestLastNotification answers at
            // once, with null until a real status has been sent.
            _lastNotificationSubject = new ReplaySubject<NotificationStatus>(1);
            _lastNotificationSubject.OnNext(null);
            _subscriptions = new CompositeDisposable();
        }

        /// <summary>
        /// Only subscription-based initialization is supported; this entry point and
        /// InitializeAsync always throw.
        /// </summary>
        void IInitializable.Initialize()
        {
            throw new NotSupportedException();
        }

        System.Threading.Tasks.Task IInitializable.InitializeAsync(System.Threading.CancellationToken ct)
        {
            throw new NotSupportedException();
        }

        IDisposable IInitializable.InitializeSubscription()
        {
            // A second call throws, so the host and subscriptions are created only once per
            // initialization.
            if (_isInitialized)
            {
                throw new InvalidOperationException("LdapSynchronizer is already initialized.");
            }

            _isInitialized = true;
            return InternalInit();
        }

        bool IInitializable.IsInitialized
        {
            get { return _isInitialized; }
        }

        IDisposable InternalInit()
        {
            // Everything started below is collected here, and this group is itself added to
            // _subscriptions, so disposing the returned value or calling Dispose closes the host
            // and ends both streams. Each keep-alive tick gets a fresh Guid message.
            // Synchronization states are filtered, mapped and passed through DistinctUntilChanged
            // on State, so the sequence Starting, Starting, Error, Error reaches clients as
            // Started then Error.
            var disposable = new CompositeDisposable().DisposeWith(_subscriptions);

            // Start the host service for the system tray.
            // Being disposed by _subscriptions.
            EntrapassLdapInteropServiceLauncher.Launch(this)
                .DisposeWith(disposable);

            // Send a keep alive.
            // Being disposed by _subscriptions.
            Observable.Interval(Constants.ServiceHostKeepAliveTimeSpan)
                .Select(_ => new NotificationStatus
                {
                    State = NotificationState.KeepAlive,
                    Message = Guid.NewGuid().ToString(),
                    TimestampUtc = DateTime.UtcNow
                })
                .Do(NotitySynchronizationStatus)
                .SubscribeWithErrorLog("Error while sending the KeepAlive to the SystemTray.")
                .DisposeWith(disposable);

            // Listen for ActiveDirectory synchro notifications and raises events for the system tray status.
            // Being disposed by _subscriptions.
            _synchroNotificationProvider.ObserveNotification()
                .Where(s => s.State != SynchronizationState.Undefined && s.State != SynchronizationState.Initializing)
                .Select(result => new NotificationStatus
                {
                    State = ToNotificationState(result.State),
                    Message = result.Error != null ? result.Error.Message : result.Message,
                    TimestampUtc = DateTime.UtcNow
                })
                .DistinctUntilChanged(n => n.State)
                .Do(NotitySynchronizationStatus)
                .SubscribeWithErrorLog("Error while Observing Notifications and pushing then to the SystemTray.")
                .DisposeWith(disposable);


            return disposable;
        }

        public void RequestSynchronization()
        {
            Logging.Instance.LogInformation(RenvenorLogCategory.Informational, "_adSynchronizationService.SynchronizeAllNow();");
            _adSynchronizationService.SynchronizeAllNow();
        }

        public async Task<NotificationStatus> RequestLastNotification()
        {
            // Completes with the replayed latest status, or with null if only the seed value has
            // been stored.
            return await _lastNotificationSubject.FirstOrDefaultAsync();
        }

        /// <summary>
        /// Unlike keep-alives, start and stop statuses replace the stored last status; they carry
        /// no message.
        /// </summary>
        public void RaiseServiceStarted()
        {
            NotitySynchronizationStatus(new NotificationStatus
            {
                State = NotificationState.ServiceStarted,
                TimestampUtc = DateTime.UtcNow
            });
        }

        public void RaiseServiceStopped()
        {
            NotitySynchronizationStatus(new NotificationStatus
            {
                State = NotificationState.ServiceStopped,
                TimestampUtc = DateTime.UtcNow
            });
        }

        void NotitySynchronizationStatus(NotificationStatus notif)
        {
            // Keep-alives still go to clients but never replace the stored status, so
            // RequestLastNotification always reports the last real state.
            if (notif.State != NotificationState.KeepAlive)
            {
                _lastNotificationSubject.OnNext(notif);
            }

            Notify<INotificationCallback>(callback => callback.NotifySynchroStatusToMyClients(notif));
        }

        /// <summary>
        /// The notification stream drops Undefined and Initializing before calling this, so the
        /// throw is not reached from there; any state not listed maps to Unknown.
        /// </summary>
        NotificationState ToNotificationState(SynchronizationState state)
        {
            switch (state)
            {
                case SynchronizationState.Undefined:
                    throw new ArgumentOutOfRangeException("state", state, "Not supported NotificationState.");

                case SynchronizationState.Starting:
                    return NotificationState.Started;

                case SynchronizationState.Stopped:
                    return NotificationState.Stopped;

                case SynchronizationState.Error:
                    return NotificationState.Error;

                default:
                    return NotificationState.Unknown;
            }
        }

        public void Dispose()
        {
            // Calling Dispose before initialization, or a second time, does nothing.
            if (!_isInitialized)
            {
                return;
            }

            _isInitialized = false;
            _subscriptions.Dispose();
        }
    }
}
