/*
 * Removes a scheduled email notification with a DELETE to ScheduleEmailNotification/{id} under the
 * session key. Any reply is mapped to RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.EmailNotification
{
    internal class DeleteScheduleEmailNotificationRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string id;

        internal DeleteScheduleEmailNotificationRestCommand(Guid sdKey, string id)
        {
            this.sdKey = sdKey;
            this.id = id;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The id goes straight into the path, so an id of "7" produces
            // ScheduleEmailNotification/7.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("ScheduleEmailNotification/{0}", id)
                .Delete()
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // The empty string pairs with the URI because this DELETE carries no body.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
