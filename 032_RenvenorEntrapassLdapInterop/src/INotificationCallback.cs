/*
 * Declares the one-way operation the service calls back on a client to push a status.
 */
using System.ServiceModel;

namespace Renvenor.Entrapass.Ldap.Interop
{
    public interface INotificationCallback : ICallback
    {
        [OperationContract(IsOneWay = true)]
        void NotifySynchroStatusToMyClients(NotificationStatus notification);
    }
}
