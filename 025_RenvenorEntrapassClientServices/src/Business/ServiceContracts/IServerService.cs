/*
 * Declares two calls that take no sdKey: the notification message and the managed-access query for
 * an endPoint string.
 */
using Indeed;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IServerService
    {
        IAsyncData<IRestResponse> GetNotificationMessage();

        IAsyncData<IRestResponse> GetIsManagedAccess(string endPoint);
    }
}
