/*
 * Callback that the service invokes on clients. Because it is one-way, the caller does not wait
 * for a reply.
 */
namespace Renvenor.Entrapass.Ldap.Communication
{
    using System.ServiceModel;
    using Renvenor.Entrapass.Ldap.Interop;

    public interface ILdapCallbackService : ICallback
    {
        [OperationContract(IsOneWay = true)]
        void NotifyCallback(Notification notification);
    }
}
