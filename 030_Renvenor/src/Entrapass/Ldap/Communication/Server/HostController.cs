/*
 * Server end of the named-pipe link. The constructor hosts this object as a singleton service at
 * the address of the configured service entry named by serviceEndpointName. A client's RequestSync
 * shows up as the SyncRequested event. NotifyCallback broadcasts a notification to every
 * subscribed client through the inherited Notify. If the exe config has no service model section,
 * no host is opened.
 */
namespace Renvenor.Entrapass.Ldap.Communication.Server
{
    using NLog;
    using System;
    using System.Configuration;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Configuration;

    public class HostController : LdapService, IHostController
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly string serviceEndpointName;

        public HostController(string serviceEndpointName)
        {
            this.serviceEndpointName = serviceEndpointName;
            StartHost();
        }

        public event EventHandler SyncRequested;

        public override void RequestSync()
        {
            SyncRequested?.Invoke(this, EventArgs.Empty);
        }

        public void NotifyCallback(Notification notification)
        {
            Notify<ILdapCallbackService>(call => call.NotifyCallback(notification));
        }

        #region custom

        private void StartHost()
        {
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            var group = ServiceModelSectionGroup.GetSectionGroup(config);
            if (group != null)
            {
                // First throws InvalidOperationException when no service element has the given
                // name.
                var endpoint = group.Services.Services.Cast<ServiceElement>().First(ser => this.serviceEndpointName == ser.Name);
                // The base address is the scheme and server plus every path segment but the last.
                // For segments "/", "a/", "b" the base ends in "/a/", and "b" becomes the relative
                // endpoint address below.
                var baseAdress = endpoint.Endpoints[0].Address.GetComponents(UriComponents.SchemeAndServer, UriFormat.SafeUnescaped) + string.Join(string.Empty, endpoint.Endpoints[0].Address.Segments.Take(endpoint.Endpoints[0].Address.Segments.Length - 1));

                // Hosting an existing instance requires InstanceContextMode.Single, which
                // LdapService declares.
                var serviceHost = new ServiceHost(this, new Uri(baseAdress));
                // Unlimited timeouts keep idle client sessions open.
                var netNamedPipeBinding = new NetNamedPipeBinding { ReceiveTimeout = TimeSpan.MaxValue, SendTimeout = TimeSpan.MaxValue };
                serviceHost.AddServiceEndpoint(typeof(ILdapService), netNamedPipeBinding, endpoint.Endpoints[0].Address.Segments.Last());

                // Only fault and timeout exceptions are caught and logged; any other exception
                // leaves the constructor.
                try
                {
                    serviceHost.Open();
                }
                catch (CommunicationObjectFaultedException cofe)
                {
                    Log.Debug(cofe);
                }
                catch (TimeoutException te)
                {
                    Log.Debug(te);
                }
            }
        }

        #endregion custom
    }
}
