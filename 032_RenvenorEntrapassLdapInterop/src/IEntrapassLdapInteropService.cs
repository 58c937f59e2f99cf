/*
 * Defines a WCF duplex contract: clients request a synchronization, subscribe for pushed
 * notifications via INotificationCallback, or ask for the latest status.
 */
using System.ServiceModel;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.Ldap.Interop
{
    [ServiceContract(CallbackContract = typeof(INotificationCallback))]
    public interface IEntrapassLdapInteropService
    {
        /// <summary>
        /// One-way, so the client returns without waiting and receives no reply or service fault.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void RequestSynchronization();

        [OperationContract]
        SubscriptionResult SubscribeToSynchroNotifications();

        [OperationContract]
        Task<NotificationStatus> RequestLastNotification();
    }
}
