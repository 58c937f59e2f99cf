using System;
using System.Reactive.Concurrency;
using ApplicationFramework.Logging;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using ApplicationFramework;
using ApplicationFramework.Extensions;
using Renvenor.Entrapass.Business.Extensions;
using Renvenor.Entrapass.Entities.Logs;
using Renvenor.Entrapass.Ldap.Interop;

namespace Renvenor.Entrapass.Ldap.SystemTray.Business.Notifications
{
    /// <summary>
    /// Keeps one duplex WCF client at a time and, once InitializeSubscription has run,
    /// re-subscribes every five seconds after the connection drops.
    /// </summary>
    public class NotificationProvider : INotificationProvider, IInitializable, IDisposable
    {
        private const int AutoConnectionRetryDelayInSeconds = 5;

        /// <summary>
        /// The dispose bag of subscriptions to clean if provider is ever disposed.
        /// </summary>
        private readonly CompositeDisposable _subscriptionsDisposable;

        /// <summary>
        /// Backend provider of notifications from WCF service
        /// </summary>
        private readonly ISubject<NotificationStatus> _observeSynchronizationStatus;

        private NotificationCallback _callback;
        private EntrapassLdapInteropServiceClient _client;

        /// <summary>
        /// True if we are actively listening to synchro notifications.
        /// </summary>
        private bool _isListenerStarted;

        /// <summary>
        /// Subject used to monitor if the listener of changes is started or stopped.
        /// </summary>
        private readonly ISubject<bool> _isConnectedSubject;

        /// <summary>
        /// Default constructor
        /// </summary>
        public NotificationProvider()
        {
            _subscriptionsDisposable = new CompositeDisposable();
            // Both subjects are disposed with the bag, so after Dispose any further OnNext on them
            // throws ObjectDisposedException.
            _observeSynchronizationStatus = new Subject<NotificationStatus>().DisposeWith( _subscriptionsDisposable );
            _isConnectedSubject = new Subject<bool>().DisposeWith( _subscriptionsDisposable );
        }

        /// <summary>
        /// Observe the synchronization status of the LDAP Windows service.
        /// Filters out NotificationState.Offline notifs as there is no need to know for offline state in UI.
        /// </summary>
        /// <returns></returns>
        public IObservable<NotificationStatus> ObserveSynchronizationStatus()
        {
            // Offline is still pushed on the inner subject, so InterceptNotification sees it even
            // though UI subscribers never do.
            return _observeSynchronizationStatus.Where( n => n.State != NotificationState.Offline );
        }

        /// <summary>
        /// Pushes a notification to the subscribers of the synchronization status.
        /// </summary>
        /// <param name="status"></param>
        private void ProcessNotification( NotificationStatus status )
        {
            _observeSynchronizationStatus.OnNext( status );
        }

        /// <summary>
        /// Create communication instance used to pass synchronization notification from the WCF service.
        /// </summary>
        /// <returns>True if communication instance starts listening to service notifications.</returns>
        public async Task<bool> StartListener( CancellationToken ct )
        {
            // Each call builds a fresh callback and client and overwrites the previous ones
            // without closing them.
            _callback = new NotificationCallback( ProcessNotification );
            _client = new EntrapassLdapInteropServiceClient( new InstanceContext( _callback ) );

            var isConnected = false;

            try
            {
                Logging.Instance.LogInformation( RenvenorLogCategory.Detail, "WCF Communication Action : Attempting to subscribe to notifications." );
                // isConnected is set before the later calls, so a subscription that succeeded
                // stays reported as connected even if RequestLastNotification throws.
                isConnected = _client.SubscribeToSynchroNotifications() == SubscriptionResult.Subscribed;
                Logging.Instance.LogInformation( RenvenorLogCategory.Detail, "WCF Communication Action : Listener subscribed successfully." );

                Logging.Instance.LogInformation( RenvenorLogCategory.Detail, "Service started successfully" );

                var lastNotificationStatus = await _client.RequestLastNotification();

                // Only an Idle status is replayed as is; a null or any other state is reported as
                // Unknown.
                if (lastNotificationStatus != null
                    && lastNotificationStatus.State == NotificationState.Idle)
                {
                    ProcessNotification( lastNotificationStatus ); // update knowledge about service connection state at startup
                }
                else
                {
                    NotifyStateToSubscribers( NotificationState.Unknown );
                }
            }
            catch (Exception)
            {
                // Offline is filtered from ObserveSynchronizationStatus, so a failed attempt shows
                // up only through the connection flag.
                NotifyStateToSubscribers( NotificationState.Offline );
            }

            // Raised on every path, success or failure, so the reconnect pipeline always learns
            // the outcome.
            RaiseIsConnected( isConnected );
            return isConnected;
        }

        /// <summary>
        /// Notify the subject for each subscribers that listener state has changed.
        /// Subscribers will only reacts to it if it represents a state change.
        /// </summary>
        /// <param name="isConnected"></param>
        private void RaiseIsConnected( bool isConnected )
        {
            // Repeated values are dropped by DistinctUntilChanged in InternalInit, so only a
            // true/false transition starts or stops the retry loop.
            _isConnectedSubject.OnNext(isConnected);
        }

        /// <summary>
        /// Stop WCF client interop 
        /// </summary>
        public async Task StopListener( CancellationToken ct )
        {
            CloseNotificationCallbackClient();
            // StoppedDueToError also reaches InterceptNotification, which raises false again; that
            // second false is ignored as a duplicate.
            NotifyStateToSubscribers( NotificationState.StoppedDueToError );
            RaiseIsConnected( false );
        }

        private void CloseNotificationCallbackClient()
        {
            if ( _client != null )
            {
                // Close is only attempted in these states; a Faulted or already Closed client is
                // left as is.
                if ( _client.State == CommunicationState.Created || _client.State == CommunicationState.Opened || _client.State == CommunicationState.Opening )
                {
                    try
                    {
                        _client.Close();
                    }
                    catch ( Exception ex )
                    {
                        Logging.Instance.LogException( ex, "WCF Communication Action Error" );
                    }
                }
                    
            }
        }

        /// <summary>
        /// Notify observers of the given communication state. 
        /// </summary>
        private void NotifyStateToSubscribers( NotificationState state )
        {
            ProcessNotification( new NotificationStatus()
            {
                State = state,
                TimestampUtc = DateTime.UtcNow,
            } );
        }

        /// <summary>
        /// Ask the WCF service for a full synchronization, starting the listener first if it is not started.
        /// </summary>
        public async Task ForceNotification( CancellationToken ct )
        {
            Logging.Instance.LogInformation( RenvenorLogCategory.Detail, "ForceNotification" );

            try
            {
                // Short-circuits: StartListener runs only when the listener is not known to be up,
                // and the request is sent only if that subscribe succeeded.
                if ( _isListenerStarted || await StartListener( ct ) )
                {
                    Logging.Instance.LogInformation( RenvenorLogCategory.Detail, "_client.RequestSynchronization()" );
                    _client.RequestSynchronization();
                }
            }
            catch ( Exception ex )
            {
                Logging.Instance.LogException( ex, "Error while trying to force synchronization." );
            }
        }

        #region Initialization

        /// <summary>
        /// Initializes the non-composite subscriptions (pre-Unity).
        /// No resolution of other objects available here.
        /// </summary>
        public IDisposable InternalInit()
        {
            // Also added to the provider's bag, so Dispose tears these subscriptions down even if
            // the returned disposable is never disposed.
            var disposable = new CompositeDisposable().DisposeWith( _subscriptionsDisposable );

            _isConnectedSubject
                .DistinctUntilChanged()
                .SelectManyDisposePrevious( isConnected => isConnected ? Observable.Return( true ) : RetrySubscribeToSynchroNotifications() )
                .Do( isConnected => _isListenerStarted = isConnected )
                .SubscribeWithErrorLog( "Error while trying to automatically reconnect to Windows Service. Auto connections aborted." )
                .DisposeWith( disposable );

            _observeSynchronizationStatus
                .Do( InterceptNotification )
                .SubscribeWithErrorLog( "Error while trying to intercept notification. Subscription aborted." )
                .DisposeWith( disposable );

            return disposable;
        }

        /// <summary>
        /// Intercept notification in the pipe to ensure the listener is stopped if error.
        /// As buisness of listing synchro notification is responsibility of the windows service this code
        /// is intentionnnaly limited to synchronisation state.
        /// </summary>
        /// <param name="notif"></param>
        private void InterceptNotification( NotificationStatus notif )
        {
            if (notif.State == NotificationState.StoppedDueToError)
            {
                RaiseIsConnected( false );
            }
        }

        /// <summary>
        /// Retry automatically to subscribe to synchronization notifications until it is done.
        /// </summary>
        private IObservable<bool> RetrySubscribeToSynchroNotifications()
        {
            Logging.Instance.LogInformation(RenvenorLogCategory.Detail, "Retrying WCF connection...");

            // The first attempt happens 5 seconds after the drop, not at once; a successful
            // attempt raises true, which disposes this interval.
            return Observable
                .Interval( TimeSpan.FromSeconds( AutoConnectionRetryDelayInSeconds ) )
                .SelectManyDisposePrevious( ( l, ct ) => StartListener( ct ) )
                .Do( isConnected =>
                {
                    if (!isConnected)
                    {
                        Logging.Instance.LogWarning(RenvenorLogCategory.Detail, "Error while trying to automatically reconnect to WCF service.");
                    }
                } );
        }
      
        /// <summary>
        /// Frees up memory
        /// </summary>
        public void Dispose()
        {
            CloseNotificationCallbackClient();
            _subscriptionsDisposable.Dispose();
        }

        #region IInitializable

        /// <summary>
        /// Not supported.
        /// </summary>
        void IInitializable.Initialize()
        {
            // Only InitializeSubscription is supported; these two members always throw.
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        Task IInitializable.InitializeAsync( CancellationToken ct )
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Only initialize the component if not initialize yet.
        /// </summary>
        /// <returns></returns>
        IDisposable IInitializable.InitializeSubscription()
        {
            // The guard is not locked, so two concurrent callers could both pass it.
            if (_isInitialized)
            {
                throw new System.InvalidOperationException( "LdapSynchronizer is already initialized." );
            }

            _isInitialized = true;
            return InternalInit();
        }

        /// <summary>
        /// Informs if the provider have been initialized yet.
        /// </summary>
        private bool _isInitialized;

        /// <summary>
        /// Provides the initialization state.
        /// </summary>
        bool IInitializable.IsInitialized => _isInitialized;

        #endregion

        #endregion
    }
}
