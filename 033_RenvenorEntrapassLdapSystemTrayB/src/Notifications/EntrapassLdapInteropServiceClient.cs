/*
 * Wraps a duplex WCF client for the interop service. Each method forwards its call straight to the
 * generated channel, and the InstanceContext given to the constructor holds the callback object
 * that the service invokes to push status notifications back.
 */
using System.ServiceModel;
using System.Threading.Tasks;
using Renvenor.Entrapass.Ldap.Interop;

namespace Renvenor.Entrapass.Ldap.SystemTray.Business.Notifications
{
    /// <inheritdoc/>
    internal class EntrapassLdapInteropServiceClient : DuplexClientBase<IEntrapassLdapInteropService>, IEntrapassLdapInteropService
    {
        public EntrapassLdapInteropServiceClient( InstanceContext context ) : base( context )
        {
        }

        public void RequestSynchronization()
        {
            Channel.RequestSynchronization();
        }

        public SubscriptionResult SubscribeToSynchroNotifications()
        {
            return Channel.SubscribeToSynchroNotifications();
        }

        public Task<NotificationStatus> RequestLastNotification()
        {
            return Channel.RequestLastNotification();
        }
    }
}
