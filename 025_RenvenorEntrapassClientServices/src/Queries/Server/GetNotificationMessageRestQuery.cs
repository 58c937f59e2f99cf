/*
 * Answers the notification-message query locally: Execute ignores its endPoint argument and
 * returns a fixed NotificationMessage wrapped as a REST response.
 */
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Configuration;

namespace Renvenor.Entrapass.Client.Services.Queries.Server
{
    class GetNotificationMessageRestQuery : BaseEntrapassRest
    {
        public override Indeed.IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> Execute(string endPoint)
        {
            return Indeed.AsyncData.Return<Renvenor.Entrapass.Framework.Rest.IRestResponse>(RestResponse.Wrap<NotificationMessage>(new NotificationMessage(){Message = "Please Change me"}));
        }
    }
}
