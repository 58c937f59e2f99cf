/*
 * Client end of a duplex named-pipe link to the LDAP service. A one-shot five-second timer drives
 * connection attempts: each attempt builds a channel factory from the configured endpoint, opens
 * the channel and subscribes for notifications. A failed attempt re-arms the timer. The channel's
 * Opened event stops the timer, sets IsConnected and raises ConnectionOpened. A fault detaches the
 * handlers, clears IsConnected, re-arms the timer and raises ConnectionFaulted. Server callbacks
 * reach NotifyCallback and are re-raised as NotificationReceived.
 */
namespace Renvenor.Entrapass.Ldap.Communication.Client
{
    using NLog;
    using System;
    using System.Configuration;
    using System.ServiceModel;
    using System.ServiceModel.Configuration;
    using System.Timers;
    using Renvenor.Entrapass.Ldap.Interop;

    public class ClientController : LdapCallbackService, IClientController, IDisposable
    {
        #region props

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly string serviceEndpointName;
        private readonly System.Timers.Timer checkConnectionTimer;

        /// <summary>
        /// Null until the first connection attempt creates a channel.
        /// </summary>
        private ILdapService pipeProxy;

        private DuplexChannelFactory<ILdapService> pipeFactory;

        #endregion props

        #region construction

        public ClientController(string serviceEndpointName)
        {
            this.serviceEndpointName = serviceEndpointName;
            // AutoReset is false, so each Start gives exactly one Elapsed after 5000 ms, and every
            // retry must call Start again.
            this.checkConnectionTimer = new System.Timers.Timer(TimeSpan.FromSeconds(5).TotalMilliseconds) { AutoReset = false };
            this.checkConnectionTimer.Elapsed += CheckConnection_TimerElapsed;
            this.checkConnectionTimer.Start();
        }

        /// <summary>
        /// The finalizer passes false, so it touches no managed objects and leaves the factory
        /// alone.
        /// </summary>
        ~ClientController()
        {
            this.Dispose(false);
        }

        #endregion construction

        #region public interface

        public event EventHandler<Notification> NotificationReceived;

        public event EventHandler ConnectionOpened;

        public event EventHandler ConnectionFaulted;

        public bool IsConnected { get; private set; }

        public override void NotifyCallback(Notification notification)
        {
            NotificationReceived?.Invoke(this, notification);
        }

        #endregion public interface

        #region private interface

        private bool TryToConnect()
        {
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Without a system.serviceModel section group in the exe config, no factory is built
            // and the caller re-arms the timer.
            if (ServiceModelSectionGroup.GetSectionGroup(config) == null)
            {
                return false;
            }
            // Passing this as the callback instance routes server calls to NotifyCallback on this
            // object.
            this.pipeFactory = new DuplexChannelFactory<ILdapService>(this, serviceEndpointName);
            this.pipeProxy = this.pipeFactory.CreateChannel();

            ((IClientChannel)this.pipeProxy).Faulted += PipeProxy_Faulted;
            ((IClientChannel)this.pipeProxy).Opened += PipeProxy_Opened;

            try
            {
                ((IClientChannel)this.pipeProxy).Open();
                // Subscribing right after opening registers this client's callback channel with
                // the host; if Open or the subscription throws, the error is logged and the
                // attempt counts as failed.
                this.pipeProxy.SubscribeToNotification();
            }
            catch (Exception e)
            {
                Log.Debug(e, "Could not connect to the Named Pipe");
                return false;
            }
            return true;
        }

        private void PipeProxy_Opened(object sender, EventArgs e)
        {
            this.checkConnectionTimer.Stop();
            IsConnected = true;

            ConnectionOpened?.Invoke(this, EventArgs.Empty);
        }

        private void PipeProxy_Faulted(object sender, EventArgs e)
        {
            var senderChannel = sender as IClientChannel;
            if (senderChannel != null)
            {
                senderChannel.Faulted -= PipeProxy_Faulted;
                senderChannel.Opened -= PipeProxy_Opened;
                senderChannel = null;
            }
            this.pipeFactory = null;

            IsConnected = false;

            // Restarting the timer resumes the five-second reconnection attempts after a fault.
            checkConnectionTimer.Start();

            ConnectionFaulted?.Invoke(this, EventArgs.Empty);
        }

        private void CheckConnection_TimerElapsed(object sender, ElapsedEventArgs e)
        {
            checkConnectionTimer.Stop();
            var proxy = this.pipeProxy as IClientChannel;
            if (proxy == null || (proxy.State != CommunicationState.Opened || proxy.State != CommunicationState.Opening))
            {
                // On success the timer stays stopped, and PipeProxy_Opened records the connection.
                if (!TryToConnect())
                {
                    checkConnectionTimer.Start();
                }
            }
        }

        /// <summary>
        /// Needs a channel from TryToConnect; before the first attempt pipeProxy is null and the
        /// call throws.
        /// </summary>
        public SubscriptionResult SubscribeToNotification()
        {
            return this.pipeProxy.SubscribeToNotification();
        }

        public void RequestSync()
        {
            this.pipeProxy.RequestSync();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The factory is closed only on an explicit Dispose, and it is nulled so a second Dispose
        /// does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.pipeFactory != null)
                {
                    this.pipeFactory.Close();
                    this.pipeFactory = null;
                }
            }
        }
        #endregion private interface
    }
}
