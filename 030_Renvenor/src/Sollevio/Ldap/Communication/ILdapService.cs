/*
 * Session-based WCF service with callbacks. Clients subscribe to notifications and receive a
 * SubscriptionResult, and they can request a sync without waiting for a reply.
 */
namespace Renvenor.Entrapass.Ldap.Communication
{
    using System.ServiceModel;
    using Renvenor.Entrapass.Ldap.Interop;

    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(ILdapCallbackService))]
    public interface ILdapService
    {
        [OperationContract]
        SubscriptionResult SubscribeToNotification();

        [OperationContract(IsOneWay = true)]
        void RequestSync();
    }
}
